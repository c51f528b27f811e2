/*
 * Holds one parsed row of the qualifying treasure config. PaseXmlData copies the plain fields and
 * turns the extra treasure string into a lookup.
 */
using System;
using System.Collections.Generic;

public class QualifyingItemVo {
    public int id;

    public int distance;

    public int treasureId;

    public int treasureType;

    public string countineWin;

    public Dictionary<int,int> specialTreasure;

    public QualifyingItemVo() {
    }

    public void PaseXmlData(Qualifying_treasureData data) {
        id = data.id;
        distance = data.distance;
        treasureId = data.treasure_id;
        treasureType = data.treasure_type;
        countineWin = data.con_win_treasure_id;
        // "0" leaves specialTreasure null. Any other value must be a comma-separated list of
        // int:int pairs. Example: "3:101,5:102" gives {3: 101, 5: 102}. A repeated left-hand
        // number makes Dictionary.Add throw.
        if (!countineWin.Equals("0")) {
            specialTreasure = new Dictionary<int, int>();
            string[] tempStr = countineWin.Split(new char[]{','});
            for (int i = 0, max = tempStr.Length; i < max; i++)
            {
                string[] str = tempStr[i].Split(new char[]{':'});
                specialTreasure.Add(int.Parse(str[0]),int.Parse(str[1]));
            }
        }
    } 
}
