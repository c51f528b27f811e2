/*
 * Plays a scene's plot intro. SetSceneData loads the sceneplot entry, instantiates the background
 * prefab, hooks clicks on it, stops the music and starts PlayBgMusic. That coroutine fades the
 * background in over 1.8 s; when the fade ends, ShowLabel places the title and text and starts a
 * typewriter effect 0.2 s later. state moves from 0 to 1 when the typewriter finishes or a first
 * click skips it. A click in state 1 runs ShowConfirm, which sends the follow-up request, restores
 * city music and closes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Civil.Data.Mission;
using Civil.Data.Scene;
using Civil.Data.City;

public class ScenePlotPanel : JallavanDialogBase
{
    private GameObject clickBody;
    private GameObject bgEffer;
    private UILabel lblTitle;
    private UILabel lblInfo;
    private int sceneId;
    /// <summary>
    /// 0 while the text is still typing, 1 once it is fully shown.
    /// </summary>
    private int state;
    private SceneplotData plotXml;

    protected override void Initialize()
    {
        base.Initialize();
    }

    private void ShowConfirm()
    {
        SingletonMono<UIPriorityManager>.Instance.busy = false;
        // Scene ids above 101 send an explore request; lower ids send a fixed mission talk
        // request.
        if (sceneId > 101)
        {
            CitySystemDataModel.Instance.CG_EXPLORE(sceneId);
        }
        else
        {
            MissionModel.Instance.CG_MISSION_TALK(20003, 110000);
        }
        
        BigMapInstance ins = ApplicationGlobal.gameController.GetSceneInstance() as BigMapInstance;
        if (ins != null && ins.guideNewControl != null)
        {
           ins.guideNewControl.OnShowGuide();
        }
        // With music enabled, plays the current city's background track in place of the scene
        // track.
        if (GlobalData.SettingVo.IsOpenMusic)
        {
			CityData city=GameDataUtils.GetChineseConfig<CityData>(GlobalData.CitySystemVo.CurrentCity);
            AudioPlayer.instance.PlayBackgroundMusic(city.city_background_audio.ToString());
        }
        else
        {
            AudioPlayer.instance.CloseBackgroundMusic();
        }
        Close();
    }

    /// <summary>
    /// Stops the typewriter and puts the whole text on the label at once.
    /// </summary>
    private void OnSkip()
    {
        lblInfo.GetComponent<TypewriterEffect>().enabled = false;
        lblInfo.text = plotXml.info;
    }

    public void SetSceneData(int id)
    {
        sceneId = id;
        // The prefab path ends in the scene id, e.g. id 5 gives EffectsPath + "Texture_BG_5".
        string path = ResPath.EffectsPath + "Texture_BG_" + sceneId;
        plotXml = DATA.GetItemInFileById("sceneplot", sceneId) as SceneplotData;
        
        bgEffer = ResourceLoader.Instantiate(path, transform);
      
        lblInfo = GameObjectUtility.FindAndGet<UILabel>("BG_Label/Label_Content", bgEffer);
        lblInfo.text = plotXml.info;
        clickBody = GameObjectUtility.Find("BG_Label", bgEffer, true).gameObject;
        UIEventListener.Get(clickBody).onClick = ClickShowAll;

        AudioPlayer.instance.CloseBackgroundMusic();
        StartCoroutine(PlayBgMusic());
    }

    private void ShowLabel()
    {
        // Positions are stored as "x,y" strings; "10,-20" gives local position (10, -20, 0).
        string[] titlePos = plotXml.titleXY.Split(new char[] { ',' });
        string[] contentPos = plotXml.contentXY.Split(new char[] { ',' });

        lblInfo.transform.localPosition = new Vector3(float.Parse(contentPos[0]), float.Parse(contentPos[1]));

        StartCoroutine(DelayToShowInfo());

        lblTitle = GameObjectUtility.FindAndGet<UILabel>("BG_Label/Label_Title", bgEffer);
        lblTitle.transform.localPosition = new Vector3(float.Parse(titlePos[0]), float.Parse(titlePos[1]));
        lblTitle.text = plotXml.title;
        // Finishing the typewriter sets state 1 so the next click confirms instead of skipping.
        EventDelegate.Add(lblInfo.GetComponent<TypewriterEffect>().onFinished, () => { state = 1; });
    }

    private IEnumerator PlayBgMusic()
    {
        // The fade starts 0.5 s after SetSceneData and the scene music 0.5 s later, while the 1.8
        // s fade is still running.
        yield return new WaitForSeconds(0.5f);
        TweenAlpha tween = TweenAlpha.Begin(bgEffer.gameObject, 1.8f, 1f);
        tween.method = UITweener.Method.EaseInOut;
        EventDelegate.Add(tween.onFinished, ShowLabel);
        yield return new WaitForSeconds(0.5f);
         AudioPlayer.instance.OpenBackgroundMusic();
        AudioPlayer.instance.PlayBackgroundMusic(sceneId.ToString());
    }

    private IEnumerator DelayToShowInfo()
    {
        yield return new WaitForSeconds(0.2f);
        lblInfo.GetComponent<TypewriterEffect>().ResetToBeginning();
        // At 15 chars per second a 60-char text takes 4 seconds to type out.
        lblInfo.GetComponent<TypewriterEffect>().charsPerSecond = 15;
        lblInfo.gameObject.SetActive(true);
    }

    private void ClickShowAll(GameObject go)
    {
        if (state == 0)
        {
            state = 1;
            OnSkip();
        }
        else if (state == 1)
        {
            ShowConfirm();
        }
    }
}
