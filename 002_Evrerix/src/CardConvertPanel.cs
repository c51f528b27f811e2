/*
 * Dialog version of the card reveal. SetCardConverEffect plays an opening effect, scales and spins
 * a card prefab under spriteBgObj into view, and fills it with the given card. When the rotation
 * tween ends, a finishing effect plays and the background becomes clickable. A click then hides
 * the effects, shrinks the card to its start scale and closes the dialog. The card, its tweens and
 * both effects are created on the first call and reused.
 */
using Civil.Data.Card;
using UnityEngine;

public class CardConvertPanel : JallavanDialogBase
{
    /// <summary>
    /// Set by the rotation finish callback; until then background clicks only play the click sound.
    /// </summary>
    private bool isPlayEffectOver;
    private GameObject cardOpenEffectObj;
    private GameObject cardOverEffectObj;
    private GameObject cardEffectBgObj;
    private GameObject cardConvertObj;
    private CardPrefabInfoManager cardPrefabInfoManager;
    private TweenScale tweenScale;
    private TweenRotation tweenRotation;

    protected override void Initialize()
    {
        base.Initialize();
        cardConvertObj = Find("spriteBgObj") as GameObject;
        cardEffectBgObj = Find("Sprite_BG1") as GameObject;
        UIEventListener.Get(cardEffectBgObj).onClick += OnClickEffectBg;
    }

    private void OnClickEffectBg(GameObject go)
    {
        AudioManager.Play(AudioEnum.Audio_Button_Click);
        if (isPlayEffectOver)
        {
            isPlayEffectOver = false;
            CloseCardEffect();
            // Restores the 0.01 start scale, so a reused card begins its next reveal small.
            cardPrefabInfoManager.transform.localScale = new Vector3(0.01f,0.01f,1f);
            Close();
        }
    }

    public void SetCardConverEffect(CardVO cardVo)
    {
        if (cardVo == null) return;
        isPlayEffectOver = false;
        PlayCardEffect();
        if (cardPrefabInfoManager == null)
        {
            GameObject go = ResourceLoader.Instantiate(Util.Instance.cardPrefabPath, cardConvertObj);
            // AddMissingComponent returns the prefab's CardPrefabInfoManager if it has one and
            // adds one otherwise.
            cardPrefabInfoManager = go.AddMissingComponent<CardPrefabInfoManager>();
            cardPrefabInfoManager.transform.localScale = new Vector3(0.01f, 0.01f, 1f);
            tweenRotation = NGUITools.AddMissingComponent<TweenRotation>(cardPrefabInfoManager.gameObject);
            tweenRotation.enabled = false;
            // 720 degrees on z is two full turns back to 0; with a 0.7 s delay and a 0.3 s
            // duration, the reveal finishes 1.0 s after the call.
            tweenRotation.from = new Vector3(0f, 0f, 720f);
            tweenRotation.to = Vector3.zero;
            tweenRotation.duration = 0.3f;
            tweenRotation.delay = 0.7f;
            tweenScale = NGUITools.AddMissingComponent<TweenScale>(cardPrefabInfoManager.gameObject);
            tweenScale.enabled = false;
            tweenScale.from = new Vector3(0.01f, 0.01f, 1f);
            tweenScale.to = Vector3.one;
            tweenScale.duration = 0.3f;
            tweenScale.delay = 0.7f;
        }
        cardPrefabInfoManager.gameObject.SetActive(true);
        tweenScale.ResetToBeginning();
        tweenScale.PlayForward();
        tweenRotation.ResetToBeginning();
        // The finish callback is set on each call, so the flag and the finishing effect follow
        // every reveal.
        tweenRotation.SetOnFinished(new EventDelegate.Callback(() =>
        {
            isPlayEffectOver = true;
            PlayCardOverEffect();
        }));
        tweenRotation.PlayForward();
        cardPrefabInfoManager.UpdateInfo(cardVo, 1, 1);
    }

    private void PlayCardEffect()
    {
        if (cardOpenEffectObj == null)
        {
            cardOpenEffectObj = ResourceLoader.Instantiate("Effects/YT_pre/Effect_UIKck0", cardConvertObj);
            // Created inactive and then switched on right away, so the same path replays the
            // effect on later calls.
            cardOpenEffectObj.SetActive(false);
        }
        cardOpenEffectObj.SetActive(true);
    }

    private void PlayCardOverEffect()
    {
        if (cardOverEffectObj == null)
        {
            cardOverEffectObj = ResourceLoader.Instantiate("Effects/YT_pre/Effect_UIKck01", cardConvertObj);
            cardOverEffectObj.SetActive(false);
        }
        cardOverEffectObj.gameObject.SetActive(true);
    }

    private void CloseCardEffect()
    {
        if (cardOpenEffectObj != null)
        {
            cardOpenEffectObj.SetActive(false);
        }
        if (cardOverEffectObj != null)
        {
            // Clears the rotation finish callbacks at the same time as hiding the finishing
            // effect.
            tweenRotation.onFinished.Clear();
            cardOverEffectObj.SetActive(false);
        }
    }
}
