/*
 * Dialog that lists conquest grades from the reached one downwards, each as a
 * ConquestCardContainer stacked in a scroll view. ShowPanel reuses containers made by earlier
 * calls for the highest levels and creates new ones for the rest, placing each below the previous
 * one by its ContainerHeight. When GlobalData.ConqMng reports a pending grade update, the top
 * container stays hidden while the second plays its unlock effect. UpdateScrollView then reveals
 * the top container and slides the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class ConquestCardsPanel : JallavanDialogBase {
    private GameObject buttonBack;
    private GameObject cardContainerPrefab;
    private UIScrollView scrollView;

    private List<ConquestCardContainer> containerList;
	private UnityEngine.Vector3 posVector3 = new UnityEngine.Vector3(0, 0, -500);
    private int maxCount;
    private int showGrade;
    private GameObject cardsContainer;

    public UIPanel panel
    {
        get;
        private set;
    }

    protected override void Initialize()
    {
        base.Initialize();

        buttonBack = base.Find("Button_Back") as GameObject;
        cardContainerPrefab = base.Find("ConquestCardContainer") as GameObject;
        scrollView = base.Find("Scroll View") as UIScrollView;
        // All containers become children of this empty object, so the list can be tweened as one.
        cardsContainer = NGUITools.AddChild(scrollView.gameObject);

        panel = scrollView.GetComponent<UIPanel>();

        //标题
        (base.Find("Label_Title") as UILabel).text = LS.StrWithCharp("conquest_grade_01");

        containerList = new List<ConquestCardContainer>();

        //关卡表
        Dictionary<int, object> gradeData = DATA.GetItemsByFilename("conquest_grade") as Dictionary<int, object>;
        maxCount = gradeData.Count;

        UIEventListener.Get(buttonBack).onClick += OnClickBack;
    }

    public void ShowPanel(int grade)
    {
        int count = containerList.Count;

        this.transform.localPosition = posVector3;

        // The list starts one level above grade. For grade 3 it shows levels 4, 3, 2 and 1 from
        // top to bottom: the first at y 0, each later one lower by the heights of those above it.
        int level = grade + 1;
        showGrade = level;

        Vector3 containerPos = Vector3.zero;
        for (int i = 0; i < count; i++)
        {
            containerList[i].SetData(level, containerPos, true);
            containerPos.y -= containerList[i].ContainerHeight;
            level -= 1;
        }

        // Levels left over after reuse get new containers; levels with no table row are skipped
        // and take no space.
        for (; level >= 1; level--)
        {
            object gradeData = DATA.GetItemInFileById("conquest_grade", level);
            if (gradeData == null)
            {
                continue;
            }
            GameObject item = NGUITools.AddChild(cardsContainer, cardContainerPrefab);
            NGUITools.SetActive(item, true);
            ConquestCardContainer container = item.AddComponent<ConquestCardContainer>();
            container.SetData(level, containerPos);
            containerList.Add(container);
            containerPos.y -= container.ContainerHeight;
        }

        if (GlobalData.ConqMng.IsUpdateGrade)
        {
            // Index 0 holds the highest level, grade + 1, which stays hidden until the effect on
            // index 1 finishes.
            NGUITools.SetActive(containerList[0].gameObject, false);
        }

        scrollView.ResetPosition();

        //播放动作效果 由于初始化会调用一次，所以此处这样调用修正
        if (containerList.Count > 1 && GlobalData.ConqMng.IsUpdateGrade)
        {
            containerList[1].ShowEffect(UpdateScrollView);
        }
    }

    private void UpdateScrollView()
    {
        // The second container calls this when its effect ends. It moves the whole list's local Y
        // to the second container's local Y over one second with a bounce.
        NGUITools.SetActive(containerList[0].gameObject, true);
        LeanTween.moveLocalY(cardsContainer, containerList[1].transform.localPosition.y, 1f).setEase(LeanTweenType.easeOutBounce);
    }


    private void OnClickBack(GameObject go)
    {
        this.Close();
    }

    protected override void Dispose()
    {
        base.Dispose();
        containerList.Clear();
    }
}
