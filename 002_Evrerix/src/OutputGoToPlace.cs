/*
 * One clickable source button that opens the game screen matching its Output_gotoData. UpdateInfo
 * stores the data, sets the icon, name and recommend badge, and asks CheckOpen whether the source
 * is unlocked. That result sets the tint and gates OnClickPlace. Clicking an unlocked source
 * clears the window stack, then branches on data.type, and for types 1 and 6 also on function_id.
 * Clicking a locked source only shows an error tooltip.
 */
using Civil.Data;
using UnityEngine;

public class OutputGoToPlace : MonoBehaviour
{
		private bool isOpen;

		private UISprite spriteIcon;
		private UISprite spriteRecommend;
		private UILabel labelName;
		private UILabel labelRecommend;
		private Output_gotoData data;

		void Awake()
		{
				spriteIcon = transform.Find("Sprite_Icon").GetComponent<UISprite>();
				spriteRecommend = transform.Find("Sprite_Quality").GetComponent<UISprite>();
				labelRecommend = this.transform.FindChild("Sprite_Quality/Label").GetComponent<UILabel>();
				labelName = transform.Find("Label_Name").GetComponent<UILabel>();
				labelRecommend.text = LS.StrWithCharp("vip_recharge_recommend");
				// Added with +=, so any other click handlers on this object stay attached.
				UIEventListener.Get(gameObject).onClick += OnClickPlace;
		}

		void OnClickPlace(GameObject go)
		{
				if (isOpen)
				{
						int name = data.function_id;
						// Runs before the type switch on every click of an unlocked source,
						// including types that match no case below.
						WindowStack.Instance.DestoryAll();
						switch (data.type)
						{
								case 1://功能
										{

												switch (data.function_id)
												{
														case 3:
																WindowStack.Instance.OpenWindow(WindowResId.ConquestPanel);
																break;
														case 34:
																WindowStack.Instance.OpenWindow(WindowResId.CardBagPanel);
																break;
														case 43: //军团商店
																{
																		GangPanel panel = WindowStack.Instance.OpenWindow(WindowResId.GangPanel) as GangPanel;
																		panel.SetRequestOpenShop();
																}
																break;
														case 62: //房产商店
																{
																		GlobalData.HouseDataMng.OpenShop = true;
																		ApplicationGlobal.gameController.EnterScene(SceneDefinition.sdHomestead, null, LoadType.ltNormal, false);
																}
																break;
														case 50: //商店
																{

																		GlobalData.StoresBaseVO.CurrentType = (StoreBaseVO.StoreType)data.type;
																		WindowStack.Instance.OpenWindow(WindowResId.StorePanel);
																		break;
																}
												}
												break;
										}
								case 2://精英副本
										{
												// Types 3 and 4 below broadcast the same city-panel
												// event with target_id; only type 2 uses the
												// child-panel event.
												Messenger.Broadcast<int>(CitySystemModuleEvent.ShowChildPanel.ToString(), data.target_id);
												break;
										}
								case 3://城池
										{
												Messenger.Broadcast<int>(CitySystemModuleEvent.ShowCityPanel.ToString(), data.target_id);
												break;
										}
								case 4://副本
										{
												Messenger.Broadcast<int>(CitySystemModuleEvent.ShowCityPanel.ToString(), data.target_id);
												break;
										}
								case 5://出征
										{
												CruciataPanel newPanel = WindowStack.Instance.OpenWindow(WindowResId.CruciataPanel) as CruciataPanel;
												newPanel.SetPanel(data.target_id);
												newPanel.ShowPanel();
												break;
										}
								case 6://杂项
										{
												// name holds function_id, so type 6 dispatches on
												// function ids 19 and 14, and any other id opens
												// nothing.
												JumptoOther(name);
												break;
										}
								case 7: //水师副本
										WindowStack.Instance.OpenWindow(WindowResId.BigSailPanel);
										break;
						}
				}
				else
				{

						ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_OutputGoToPlace_0"));
				}
		}


		void JumptoOther(int tmpName)
		{
				switch (tmpName)
				{
						case 19:
								WindowStack.Instance.OpenWindow(WindowResId.VipPanel);
								break;
						case 14:
								WindowStack.Instance.OpenWindow(WindowResId.ActivityPanel);
								break;
				}
		}

		/// <summary>
		/// 更新数据
		/// </summary>
		public void UpdateInfo(Output_gotoData mData)
		{
				data = mData;
				spriteIcon.spriteName = data.icon_id + "";
				labelName.text = data.target_name;
				// The recommend badge shows only when best is 1.
				spriteRecommend.gameObject.SetActive(data.best == 1);

				// isOpen is stored for OnClickPlace, so a click reflects the state at the last
				// UpdateInfo call, not the current state.
				isOpen = CheckOpen(mData);
				if (isOpen)
				{
						// Unlocked sources get a white icon and badge with a green name. Locked
						// ones get a black icon and badge, gray badge text and a white name.
						spriteIcon.color = Color.white;
						spriteRecommend.color = Color.white;
						labelRecommend.color = Color.white;
						labelName.color = Color.green;
				}
				else
				{
						spriteIcon.color = Color.black;
						spriteRecommend.color = Color.black;
						labelRecommend.color = Color.gray;
						labelName.color = Color.white;
				}
		}

		/// <summary>
		/// 判断是否已开启
		/// </summary>
		/// <returns></returns>
		private bool CheckOpen(Output_gotoData mData)
		{
				// Starts as locked, so any type or function id not listed below stays locked and
				// shows the error tooltip on click.
				bool isOpened = false;
				switch (mData.type)
				{
						case 1:
								switch (mData.function_id)
								{
										case 3: //出征
												isOpened = GlobalData.FunctionOpenVO.GetState(Civil.Data.EFunctions.OPEN_CONQUEST);
												break;
										case 43: //军团商店
												isOpened = GlobalData.FunctionOpenVO.GetState(Civil.Data.EFunctions.OPEN_GANG) && GlobalData.GangDataMng.HasGang();
												break;
										case 62://房产商店
												isOpened = GlobalData.FunctionOpenVO.GetState(Civil.Data.EFunctions.OPEN_HOMELAND);
												break;
										case 34:
												isOpened = GlobalData.FunctionOpenVO.GetState(Civil.Data.EFunctions.CARD);
												break;
										case 50:
												isOpened = GlobalData.FunctionOpenVO.GetState(Civil.Data.EFunctions.STORE);
												break;
								}
								break;
						case 2:
								// Types 2 to 4 index CityDictionary by target_id, so that id must
								// be a key. They need the city passed and the matching feature
								// unlocked.
								isOpened = GlobalData.CitySystemVo.CityDictionary[mData.target_id].IsPassed && GlobalData.FunctionOpenVO.GetState(Civil.Data.EFunctions.DAREDEVIL);
								break;
						case 3:
								isOpened = GlobalData.CitySystemVo.CityDictionary[mData.target_id].IsPassed && GlobalData.FunctionOpenVO.GetState(Civil.Data.EFunctions.BOUNTYBATTLE);
								break;
						case 4:
								isOpened = GlobalData.CitySystemVo.CityDictionary[mData.target_id].IsPassed && GlobalData.FunctionOpenVO.GetState(Civil.Data.EFunctions.DUNGEON);
								break;
						case 5:
								// Expedition targets count as open once their fort state is
								// anything other than NOT_START.
								isOpened = GlobalData.CruciataVO.GetFrotById(mData.target_id).state != FortState.NOT_START;
								break;
						case 6:
								switch (mData.function_id)
								{
										case 14:
										// Function ids 14 and 19 under type 6 are always open;
										// other type 6 ids stay locked.
										case 19:
												isOpened = true;
												break;
								}
								break;
						case 7: //水师副本
								// The fleet dungeon needs both the BIG_SEA feature and isPass for
								// target_id.
								isOpened = GlobalData.FunctionOpenVO.GetState(Civil.Data.EFunctions.BIG_SEA) && GlobalData.BigSailVO.isPass(mData.target_id);
								break;

				}
				return isOpened;
		}
}
