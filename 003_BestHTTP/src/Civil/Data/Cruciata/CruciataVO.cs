/*
 * Tracks progress through stages (forts) grouped into zones, all built from the "chaos_dun"
 * config. Initialize parses the config into zoneDic, with each zone's forts sorted by id.
 * SetCruciataData applies the server's fort states and stars and marks zones as open. Finish and
 * chest messages then update stars, unlock the next fort and move each zone's reward state, which
 * reaches State.KLQ once the zone's total stars reach 9. Dispose clears zoneDic as well, so
 * Initialize must run again before any lookup finds forts.
 */
using Civil.Data;
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Civil;

namespace Civil.Data.Cruciata {

    public class CruciataVO : IDispose {


        /// <summary>
        /// 当前关卡
        /// </summary>
        public int selectFortId = 0;
        /// <summary>
        /// 当前关卡状态
        /// </summary>
        private int setStateId = 0;

        /// <summary>
        /// 当前打的关卡
        /// </summary>
        public int currentFightFortId = 0;

        public int RewardId = 0;

        public int currentStar = 0;

        #region private attribute

        /// <summary>
        /// Zone id to ZoneData. Each zone's forts are kept sorted by id, so forts[0] is the lowest
        /// id.
        /// </summary>
        private Dictionary<int, ZoneData> zoneDic = new Dictionary<int, ZoneData>();

        /// <summary>
        /// Set of opened zone ids; each key equals its value.
        /// </summary>
        private Dictionary<int, int> openDic = new Dictionary<int, int>();

        /// <summary>
        /// Stored positions keyed by zone id. GetZonePostion reads the one for currentZoneId.
        /// </summary>
        private Dictionary<int, Vector3> zonePos = new Dictionary<int, Vector3>();

        /// <summary>
        /// Zone ids recorded by setHeroState and read by GetHeroStateByZone; each key equals its
        /// value.
        /// </summary>
        private Dictionary<int, int> heroDic = new Dictionary<int, int>();

        #endregion
        /// <summary>
        /// Raised to the highest section id in the info message, and set to the zone of the last
        /// finished fort.
        /// </summary>
        public int currentZoneId = 1;

        /// <summary>
        /// 是否检查关卡数据
        /// </summary>
        public bool isCheck = true;

        public CruciataVO() { }

        public override void Initialize() {
            parseData();
        }

        public Dictionary<int, int> OpenDic {
            get { return openDic; }
        }

        /// <summary>
        /// When the Chaos function is off, each listed fort is forced to closed and its id is saved
        /// in setStateId, so only the last one is kept for SetFortState. Every section seen is
        /// added to OpenDic. setRewardState must run before the chest loop; in the other order it
        /// would turn zones already marked YLQ back to KLQ.
        /// </summary>
        public void SetCruciataData(C2019_GC_CHAOS_SYSTEM_INFO value) {
            foreach (listChaos item in value.chaosList) {
                FortData data = GetFrotById(item.chaos_id);
                if (data != null) {
                    if (!GlobalData.FunctionOpenVO.GetState(EFunctions.Chaos)) {
                        setStateId = data.id;
                        data.state = FortState.closed;
                    } else {
                        data.state = (FortState)item.state;
                    }
                    data.star = item.star;
                }
                if (!OpenDic.ContainsKey(item.section_id)) {
                    OpenDic[item.section_id] = item.section_id;
                }
                if (currentZoneId<item.section_id) {
                    currentZoneId = item.section_id;
                }
            }
            setRewardState();
            foreach (listChestSection item in value.chestSectionList) {
                ZoneData data = zoneDic[item.section_id];
                if (data != null) {
                    data.RewardState = (int)State.YLQ;
                }
            }
        }

        /// <summary>
        /// oldStar is read before the stored star changes, so the check at the end can tell whether
        /// this fight crossed the 9-star mark. A failed result stops after the star and count are
        /// updated.
        /// </summary>
        public void SetFortDataStar(C2019_GC_FINISH_DUN value) {
            int oldStar;
            int chaos_id = value.chaos_id;
            byte result = value.result;  // 0 失败  1 成功
            byte star = value.star;
            short times = value.times;

            FortData curentFort = GetFrotById(chaos_id);
            if (curentFort == null) { return; }
            currentZoneId = curentFort.zoneId;
            currentFightFortId = chaos_id;
            currentStar = Convert.ToInt16(star);
            oldStar = GetStarByZone(curentFort.zoneId);
            // isShowStar is true when the stored best is at least the new star, that is, when
            // there is no improvement. Example: stored 2 and new 3 give false, and the star
            // becomes 3.
            if (curentFort.star >= currentStar) {
                curentFort.isShowStar = true;
            } else {
                curentFort.isShowStar = false;
            }
            curentFort.star = curentFort.star > star ? curentFort.star : star;
            curentFort.fightCount = times;
            curentFort.isDialog = false;
            if (result == 1) {
                curentFort.state = FortState.capture;
            }
            if (result != 1) {
                return;
            }
            // The next fort is the one with id chaos_id + 1, and it opens only if it is in the
            // close state.
            FortData nextFort = GetFrotById(chaos_id + 1);
            if (nextFort != null) {
                if (nextFort.state == FortState.close) {
                    nextFort.state = FortState.opened;
                }
            }
            ZoneData zoneData = zoneDic[curentFort.zoneId];
            int allStar = 0;
            FortData item;
            for (int i = 0, max = zoneData.forts.Count; i < max; i++) {
                item = zoneData.forts[i];
                allStar += item.star;
            }
            // The reward only opens when the zone crosses 9 with this fight. Example: an old total
            // of 8 and a new one of 9 enables it; an old total of 9 or more leaves it as it is.
            if (allStar < 9 || oldStar >= 9) {
                return;
            }
            if (!zoneData.rewardEffect) {
                zoneData.rewardEffect = true;
            }
            // A zone already marked YLQ keeps that state.
            if (zoneData.RewardState!=(int)State.YLQ)
            {
                zoneData.RewardState=(int)State.KLQ;
            }
        }

        public void SetFightCount(C2019_GC_SWEEP value) {
            int chaos_id = value.chaos_id;
            short times = value.times;
            FortData curentFort = GetFrotById(chaos_id);
        }

        /// <summary>
        /// Marks the chest of the given section as YLQ.
        /// </summary>
        public void GetReward(C2019_GC_CHAOS_CHEST value) {
            ZoneData temZoneData = zoneDic[value.section_id];
            if (temZoneData != null) {
                temZoneData.RewardState = (int)State.YLQ;
            }
        }

        /// <summary>
        /// Marks the zone open and opens its lowest-id fort, so the zone needs at least one fort.
        /// The id is also added to OpenDic.
        /// </summary>
        public void SetOpenZone(int id) {
            var enumerator = zoneDic.GetEnumerator();
            while (enumerator.MoveNext()) {
                var zoneData = enumerator.Current.Value;
                if (zoneData == null) {
                    continue;
                }
                if (zoneData.id == id) {
                    zoneData.isopen = true;
                    zoneData.forts[0].state = FortState.opened;
                }
            }
            if (!OpenDic.ContainsKey(id)) {
                OpenDic[id] = id;
            }
        }

        /// <summary>
        /// Reopens the fort saved by SetCruciataData if it is still close. While setStateId is 0
        /// nothing is found, because parseData skips rows with id 0.
        /// </summary>
        public void SetFortState() {
            FortData localData = GetFrotById(setStateId);
            if (localData != null) {
                if (localData.state == FortState.close) {
                    localData.state = FortState.opened;
                }
            }
        }

        /// <summary>
        /// Linear search through every zone's forts; returns null when no fort has the id.
        /// </summary>
        public FortData GetFrotById(int id) {
            var enumerator = zoneDic.GetEnumerator();
            while (enumerator.MoveNext()) {
                ZoneData zoneData = enumerator.Current.Value;
                if (zoneData == null) {
                    continue;
                }
                for (int i = 0, max = zoneData.forts.Count; i < max; i++) {
                    FortData data = zoneData.forts[i];
                    if (data == null) {
                        continue;
                    }
                    if (data.id == id) {
                        return data;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Scans the values; because each key equals its value, this gives the same answer as
        /// ContainsKey.
        /// </summary>
        public bool ZoneIsOpen(int zoneId) {
            var enumerator = OpenDic.GetEnumerator();
            while(enumerator.MoveNext()) {
                if (enumerator.Current.Value == zoneId) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns a new list holding the zone's non-null forts in id order, or an empty list for
        /// an unknown zone.
        /// </summary>
        public List<FortData> getFrotsByZoneId(int zoneId, int type = 0) {
            List<FortData> resultList = new List<FortData>();
            if (zoneDic.ContainsKey(zoneId)) {
                FortData temp;
                int max = zoneDic[zoneId].forts.Count;
                for (int i = 0; i < max; i++) {
                    temp = zoneDic[zoneId].forts[i];
                    if (temp != null) {
                        resultList.Add(temp);
                    }
                }
            }
            return resultList;
        }

        public ZoneData GetZoneDataById(int id) {
            if (zoneDic.ContainsKey(id)) {
                return zoneDic[id];
            }
            return null;
        }

        /// <summary>
        /// Returns the zone whose fort list holds the id, or null.
        /// </summary>
        public ZoneData GetZoneByFortId(int id) {
            var enumerator = zoneDic.GetEnumerator();
            while (enumerator.MoveNext()) {
                ZoneData zoneData = enumerator.Current.Value;
                for (int i = 0, max = zoneData.forts.Count; i < max; i++) {
                    FortData temp = zoneData.forts[i];
                    if (temp.id == id) {
                        return zoneData;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the zones sorted by id. As a side effect it sets isopen on every zone listed in
        /// OpenDic.
        /// </summary>
        public List<ZoneData> GetZones() {
            List<ZoneData> list = new List<ZoneData>();
            var enumerator = zoneDic.GetEnumerator();
            while (enumerator.MoveNext()) {
                ZoneData temp = enumerator.Current.Value;
                if (temp != null) {
                    list.Add(temp);
                }
                if (OpenDic.ContainsKey(temp.id)) {
                    temp.isopen = true;
                }
            }
            list = list.OrderBy(i => i.id).ToList();
            return list;
        }

        /// <summary>
        /// Returns currentId if it is a key, otherwise the largest key, or 0 when heroDic is empty.
        /// Example: with keys {1, 3}, an input of 2 gives 3 and an input of 3 gives 3.
        /// </summary>
        public int GetHeroStateByZone(int currentId) {
            int max = 0;
            var enumerator = heroDic.GetEnumerator();
            while (enumerator.MoveNext()) {
                if (enumerator.Current.Key == currentId) {
                    return currentId;
                } else if (max < enumerator.Current.Key) {
                    max = enumerator.Current.Key;
                }
            }
            return max;
        }

        /// <summary>
        /// Total stars of all forts in the zone.
        /// </summary>
        public int GetStarByZone(int zoneId) {
            int star = 0;
            ZoneData temp = zoneDic[zoneId];
            if (temp != null) {
                for (int i = 0; i < temp.forts.Count; i++) {
                    star += temp.forts[i].star;
                }
            }
            return star;
        }

        /// <summary>
        /// Position of the zone in the id-sorted list. An unknown id also returns 0, the same as
        /// the first zone.
        /// </summary>
        public int GetIndexZone(int zoneId) {
            List<ZoneData> list = GetZones();
            for (int i = 0, max = list.Count; i < max; i++) {
                ZoneData temp = list[i];
                if (temp != null && temp.id == zoneId) {
                    return i;
                }
            }
            return 0;
        }

        public void SetZonePostion(int zoneId, Vector3 vector3) {
            zonePos[zoneId] = vector3;
        }

        /// <summary>
        /// Returns Vector3.zero when no position has been stored for the current zone.
        /// </summary>
        public Vector3 GetZonePostion() {
            if (zonePos.ContainsKey(currentZoneId)) {
                return zonePos[currentZoneId];
            }
            return Vector3.zero;
        }
        
        /// <summary>
        /// Rows with id 0 are skipped. A zone is created from the first row of its section, and
        /// that row supplies the zone's name. The forts are sorted by id after loading, so list
        /// order follows id order.
        /// </summary>
        private void parseData() {
            Dictionary<int, object> dictionary = (Dictionary<int, object>)DATA.GetItemsByFilename("chaos_dun");
            var enumerator = dictionary.GetEnumerator();
            while (enumerator.MoveNext()) {
                Chaos_dunData temp = (Chaos_dunData)enumerator.Current.Value;
                if (temp.id == 0) {
                    continue;
                }
                ZoneData zoneData;
                if (!zoneDic.ContainsKey(temp.section_id)) {
                    zoneData = new ZoneData();
                    zoneData.name = temp.section_name;
                    zoneData.id = temp.section_id;
                    zoneDic[zoneData.id] = zoneData;
                } else {
                    zoneData = zoneDic[temp.section_id];
                }
                FortData fort = new FortData();
                fort.id = temp.id;
                fort.zoneId = temp.section_id;
                fort.name = temp.name;
                fort.icon = temp.icon;
                fort.output = temp.reward_output_id;
                fort.cost = temp.ration;
                fort.power = temp.sword;
                zoneData.forts.Add(fort);
            }    
            var enumerator2 = zoneDic.GetEnumerator();
            while (enumerator2.MoveNext()) {
                ZoneData data = enumerator2.Current.Value;
                data.forts = data.forts.OrderBy(i => i.id).ToList();
            }
        }

        /// <summary>
        /// Checks ids fort.id + 1 up to fort.id + 100 and stops at the first fort that exists. If
        /// that fort is captured, nothing changes; otherwise it is opened and its zone is recorded
        /// in heroDic.
        /// </summary>
        private void setHeroState(FortData fort) {
            bool check = true;
            int push = 1;
            while (check) {
                FortData data = GetFrotById(fort.id + push);
                if (data != null) {
                    if (data.state == FortState.capture) {
                        return;
                    }
                    data.state = FortState.opened;
                    if (!heroDic.ContainsKey(data.zoneId)) {
                        heroDic[data.zoneId] = data.zoneId;
                    }
                    check = false;
                }
                push++;
                if (push > 100) {
                    check = false;
                }
            }
        }

        /// <summary>
        /// Zones whose forts total 9 or more stars become KLQ with rewardEffect off. Zones below 9
        /// are left as they are.
        /// </summary>
        private void setRewardState() {
            var enumerator = zoneDic.GetEnumerator();
            while (enumerator.MoveNext()) {
                int star = 0;
                ZoneData zoneData = enumerator.Current.Value;
                for (int i = 0, max = zoneData.forts.Count; i < max; i++) {
                    FortData data = zoneData.forts[i];
                    star += data.star;
                }
                if (star >= 9) {
                    zoneData.RewardState = (int)State.KLQ;
                    zoneData.rewardEffect = false;
                }
            }
        }
       
        /// <summary>
        /// selectFortId, currentFightFortId, RewardId, currentStar, setStateId and isCheck are not
        /// reset here.
        /// </summary>
        public override void Dispose(bool gc = false) {
            zoneDic.Clear();
            OpenDic.Clear();
            zonePos.Clear();
            heroDic.Clear();
            currentZoneId = 1;
        }
    }
}


/// <summary>
/// Zone built by parseData. RewardState stores State values cast to int, and forts is sorted by id.
/// </summary>
public class ZoneData {
    public List<FortData> forts = new List<FortData>();
    public ZoneData() { }
    public int id { get; set; }
    public string name { get; set; }
    public int nextId { get; set; }
    public int RewardState { get; set; }
    public int HeroReward { get; set; }
    public bool rewardEffect { get; set; }
    public bool isHeroEffect { get; set; }

    public bool isopen { get; set; }  //关卡是否打开
}
