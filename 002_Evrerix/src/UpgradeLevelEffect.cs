/*
 * Shows a level-up badge that fades in and starts fading out hideDelayTime seconds after enabling
 * (3 by default). It then destroys itself and frees UIPriorityManager for its next queued action.
 */
using UnityEngine;

public class UpgradeLevelEffect : MonoBehaviour
{
    public GameObject TextureBack;
    public GameObject TextureFront;
    public UILabel LabelLevel;

    public float hideDelayTime = 3f;

    void OnEnable()
    {
        TextureBack.GetComponent<UIWidget>().alpha = 0;
        TextureFront.GetComponent<UIWidget>().alpha = 0;

        // Invoke calls methods by name, so renaming these methods silently stops the effect. The
        // front starts fading in at 0.1 s and the back at 0.2 s, each over 0.2 s.
        Invoke("showTextureFront", 0.1f);
        Invoke("showTextureBack", 0.2f);

        Invoke("hide", hideDelayTime);
    }

    public int value 
    {
        set 
        {
            LabelLevel.text = value.ToString();
        }
    }

    void showTextureBack() 
    {
        TweenAlpha.Begin(TextureBack, 0.2f, 1f);
    }

    void showTextureFront() 
    {
        TweenAlpha.Begin(TextureFront, 0.2f, 1f);
    }

    void hide() 
    {
        TweenAlpha.Begin(TextureFront, 0.3f, 0f);
        TweenAlpha.Begin(TextureBack, 0.3f, 0f).SetOnFinished(() => 
        {
            // busy is released only when the back fade ends, so the next queued action starts
            // after the badge is gone.
            SingletonMono<UIPriorityManager>.Instance.busy = false;
            destroyMe();
        });
    }

    void destroyMe() 
    {
        Destroy(gameObject);
    }
}
