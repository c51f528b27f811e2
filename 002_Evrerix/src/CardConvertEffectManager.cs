/*
 * Plays a card reveal on its own object. UpdateCardEffect shows the object, plays an opening
 * effect, and spins and grows a card prefab into view. Once the rotation tween finishes, an idle
 * effect starts and a background click is accepted. That click hides both effects, shrinks the
 * card back to its start scale and hides the whole object. The card prefab, tweens and effect
 * objects are created on first use and reused afterwards.
 */
using Civil.Data.Card;
using UnityEngine;

public class CardConvertEffectManager : MonoBehaviour
{
    /// <summary>
    /// False while the reveal tweens run; OnClickEffectBg ignores clicks until the rotation finish
    /// callback sets it.
    /// </summary>
    private bool boolOpenEffectOver;
    private GameObject cardOpenEffectObj;
    private GameObject cardIdelEffectObj;
    private GameObject cardEffectBgObj;
    private CardPrefabInfoManager cardPrefabInfoManager;
    private Transform cardEffectParent;
    /// <summary>
    /// Both tweens exist only after the first UpdateCardEffect call has created the card prefab.
    /// </summary>
    private TweenScale transScaleCcard;
    private TweenRotation transRotationcard;

    private void InitUi()
    {
        cardEffectParent = transform;
        cardEffectBgObj = cardEffectParent.Find("Sprite_BG").gameObject;
        UIEventListener.Get(cardEffectBgObj).onClick += OnClickEffectBg;
    }

    private void OnClickEffectBg(GameObject go)
    {
        AudioManager.Play(AudioEnum.Audio_Button_Click);
        if (boolOpenEffectOver)
        {
            boolOpenEffectOver = false;
            CloseCardEffect();
            CloseCardIdelEffect();
            // Resets to the tween's start scale, so the next reveal does not show the card at full
            // size before its tween begins.
            cardPrefabInfoManager.transform.localScale = new Vector3(0.01f, 0.01f, 1f);
            cardEffectParent.gameObject.SetActive(false);
        }
    }

    public void UpdateCardEffect(CardVO cardVo)
    {
        // A null card leaves the object hidden and unchanged.
        if (cardVo == null) return;
        boolOpenEffectOver = false;
        cardEffectParent.gameObject.SetActive(true);
        PlayCardEffect();
        if (cardPrefabInfoManager == null)
        {
            GameObject go = ResourceLoader.Instantiate(Util.Instance.cardPrefabPath, cardEffectParent.gameObject);
            cardPrefabInfoManager = go.GetComponent<CardPrefabInfoManager>();
            cardPrefabInfoManager.transform.localScale = new Vector3(0.01f, 0.01f, 1f);
            transRotationcard = NGUITools.AddMissingComponent<TweenRotation>(cardPrefabInfoManager.gameObject);
            transRotationcard.enabled = false;
            // Rotation runs from 720 degrees on z down to 0, two full turns, over 0.3 s after a
            // 0.7 s delay. The scale tween uses the same timing, so both end 1.0 s after the call.
            transRotationcard.from = new Vector3(0f, 0f, 720f);
            transRotationcard.to = Vector3.zero;
            transRotationcard.duration = 0.3f;
            transRotationcard.delay = 0.7f;
            transScaleCcard = NGUITools.AddMissingComponent<TweenScale>(cardPrefabInfoManager.gameObject);
            transScaleCcard.enabled = false;
            transScaleCcard.from = new Vector3(0.01f, 0.01f, 1f);
            transScaleCcard.to = Vector3.one;
            transScaleCcard.duration = 0.3f;
            transScaleCcard.delay = 0.7f;
        }
        cardPrefabInfoManager.gameObject.SetActive(true);
        transScaleCcard.ResetToBeginning();
        transScaleCcard.PlayForward();
        transRotationcard.ResetToBeginning();
        // The finish callback is set again on every call, after ResetToBeginning and before
        // PlayForward.
        transRotationcard.SetOnFinished(new EventDelegate.Callback(() =>
        {
            boolOpenEffectOver = true;
            PlayCardIdelEffect();
        }));
        transRotationcard.PlayForward();
        // The card contents are filled after the tweens start; the card stays at 0.01 scale during
        // the 0.7 s delay.
        cardPrefabInfoManager.UpdateInfo(cardVo, 1, 1);
    }

    private void PlayCardEffect()
    {
        if (cardOpenEffectObj == null)
        {
            cardOpenEffectObj = ResourceLoader.Instantiate("Effects/YT_pre/Effect_UIKck0", cardEffectParent.gameObject);
            cardOpenEffectObj.SetActive(false);
        }
        cardOpenEffectObj.SetActive(true);
    }

    private void PlayCardIdelEffect()
    {
        if (cardIdelEffectObj == null)
        {
            cardIdelEffectObj = ResourceLoader.Instantiate("Effects/YT_pre/Effect_UIKck01", cardEffectParent);
            cardIdelEffectObj.SetActive(false);
        }
        cardIdelEffectObj.gameObject.SetActive(true);
    }

    private void CloseCardIdelEffect()
    {
        if (cardIdelEffectObj != null)
        {
            // The rotation finish list is cleared only when the idle effect exists, which is after
            // at least one rotation has finished.
            transRotationcard.onFinished.Clear();
            cardIdelEffectObj.SetActive(false);
        }
    }

    private void CloseCardEffect()
    {
        if (cardOpenEffectObj != null)
        {
            cardOpenEffectObj.SetActive(false);
        }
    }

    private void Awake()
    {
        InitUi();
        // The object hides itself after wiring the click, so it stays hidden until
        // UpdateCardEffect.
        gameObject.SetActive(false);
    }
}
