/*
 * Shows one group of places where an item can be obtained: a name taken from the first entry and
 * up to three place buttons in a grid. The buttons are kept and reused between calls.
 */
using System.Collections.Generic;
using UnityEngine;

public class OutputGoToItem : MonoBehaviour
{
		private UILabel label_name;
		private UIGrid grid_place;
		private Transform trans_prefab;

		private List<OutputGoToPlace> list_place = new List<OutputGoToPlace>();

		void Awake()
		{
				label_name = transform.Find("Label_Name").GetComponent<UILabel>();
				grid_place = transform.Find("Grid").GetComponent<UIGrid>();
				trans_prefab = grid_place.transform.Find("GoToItem");
		}

		public void UpdateInfo(List<Output_gotoData> mList)
		{
				// mList must hold at least one entry, and its first entry names the whole group.
				label_name.text = mList[0].function_name;

				const int MAX_PLACE_COUNT = 3;
				int oldCount = list_place.Count;
				int newCount = mList.Count;
				if (newCount > MAX_PLACE_COUNT)
				{
						newCount = MAX_PLACE_COUNT;
				}
				// Growing clones the grid's "GoToItem" template for each new slot, and shrinking
				// destroys the trailing slots. For example, 2 existing slots and 5 entries give 3
				// slots showing entries 0 to 2.
				if (newCount > oldCount)
				{
						GameObject temp = null;
						OutputGoToPlace tempPlace = null;

						for (int i = oldCount; i < newCount; i++)
						{
								temp = NGUITools.AddChild(grid_place.gameObject, trans_prefab.gameObject);
								temp.gameObject.SetActive(true);
								temp.name = i.ToString();
								tempPlace = NGUITools.AddMissingComponent<OutputGoToPlace>(temp);
								list_place.Add(tempPlace);
						}
				}
				else
				{
						for (int i = newCount; i < oldCount; i++)
						{
								Destroy(list_place[i].gameObject);
						}

						list_place.RemoveRange(newCount, oldCount - newCount);
				}

				for (int i = 0, imax = list_place.Count; i < imax; i++)
				{
						list_place[i].UpdateInfo(mList[i]);
				}

				grid_place.Reposition();
		}
}
