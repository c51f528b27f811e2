/*
 * Shows the player's provision as an "n/10" label and a row of ten spots, Spot0 to Spot9.
 * UpdateProvision sets the target spot, and Update then lights or darkens one spot every 0.2 s
 * until the lit count matches. currIndex is the last lit spot (-1 when none) and maxIndex is the
 * target. Mode 1 counts up, mode -1 counts down, and mode 0 is idle.
 */
using System.Collections;
using Civil.Const;
using UnityEngine;

public class MainUIButtomProvision : WindowControl
{
    private UILabel _valueLabel;
    private readonly float _maxValue = 10f;
    private int currIndex = -1;
    private int mode;//0:无动画;1:加;-1:减
    private int maxIndex;

    private float delTime = 0.2f;
    private float lastTime;
	
    public override void Initialize()
    {
        _valueLabel = transform.Find("ValueLabel").GetComponent<UILabel>();
        // The second argument is not used by UpdateProvision.
        UpdateProvision(GlobalData.PlayerVo.LastProvision, 5);
		Messenger.AddListener (BattleEvent.UPDATE_PROVISION.ToString(), UpdateProvision);
    }
    public override void Dispose()
	{
		Messenger.RemoveListener (BattleEvent.UPDATE_PROVISION.ToString(), UpdateProvision);
	}


    protected override void Update()
    {
        if (mode == 0)
            return;
        if (mode == 1)
        {
            // Counting up stops when the lit index reaches the target. Each step lights the next
            // spot and plays the add effect on its parent.
            if(currIndex >= maxIndex)
            {
                mode = 0;
                return;
            }
            if(Time.time - lastTime >= delTime)
            {
                lastTime = Time.time;
                currIndex++;
                GameObject obj = GetSpotObj(currIndex);
                if (obj)
                {
                    obj.SetActive(true);
                    StartCoroutine(AddEffectObj(obj.transform.parent));
                }
            }
            return;
        }
        // Counting down stops at or below the target. Each step darkens the current spot, plays
        // the remove effect and then steps the index down.
        if (currIndex <= maxIndex)
        {
            mode = 0;
            return;
        }
        if (Time.time - lastTime >= delTime)
        {
            lastTime = Time.time;
            GameObject obj = GetSpotObj(currIndex);
            if (obj)
            {
                obj.SetActive(false);
                StartCoroutine(DelEffectObj(obj.transform.parent));
                currIndex--;
            }                
        }

    }

	public void UpdateProvision(object lastProvision, object updateProvision){
	    maxIndex = (int) lastProvision - 1;
        // Resetting lastTime lets the first step run on the next frame without waiting for the
        // previous timer. Clamping currIndex to -1 to 9 keeps it on real spots.
        lastTime = 0;
        if (currIndex < -1)
	    {
	        currIndex = -1;
	    }
        else if (currIndex > 9)
	    {
	        currIndex = 9;
	    }
        _valueLabel.text = (int)lastProvision + "/" + _maxValue;
		GlobalData.PlayerVo.LastProvision = (int) lastProvision;

        // For example, a provision of 4 gives a target of 3. If spot 0 is lit, spots 1, 2 and 3
        // light up over three 0.2 s steps. When the target equals currIndex, the mode is left as
        // it is.
        if(maxIndex > currIndex)
        {
            Add();
            return;
        }
        if(maxIndex < currIndex)
        {
            Del();
            return;
        }
	}

    private void Add()
    {
        mode = 1;
    }

    private void Del()
    {
        mode = -1;
    }

    GameObject GetSpotObj(int index)
    {
        if(index >=0 && index <= 9)
        {
            return transform.FindChild("SpotContainer/Spot" + index + "/Sprite").gameObject;
        }
        return null;
    }

    IEnumerator AddEffectObj(Transform parent)
    {
        // The effect is parented to the spot's container and reset to its local origin and unit
        // scale, so it plays centred on the spot.
        GameObject effect = EffectManager.GetEffect("Effect_UIlczz", true, 1f, true);
        effect.transform.parent = parent;
        effect.transform.localPosition = Vector3.zero;
        effect.transform.localScale = Vector3.one;

        yield return null;

    }

    IEnumerator DelEffectObj(Transform parent)
    {
        GameObject effect = EffectManager.GetEffect("Effect_UIlcxs", true, 1f, true);

        effect.transform.parent = parent;
        effect.transform.localPosition = Vector3.zero;
        effect.transform.localScale = Vector3.one;

        yield return null;
    }
}
