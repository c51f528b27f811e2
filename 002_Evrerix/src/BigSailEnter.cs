/*
 * On Awake, builds the voyage entrance marker on the main map. It attaches the entrance effect
 * under the label background, sets its render order, and places the marker at the entrance
 * location given by the data manager.
 */
using UnityEngine;

public class BigSailEnter : MonoBehaviour {

    private GameObject enterEffect;
    private Transform bg;

	void Awake () 
    {
        bg = transform.Find("BigSailLabel1/Bg");
        enterEffect = ResourceLoader.Instantiate(ResPath.EffectsPath + "Effect_diturukou");
        enterEffect.transform.parent = bg;
        enterEffect.transform.localPosition = new Vector3(7f, 80f, 0);
        enterEffect.transform.localScale = new Vector3(360f, 360f, 360f);
        // Every SetRenderQueue inside the effect gets order -1.
        SetRenderQueue[] sets = enterEffect.GetComponentsInChildren<SetRenderQueue>();
        if (sets != null)
        {
            for (int i = 0; i < sets.Length; i++)
            {
                sets[i].order = -1;
            }
        }

        // The marker is placed at the entrance location returned for argument 1.
        transform.localPosition = GlobalData.BigSailDataManager.GetEnterLoc(1);
	}
}
