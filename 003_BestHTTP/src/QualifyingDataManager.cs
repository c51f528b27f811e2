/*
 * Loads the "qualifying_treasure" config into QualifyingItemVo objects keyed by id. The null check
 * on qualifyingItemData makes Initialize parse only once. The raw table is also kept so that
 * GetTreasureId can search by distance and type.
 */
using System.Collections.Generic;

public class QualifyingDataManager:IDispose {
    private Dictionary<int,object> qualifyingData;

    private Dictionary<int,QualifyingItemVo> qualifyingItemData;

    public QualifyingDataManager() {
    }

    public override void  Initialize() {
        if(qualifyingItemData != null) {
            return;
        }
        qualifyingData = new Dictionary<int, object>();
        qualifyingItemData = new Dictionary<int, QualifyingItemVo>();
        InitData();
    }

    private void InitData() {

        qualifyingData = (Dictionary<int,object>) DATA.GetItemsByFilename("qualifying_treasure");
        var enumerator=qualifyingData.GetEnumerator();
        while (enumerator.MoveNext()) {
            QualifyingItemVo vo=new QualifyingItemVo();
            vo.PaseXmlData((Qualifying_treasureData) enumerator.Current.Value);
            qualifyingItemData.Add(vo.id,vo);
        }
    }

    public QualifyingItemVo GetQualifyingById(int id) {
        if (!qualifyingItemData.ContainsKey(id)) {
            return null;
        }
        return qualifyingItemData[id];
    }

    /// <summary>
    /// Scans every row; when several rows match both distance and type, the last one in enumeration
    /// order wins. Returns 1 when no row matches.
    /// </summary>
    public int GetTreasureId(int treasureType,int distance) {
        int id = 1;
        var enumerator = qualifyingData.GetEnumerator();
        while (enumerator.MoveNext()) {
            Qualifying_treasureData data = (Qualifying_treasureData)enumerator.Current.Value;
            if (data.distance == distance && data.treasure_type == treasureType) {
                id = data.id;
            }
        }
        return id;
    }
}
