/*
 * Singleton that builds a container GameObject holding one icon per reward entry of an output id,
 * laid out in a row or a column. Both creation methods read entries from GlobalData.OutputDataMng
 * as captured when the instance is built. They cap the count and place each icon by its index. The
 * second method can also center the icons on the container's origin.
 */
using UnityEngine;
using NarlonLib.Core;
	[CustomLuaClass]
			public class OutputManager
			{
				/// <summary>
				/// Built when the type initializes, so GlobalData.OutputDataMng must already be set
				/// at that point.
				/// </summary>
				public static readonly OutputManager Instance = new OutputManager();


				OutPutDataManager datamanager;

				OutputManager()
				{
					this.datamanager = GlobalData.OutputDataMng;
				}

				/// <summary>
				/// The body is empty; the call only works through Instance, which forces the type
				/// to initialize.
				/// </summary>
				public void Init() { }

				/// <summary>
				/// 根据输出Id创建实例
				/// </summary>
				/// <param name="id"></param>
				/// <param name="isHorizotal">是否水平排列 false时垂直排列</param>
				/// <param name="spacex">当水平排列时的X间距</param>
				/// <param name="spacey">当垂直排列时的Y间距</param>
				/// <param name="maxCount">最大数量</param>
				/// <returns></returns>
				public GameObject CreatInstancesByOutputId(string id, bool isHorizotal = true, int spacex = 120, int spacey = 120, int maxCount = 0)
				{
					GameObject container = new GameObject();
					container.layer = 8;
					container.name = "OutputContainer";
					container.transform.localScale = Vector3.one;
					OutputDataVO data = datamanager.GetNewOutPut(id);

					int length = data.NewOwnLists.Count;
					// A maxCount of 0 or less means no cap. For example, 5 entries with maxCount 3
					// give 3 icons, and with the default 0 they give 5.
					length = length > maxCount && maxCount > 0 ? maxCount : length;
					for (int i = 0; i < length; i++)
					{
						GameObject go = Civil.CommonItem.CivilCommonItem.AddCommonItem(container, new Vector2(0, 0));
						go.name = i.ToString();
						go.AddComponent<OutputItemControl>();
						OutputItemControl control = go.GetComponent<OutputItemControl>();

						if (isHorizotal)
						{
							// Icons step from the origin by spacex, or by spacey in the vertical
							// branch, for example 0, 120, 240.
							go.transform.localPosition = new Vector3(spacex * i, 0);
						}
						else
						{
							go.transform.localPosition = new Vector3(0, spacey * i);
						}
						go.transform.parent = container.transform;
						control.SetData(data.NewOwnLists[i]);
					}
					return container;

				}

				/// <summary>
				/// 根据输出Id创建实例, 可选择以中心对称排列
				/// </summary>
				/// <param name="id"></param>
				/// <param name="isCenter">是否以中心对称排列</param>
				/// <param name="isHorizotal">是否水平排列 false时垂直排列</param>
				/// <param name="spacex">当水平排列时的X间距</param>
				/// <param name="spacey">当垂直排列时的Y间距</param>
				/// <param name="maxCount">最大数量</param>
				/// <returns></returns>
				public GameObject CreatCenterInstancesByOutputId(string id, bool isCenter = false, bool isHorizotal = true, int spacex = 120, int spacey = 120, int maxCount = -1)
				{
					GameObject container = new GameObject();
					container.layer = 8;
					container.name = "OutputContainer";
					container.transform.localScale = Vector3.one;
					OutputDataVO data = datamanager.GetNewOutPut(id);

					int length = data.NewOwnLists.Count;
					length = length > maxCount && maxCount > 0 ? maxCount : length;
					// Middle index used for centering. 3 icons give 1, so with spacing 120 the
					// positions are -120, 0, 120. 4 icons give 1.5, so the positions are -180,
					// -60, 60, 180.
					float index = (length - 1) / 2.0f;
					for (int i = 0; i < length; i++)
					{
						// The prefab must already carry OutputItemControl, since the component is
						// fetched here rather than added.
						GameObject go = ResourceLoader.Instantiate("Prefabs/Common/OutputItemSprite", container);
						OutputItemControl control = go.GetComponent<OutputItemControl>();
						if (isHorizotal)
						{
							go.transform.localPosition = isCenter ? new Vector3(spacex * (i - index), 0) : new Vector3(spacex * i, 0);
						}
						else
						{
							go.transform.localPosition = isCenter ? new Vector3(0, spacey * (i - index)) : new Vector3(0, spacey * i);
						}

						go.transform.parent = container.transform;
						control.SetData(data.NewOwnLists[i]);
					}
					return container;
				}

			}
