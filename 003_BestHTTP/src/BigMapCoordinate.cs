/*
 * Loads the "bigmap_coordinate" table into a static map from each key to a Vector3 built from its
 * x and y, with z set to 0. The private constructor runs when the static Instance field is
 * initialized, so the first access to the class fills Map.
 */
using UnityEngine;
using System.Collections.Generic;

public class BigMapCoordinate
{
    public static Dictionary<int, Vector3> Map = new Dictionary<int, Vector3>();

    public static readonly BigMapCoordinate Instance = new BigMapCoordinate();
	private BigMapCoordinate()
	{
        init();
    }

    private void init()
    {
        var table = DATA.GetItemsByFilename("bigmap_coordinate") as Dictionary<int, object>;
        // If the table is missing, the error is logged and Map stays empty.
        if (table == null)
        {
            Debug.LogError("Can not find the file in zip data.");
            return;
        }

        foreach (var item in table)
        {
            int index = item.Key;
            var vo = item.Value as Bigmap_coordinateData;
            Vector3 p = new Vector3(vo.x, vo.y, 0);
            // Dictionary.Add throws ArgumentException if a key is already present.
            Map.Add(index, p);
        }
    }
}
