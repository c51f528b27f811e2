/*
 * Dialog showing an item's icon, name, and held count or progress, plus a list of places where the
 * item can be obtained. ShowPanel handles regular items and SetFuWenItemId handles rune stones;
 * each fills the item box its own way. Both then call UpdateOutput, which sets the count text and
 * looks up the item's obtain data. It resizes list_item to one OutputGoToItem row per obtain type
 * and fills every row. Rows are reused across calls, and only surplus rows are destroyed or
 * missing ones created.
 */
using Civil.CommonItem;
using UnityEngine;
using System.Collections.Generic;

public class OutputGotoPanel : JallavanDialogBase
{
		private UISprite sprite_icon, sprite_icon2;
		private UISprite sprite_Quality;
		private UILabel label_num;
		private UILabel label_curNum;
		private UILabel label_name;
		private UILabel label_tips;
		private UIPanel panel_output;
		private UIScrollView sv_output;
		private UIGrid grid_output;
		private UISlider progress_bar;

		private GameObject itemBox;
		private List<OutputGoToItem> list_item = new List<OutputGoToItem>();

		/// <summary>
		/// 初始化
		/// </summary>
		protected override void Initialize()
		{
				base.Initialize();
				allowMaskClick = true;

				// The item box is a common item placed at (-210, 198) under the dialog. The icon,
				// rune overlay and quality frame are then looked up inside it.
				itemBox = CivilCommonItem.AddCommonItem(transform.gameObject, new Vector2(-210, 198));
				sprite_icon = itemBox.transform.FindChild("Sprite_Icon").GetComponent<UISprite>();
				sprite_icon2 = itemBox.transform.FindChild("Sprite_Icon/Sprite_FuwenIcon").GetComponent<UISprite>();
				sprite_Quality = itemBox.transform.FindChild("Sprite_Quality").GetComponent<UISprite>();
				progress_bar = Find("Temp_ProgressBar") as UISlider;
				label_num = Find("Label_Num") as UILabel;
				label_curNum = Find("Label_CurNum") as UILabel;
				label_name = Find("Label_Name") as UILabel;
				label_tips = Find("Label_Tips") as UILabel;
				panel_output = Find("Panel_Output") as UIPanel;
				sv_output = panel_output.transform.GetComponent<UIScrollView>();
				grid_output = Find("Panel_Output_Grid") as UIGrid;

				label_tips.text = LS.Str("file_cs_OutputGoToModule_0");
				(Find("Label_Title") as UILabel).text = LS.StrWithCharp("outputgoto_chanchuxiangqing");
		}

		/// <summary>
		/// 设置符文符石
		/// </summary>
		/// <param name="itemId"></param>
		public void SetFuWenItemId(int itemId)
		{
				//显示当前拥有
				NGUITools.SetActive(label_curNum.gameObject, true);
				//隐藏定时器
				NGUITools.SetActive(progress_bar.gameObject, false);
				// Rune stones take their name from the stone table and their quality from the item
				// table, both keyed by itemId.
				Law_stone_attrData stoneData = GlobalData.StoneDataMng.GetData(itemId);
				ItemVo itemVo = GlobalData.ItemDataMng.GetItemData(itemId);
				label_name.text = stoneData.name;
				int qualityType = itemVo.quality;
				string spriteName = Util.Instance.GetArmFrameSpriteNameByQualityType((byte)qualityType, 13);
				sprite_Quality.spriteName = spriteName;
				string bgAtlas = string.Empty;
				string thisIcon = StoneMatrixBagItem.BgSprite(stoneData.level, stoneData.runeType, out bgAtlas);
				SpriteProxy.SetSpriteProxy(sprite_icon, AtlasType.FuwenIcon);
				sprite_icon.spriteName = thisIcon;
				// Only the part of attributes before the first '_' picks the overlay sprite.
				string[] atts = stoneData.attributes.Split('_');
				string key = atts[0];
				NGUITools.SetActive(sprite_icon2.gameObject, true);
				sprite_icon2.spriteName = StoneMatrixBagItem.RemarkSprite(bgAtlas, key);
				int currentnum = GlobalData.ItemDataMng.GetItemNumByModelId(itemId);
				// The plain count has no '/', so UpdateOutput fills the held-count label rather
				// than the progress bar.
				UpdateOutput(itemId, currentnum.ToString());
		}
		/// <summary>
		/// 设置显示输出
		/// </summary>
		/// <param name="itemId"></param>
		/// <param name="current"></param>
		public void ShowPanel(object itemId, object current)
		{
				//隐藏当前拥有
				NGUITools.SetActive(sprite_icon2.gameObject, false);
				NGUITools.SetActive(label_curNum.gameObject, false);
				//显示定时器
				NGUITools.SetActive(progress_bar.gameObject, true);

				// itemId must be a boxed int for this unboxing. current may be any object, since
				// only its ToString text is passed on.
				UpdateOutputItem((int)itemId);
				UpdateOutput((int)itemId, current.ToString());
		}

		/// <summary>
		/// 更新输出物品
		/// </summary>
		private void UpdateOutputItem(int itemId)
		{
				sprite_icon.spriteName = itemId.ToString();
				ItemVo itemVo = GlobalData.ItemDataMng.GetItemData(itemId);
				sprite_Quality.spriteName = Util.Instance.GetArmFrameSpriteNameByQualityType((byte)itemVo.quality, itemVo.type);
				SpriteProxy.SetSpriteProxy(sprite_icon, itemVo.atlasType);
				label_name.text = Util.Instance.GetColorByQuality(itemVo.name, (byte)itemVo.quality);
		}
		private void UpdateOutput(int itemId, string content)
		{
				label_num.text = content;
				// Text of the form "cur/total" drives the progress bar, for example "3/10" gives
				// 0.3, and both parts must parse as ints. Text without '/' goes to the held-count
				// label after a prefix string.
				if (content.Contains("/"))
				{
						string[] arr = content.Split('/');
						int cur = int.Parse(arr[0]);
						int total = int.Parse(arr[1]);
						progress_bar.value = cur * 1f / total;
				}
				else
				{
						label_curNum.text = LS.Str("common_DangQianYongYou") + content;
				}

				sv_output.ResetPosition();

				OutputGoToVo goToVo = GlobalData.OutputGoToMng.GetDataByItemId(itemId);
				// With no obtain data the type list is empty, so every row is destroyed and the
				// tips label is shown instead.
				List<OutputGoToType> goToList = goToVo == null ? new List<OutputGoToType>() : goToVo.GetGoToType();

				label_tips.gameObject.SetActive(goToVo == null);

				#region 设置输出
				// UpdateListItem must run first so that list_item has exactly one row per obtain
				// type before SetListItemData indexes both lists together.
				UpdateListItem(goToList);
				SetListItemData(goToList, goToVo);
				grid_output.Reposition();
				#endregion
		}

		/// <summary>
		/// 设置列表条目数据
		/// </summary>
		/// <param name="listType"></param>
		/// <param name="vo"></param>
		private void SetListItemData(List<OutputGoToType> listType, OutputGoToVo vo)
		{
				// list_item.Count equals listType.Count here and is 0 when vo is null, so vo is
				// never read in that case.
				for (int i = 0, imax = list_item.Count; i < imax; i++)
				{
						if (!listType[i].Equals(OutputGoToType.OutsideFort))
						{
								list_item[i].UpdateInfo(vo.GetGoToTypeList(listType[i]));
						}
						else
						{
                            //攻城战玩法，进行中的优先显示
                            List<Output_gotoData> tList = vo.GetGoToTypeList(listType[i]);
                            // Keeps at most three entries for the OutsideFort row, and the first
                            // three entries always go in. After that, an entry whose fort has
                            // started shifts the kept entries left and is appended. A not-started
                            // entry is appended only when the last kept entry's fort has started,
                            // and this ends the scan. For example, A, B not started and C, D
                            // started give A, B, C and then B, C, D.
                            List<Output_gotoData> tDataList = new List<Output_gotoData>();
                            for (int j = 0,jmax=tList.Count; j < jmax; j++)
                            {
                                bool m_State = GlobalData.CruciataVO.GetFrotById(tList[j].target_id).state !=  FortState.NOT_START;
                                if (tDataList.Count < 3)
                                {
                                        tDataList.Add(tList[j]);
                                }
                                else
                                {
                                    if (m_State)
                                    {
                                        tDataList[0] = tDataList[1];
                                        tDataList[1] = tDataList[2];
                                        tDataList[2] = tList [j];
                                    }
                                    else
                                    {
                                        //最后一条是攻城战中的玩法时置换并结束
                                        FortData tData = GlobalData.CruciataVO.GetFrotById(tDataList[tDataList.Count - 1].target_id);
                                        if (tData.state != FortState.NOT_START)
                                        {
                                            tDataList[0] = tDataList[1];
                                            tDataList[1] = tDataList[2];
                                            tDataList[2] = tList [j];
                                            break;
                                        }
                                    }
                                }
                            }
                            list_item[i].UpdateInfo(tDataList);
						}
				}
		}

		/// <summary>
		/// 更新列表条目
		/// </summary>
		/// <param name="listType"></param>
		private void UpdateListItem(List<OutputGoToType> listType)
		{
				int oldCount = list_item.Count;
				int newCount = listType.Count;

				// Growing instantiates the container prefab under the grid and adds
				// OutputGoToItem, and shrinking destroys the trailing rows. New rows are named by
				// their index.
				if (newCount > oldCount)
				{
						GameObject temp = null;
						OutputGoToItem tempItem = null;

						for (int i = oldCount; i < newCount; i++)
						{
								temp = ResourceLoader.Instantiate("UI/OutputGoto/OutputGotoContainerItem", grid_output.gameObject);
								NGUITools.SetActive(temp, true);
								temp.name = i.ToString();
								tempItem = temp.AddComponent<OutputGoToItem>();
								list_item.Add(tempItem);
						}
				}
				else
				{
						for (int i = newCount; i < oldCount; i++)
						{
								Destroy(list_item[i].gameObject);
						}

						list_item.RemoveRange(newCount, oldCount - newCount);
				}
		}
}
