/*
 * Turns one OutputDataBaseVO reward entry into an item icon with a quality frame, a count and
 * hover tips. Awake hides the host's own icon sprites, removes its BoxCollider, adds a common item
 * under it and caches that item's widgets at fixed depths. SetData then picks the atlas, icon and
 * frame by entry type and writes them to those cached widgets, so Awake must run first.
 */
using Assets.Scripts.Common.CControl;
using UnityEngine;
using NarlonLib.Core;
using Civil.CommonItem;
using Assets.Scripts.Common;
using Assets.Scripts.utils;

			/// <summary>
			/// 输出条目控制类
			/// </summary>
			public class OutputItemControl : MonoBehaviour
{

				private UISprite bg, icon;
				private UISprite quality;
				private UILabel numLabel;
				private UILabel nameLabel;
				private OutputDataBaseVO data;

				private GameObject CommonItem;

				private ItemToolTipsItemManager tips;

				private UISprite fuWenIcon;


				private void Awake()
				{
					// The host's existing icon sprites are hidden only when all three are present,
					// leaving the added common item's sprites visible.
					if (transform.FindChild("Sprite_IconBg") && transform.FindChild("Sprite_Quality") && transform.FindChild("Sprite_Icon"))
					{

						UISprite tempBg = transform.FindChild("Sprite_IconBg").GetComponent<UISprite>();
						UISprite tempQuality = transform.FindChild("Sprite_Quality").GetComponent<UISprite>();
						UISprite tempIcon = transform.FindChild("Sprite_Icon").GetComponent<UISprite>();

						tempBg.gameObject.SetActive(false);
						tempQuality.gameObject.SetActive(false);
						tempIcon.gameObject.SetActive(false);
					}

					if (GetComponent<BoxCollider>())
					{
						Destroy(GetComponent<BoxCollider>());
					}

					CommonItem = CivilCommonItem.AddCommonItem(transform.gameObject, new Vector2(0, 0));
					bg = CommonItem.transform.FindChild("Sprite_IconBg").GetComponent<UISprite>();
					icon = CommonItem.transform.FindChild("Sprite_Icon").GetComponent<UISprite>();
					quality = CommonItem.transform.FindChild("Sprite_Quality").GetComponent<UISprite>();
					numLabel = CommonItem.transform.FindChild("Label_Num").GetComponent<UILabel>();
					nameLabel = CommonItem.transform.FindChild("Label_Info").GetComponent<UILabel>();
					fuWenIcon = CommonItem.transform.FindChild("Sprite_Icon/Sprite_FuwenIcon").GetComponent<UISprite>();

					numLabel.gameObject.SetActive(true);
					nameLabel.gameObject.SetActive(true);
					nameLabel.transform.localPosition = new Vector2(0, -44);

					// Depths set the drawing order: background 20, icon 21, frame 22, rune overlay
					// 24, and both labels 122, so text lies above every sprite.
					bg.depth = 20;
					icon.depth = 21;
					numLabel.depth = 122;
					nameLabel.depth = 122;
					quality.depth = 22;
					fuWenIcon.depth = 24;

					tips = CommonItem.gameObject.AddComponent<ItemToolTipsItemManager>();
				}

				/// <summary>
				/// 设置数据
				/// </summary>
				/// <param name="vo"></param>
				public void SetData(OutputDataBaseVO vo)
				{
					// Passing the same instance again returns early, so repeated calls with one
					// entry skip the lookups.
					if (data == vo)
					{
						return;
					}
					int tempStyleId = vo.Id;
					data = vo;
			
					nameLabel.text = string.Empty;
					int type = 0;
					int icon_id = data.outputid;
					switch (data.ItemType)
					{
						case OutputType.CARD:
							{
								CardData cd = (CardData)DATA.GetItemInFileById("card", tempStyleId);
								// Cards with card_type above 1 use the officer frame atlas; all
								// other cards use the officer head atlas.
								AtlasType at = cd.card_type > 1 ? AtlasType.OfficerFrame : AtlasType.OfficerHead;
								SpriteProxy.SetSpriteProxy(icon, at);
								type = 1;
								quality.spriteName = GameColorUtils.GetIconSpriteNameByQuality((byte)data.Quality);
								icon.spriteName = icon_id.ToString();
								break;
							}
						case OutputType.EQUIP:
							{
								SpriteProxy.SetSpriteProxy(icon, AtlasType.ProductIcon);
								type = 0;
								quality.spriteName = GameColorUtils.GetIconSpriteNameByQuality((byte)data.Quality);
								icon.spriteName = icon_id.ToString();
								break;
							}
						case OutputType.ITEM:
							{
								type = 0;
								ItemVo itemVo = GlobalData.ItemDataMng.GetItemData(data.outputid);
								// Items of type 13 are drawn through the matrix stone helper,
								// which also sets the rune overlay sprite. Other items use their
								// own atlas and icon.
								if (itemVo.type == 13)
								{
									CivilCommonItem.setMatrixStoneIcon(itemVo.itemModelId, icon, fuWenIcon);
								}
								else
								{
									 SpriteProxy.SetSpriteProxy(icon, itemVo.atlasType);
									 icon.spriteName = itemVo.icon.ToString();
								}
							
								quality.spriteName = Util.Instance.GetArmFrameSpriteNameByQualityType((byte)itemVo.quality, itemVo.type);
								// Only item entries hide the background sprite; card and equipment
								// entries leave it as it was.
								NGUITools.SetActive(bg.gameObject, false);
								icon_id = itemVo.icon;
								break;
							}

					}
					// tips gets type 1 for cards and 0 for equipment and items.
					tips.SetItemModuleId(data.outputid, type, (byte)data.Quality);
					// A count of exactly "1" is hidden; any other string, such as "5", is shown as
					// is.
					numLabel.text = data.Number.Equals("1") ? string.Empty : data.Number;
				}
			} 
