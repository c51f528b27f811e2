/*
 * Shows the pyramid map window with three pyramid slots and three reward boxes, refreshed from
 * GlobalData.PyramidDataManager. Initialize wires the widgets, builds the slot and box components
 * and subscribes SetPyramidData to PyramidMapEvent Event1 and Event3. Show then asks the server
 * for pyramid data through CG_PYRAMID_SYSTEM. When either event is broadcast, every slot and box
 * is redrawn from the shared dictionaries, keyed 1 to 3. Dispose removes both listeners, and
 * closing hides the pyramid effect before the window closes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PyramidMapPanel : DomamolDialogBase
{

    private UILabel labelTitle;

    private UILabel labelPrompt;
    private UIButton btnClose;
    private GameObject pyramidEffect;
    private GameObject textureBg0;
    private GameObject[] boxList;
    private GameObject[] itemList;

    private Dictionary<int, PyramidItem> pyramidList;
    private Dictionary<int, BoxesItem> boxesList;

    protected override void Initialize()
    {
        base.Initialize();

        labelPrompt = Find("lblPrompt") as UILabel;
        btnClose = Find("btnClose") as UIButton;
        textureBg0 = Find("textureObj") as GameObject;

        (Find("lblTitle") as UILabel).text = LS.Str("pyramid_title");
        labelPrompt.text = LS.Str("pyramid_hint");

        StartCoroutine(PlayEffect());
        // InitGameObj has no yield before its end, so StartCoroutine runs all of its setup right
        // here. As a result, pyramidList and boxesList exist before Show sends its request.
        StartCoroutine(InitGameObj());

        UIEventListener.Get(btnClose.gameObject).onClick = this.OnButtonClose;

        // Event1 and Event3 share one handler, and Dispose removes both under the same names.
        Messenger.AddListener(PyramidMapEvent.Event1.ToString(), SetPyramidData);
        Messenger.AddListener(PyramidMapEvent.Event3.ToString(), SetPyramidData);
    }

    protected override void Dispose()
    {
        base.Dispose();
        Messenger.RemoveListener(PyramidMapEvent.Event1.ToString(), SetPyramidData);
        Messenger.RemoveListener(PyramidMapEvent.Event3.ToString(), SetPyramidData);
    }

    protected override void Show()
	{
		base.Show();
        PyramidMapModel.Instance.CG_PYRAMID_SYSTEM();
	}
	
	IEnumerator InitGameObj()
    {
        itemList = new GameObject[3];
        pyramidList = new Dictionary<int, PyramidItem>();
        
		for (int i = 0; i < itemList.Length;i++ )
        {
            // Scene objects Item0 to Item2 become keys 1 to 3. The key is also the index that
            // UpdateData uses to pick pyramid_name1 to pyramid_name3.
            itemList[i] = Find("Item"+i) as GameObject;
            PyramidItem pyramidItem = NGUITools.AddMissingComponent<PyramidItem>(itemList[i]);
            pyramidList.Add(i + 1,pyramidItem);
        }
        boxList = new GameObject[3];
        boxesList = new Dictionary<int, BoxesItem>();
        for (int i = 0; i < boxList.Length; i++)
        {
            // Box0 to Box2 likewise become keys 1 to 3, each holding this panel as panelReward.
            boxList[i] = Find("Box" + i) as GameObject;
            BoxesItem itemVo = NGUITools.AddMissingComponent<BoxesItem>(boxList[i]);
            itemVo.panelReward = this;
            boxesList.Add(i+1,itemVo);
        }
        
        yield return null;
    }

    IEnumerator PlayEffect()
    {
        // Waits 0.1 seconds and creates the effect under textureBg0 only the first time; later
        // runs just reactivate it.
        yield return new WaitForSeconds(0.1f);
        if (pyramidEffect == null)
        {
            pyramidEffect = ResourceLoader.Instantiate("Effects/YT_pre/Effect_jinzita", textureBg0 );
            pyramidEffect .SetActive(false);
        }
        pyramidEffect.SetActive(true);

    }

    void CloseEffect()
    {
        if (pyramidEffect != null)
        {
            pyramidEffect.SetActive(false);
        }
    }

    void SetPyramidData()
    {
        foreach ( KeyValuePair<int, PyramidItem> pair in pyramidList)
        {
            Dictionary<int, PyramidVO> pyramidVoDic = GlobalData.PyramidDataManager.PyramidDic;
            PyramidItem item = pair.Value;
            // PyramidDic must hold keys 1 to 3, since the indexer throws KeyNotFoundException
            // otherwise; a null value there still updates the slot's name label.
            item.UpdateData(pyramidVoDic[pair.Key], pair.Key);
        }
        UpdateBoxes();
    }

    void UpdateBoxes()
    {
        foreach (KeyValuePair<int , BoxesItem> pair in boxesList )
        {
            Dictionary<int, BoxItem> boxDic = GlobalData.PyramidDataManager.BoxDic;
            BoxesItem item = pair.Value;
            // BoxDic likewise must hold keys 1 to 3.
            item.UpdateData(boxDic[pair.Key], pair.Key);
        }
    }
    void OnButtonClose(GameObject go)
    {
        // CloseEffect does nothing when PlayEffect hasn't created the effect yet, for example when
        // the window closes within 0.1 seconds.
        CloseEffect();
        Close();
    }
}
