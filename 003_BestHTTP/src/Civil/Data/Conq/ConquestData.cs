/*
 * Holds the player's state in the ranked conquest mode. It keeps the score, the rank, rank ids
 * looked up in a rank table read once from the "rank" config, four treasure lists and their reset
 * and cooldown times. Initialize must run first, because it creates the lists that every other
 * method uses. SetData then loads a full snapshot from the info message, and the Update, Push and
 * Updata methods overwrite parts of it as later server messages arrive. Dispose zeroes the
 * counters and empties the lists, but it keeps the rank table and the list objects, so the
 * instance can be filled again.
 */
using System.Collections.Generic;

namespace Civil.Data.Conq {
    public class ConquestData : IDispose {
        public TreasurList woodTreasureList;
        public TreasurList conWinTreasureList;
        public TreasurList goldTreasureList;
        public List<int> timerTreasureList;
        public List<int> AddTreasureList;
        public bool isFirstRequest;
        public bool isMusic;
        public bool isFighting;
        public bool isStart;
        public bool isMatch = true;
        public bool isFrist = true;
        public int woodListCount;
        public int goldListCount;
        public int conWinListCount;
        /// <summary>
        /// Rank table keyed by ConquestVo.Id, filled by parseConfigData. Dispose does not clear it,
        /// so score lookups still work after a reset.
        /// </summary>
        public Dictionary<int, ConquestVo> conquestDic;

        public ConquestEnemyVO EnemyVo = new ConquestEnemyVO();
        /// <summary>
        /// Highest Distance the player has reached. SetData takes the larger of two values: the
        /// Distance of the maxRankId entry (1 when that id is not in the table) and the Distance of
        /// the entry whose range holds the current score. Updata only ever raises it.
        /// </summary>
        public int MyMaxGrade;
        public bool IsUpdateGrade;

        public ConquestData() {
        }

        public int rankId {
            get;
            set;
        }

        public int updateId {
            get;
            set;
        }

        public int score {
            get;
            set;
        }

        public int rank {
            get;
            set;
        }

        public long woodCDTime {
            get;
            set;
        }

        public long woodResetTime {
            get;
            set;
        }

        public long cwtbResetTime {
            get;
            set;
        }

        public byte isCwtbReset {
            get;
            set;
        }

        public int nextCwNum {
            get;
            set;
        }

        public int curConWinNum {
            get;
            set;
        }

        public long cbResetTime {
            get;
            set;
        }

        private int maxDistance {
            get;
            set;
        }

        /// <summary>
        /// The five lists are recreated on every call. The rank table is parsed only on the first
        /// call, because the guard returns as soon as conquestDic exists.
        /// </summary>
        public override void Initialize() {
            woodTreasureList = new TreasurList();
            conWinTreasureList = new TreasurList();
            goldTreasureList = new TreasurList();
            timerTreasureList = new List<int>();
            AddTreasureList = new List<int>();
            if (conquestDic != null) {
                return;
            }
            conquestDic = new Dictionary<int, ConquestVo>();
            parseConfigData();
        }

        /// <summary>
        /// Replaces the whole state from the info message. Example: maxRankId maps to Distance 3
        /// and the score falls in a range with Distance 5, so MyMaxGrade becomes 5. updateId starts
        /// equal to rankId. Updata later moves only updateId, so the two differ once the score
        /// leaves the original range.
        /// </summary>
        public void SetData(C2006_GC_CONQUEST_INFO value) {
            score = value.score;
            ConquestVo vo = GetVoById(value.maxRankId);
            MyMaxGrade = vo == null ? 1 : vo.Distance;
            int tempMax = GetConquestVoByScore(score).Distance;
            MyMaxGrade = tempMax > MyMaxGrade ? tempMax : MyMaxGrade;
            rankId = GetRankIdByScore(score);
            rank = value.rank;
            // maxDistance only ever grows here, so it keeps the largest value seen until Dispose
            // resets it.
            GetMaxDistance();
            updateId = rankId;
            woodTreasureList.Clear();
            woodResetTime = value.woodResetTime;
            woodCDTime = value.woodCDTime;
            foreach (listWood item in value.woodList) {
                woodTreasureList.Add(item.treasureId);
            }
            // Ids that come from a full snapshot are dropped from NewList, so they do not count as
            // new. Only ids added later by UpdateAddTreasure stay there until ClearEphemeralData.
            woodTreasureList.CleanNewData();

            conWinTreasureList.Clear();
            cwtbResetTime = value.cwtbResetTime;
            isCwtbReset = value.cwtbReset;
            nextCwNum = value.nextCwNum;

            foreach (listCwtb item in value.cwtbList) {
                conWinTreasureList.Add(item.treasureId);
            }
            conWinTreasureList.CleanNewData();

            goldTreasureList.Clear();
            curConWinNum = value.curConWinNum;
            foreach (listGold item in value.goldList) {
                goldTreasureList.Add(item.treasureId);
            }
            goldTreasureList.CleanNewData();

            // The timer list is a plain List, so it has no new-id tracking like the TreasurList
            // fields.
            var timerList = value.cbResetList;
            cbResetTime = value.cbResetTime;
            timerTreasureList.Clear();
            foreach (listCbReset item in timerList) {
                timerTreasureList.Add(item.treasureId);
            }
        }

        /// <summary>
        /// Removes the received id from the current list only; NewList keeps it. An unknown id
        /// leaves the list unchanged. The return right after Remove matters, because the list
        /// shrinks while the loop bound max was captured beforehand.
        /// </summary>
        public void UpdateWoodTreasure(C2006_GC_RECEIVE_WOOD_TREASURE value) {
            int treasurId = value.treasureId;

            if (woodTreasureList == null) {
                return;
            }
            for (int i = 0, max = woodTreasureList.curList.Count; i < max; i++) {
                if (woodTreasureList.curList[i] == treasurId) {
                    woodTreasureList.Remove(woodTreasureList.curList[i]);
                    return;
                }
            }
        }

        /// <summary>
        /// nextCwNum is stored before the null guard, so it updates even when the list is missing.
        /// Removal follows the same rules as UpdateWoodTreasure.
        /// </summary>
        public void UpdateConWinTreasure(C2006_GC_RECEIVE_C_WIN_TREASURE value) {
            int treasurId = value.treasureId;
            nextCwNum = value.nextCwNum;
            if (conWinTreasureList == null) {
                return;
            }
            for (int i = 0, max = conWinTreasureList.curList.Count; i < max; i++) {
                if (conWinTreasureList.curList[i] == treasurId) {
                    conWinTreasureList.Remove(conWinTreasureList.curList[i]);
                    return;
                }
            }
        }

        public void UpdateGoldTreasure(C2006_GC_RECEIVE_GOLD_TREASURE value) {
            int treasurId = value.treasureId;
            if (goldTreasureList == null) {
                return;
            }
            for (int i = 0, max = goldTreasureList.curList.Count; i < max; i++) {
                if (goldTreasureList.curList[i] == treasurId) {
                    goldTreasureList.Remove(goldTreasureList.curList[i]);
                    return;
                }
            }
        }

        /// <summary>
        /// Empties the whole timer list whatever id was received, then stores the new reset time.
        /// </summary>
        public void UpdateTimerTreasure(C2006_GC_RECEIVE_COUNTDOWN_TREASURE value) {
            timerTreasureList.Clear();
            cbResetTime = value.cbResetTime;
        }

        /// <summary>
        /// Appends the ids from each group to the list for its type: 0 wood, 1 gold, 2 timer, 3
        /// consecutive-win. Groups of any other type add no ids, but their type is still recorded
        /// in AddTreasureList. Nothing is cleared first, so wood, gold and win ids also land in
        /// their NewList.
        /// </summary>
        public void UpdateAddTreasure(C2006_GC_ADD_TREASURE value) {
            AddTreasureList.Clear();
            var temp = value.listAllTreasures;

            // Exchange sort, ascending by treasureType, done in place on the message's own array.
            // After pass i, index i holds the smallest remaining type; equal types are never
            // swapped.
            for (int i = 0; i < temp.Length; i++) {
                for (int j = i + 1; j < temp.Length; j++) {
                    if (temp[j].treasureType < temp[i].treasureType) {
                        var swap = temp[j];
                        temp[j] = temp[i];
                        temp[i] = swap;
                    }
                }
            }
            for (int i = 0; i < temp.Length; i++) {
                for (int j = 0, m = temp[i].listTreasures.Length; j < m; j++) {
                    switch (temp[i].treasureType) {
                        case 0:
                            woodTreasureList.Add(temp[i].listTreasures[j].treasureId);
                            break;
                        case 2:
                            timerTreasureList.Add(temp[i].listTreasures[j].treasureId);
                            break;
                        case 1:
                            goldTreasureList.Add(temp[i].listTreasures[j].treasureId);
                            break;
                        case 3:
                            conWinTreasureList.Add(temp[i].listTreasures[j].treasureId);
                            break;
                    }
                }
                // One entry per group, in sorted order, including groups with no treasures.
                // Example: groups of types 3 and 0 give [0, 3].
                AddTreasureList.Add(temp[i].treasureType);
            }
        }

        /// <summary>
        /// Partial update after a fight. IsUpdateGrade is true only when the Distance for the new
        /// score beats MyMaxGrade. Example: a maximum of 4 and a new Distance of 5 gives true and a
        /// maximum of 5; a new Distance of 4 gives false and no change. rankId is left alone; only
        /// updateId follows the score.
        /// </summary>
        public void Updata(C2006_GC_CONQUEST_DATA value) {
            score = value.score;
            int temp = GetConquestVoByScore(score).Distance;
            IsUpdateGrade = temp > MyMaxGrade;
            MyMaxGrade = IsUpdateGrade ? temp : MyMaxGrade;
            rank = value.rank;
            curConWinNum = value.curConWinNum;
            nextCwNum = value.nextCwNum;
            updateId = GetRankIdByScore(score);
            cbResetTime = value.cbResetTime;
            woodCDTime = value.woodCDTime;
            woodResetTime = value.woodResetTime;
            cwtbResetTime = value.cwtbResetTime;
            // An id of 0 keeps the timer list as it is. Any other id replaces the list's contents
            // with that single id.
            if (value.treasureId != 0) {
                timerTreasureList.Clear();
                timerTreasureList.Add(value.treasureId);
            }
        }

        public void UpdateOpenTime(C2006_GC_CONQUEST_STATE value) {
            // Only state 1 stops the mode; every other value marks it as started.
            if (value.state == 1) {
                isStart = false;
            } else {
                isStart = true;
            }
        }

        /// <summary>
        /// Unlike Updata, this always empties the timer list, and then adds the id only when it is
        /// positive.
        /// </summary>
        public void UpdateCountDown(C2006_GC_UPDATE_QUARTZ value) {
            cbResetTime = value.cbResetTime;
            timerTreasureList.Clear();
            if (value.treasureId > 0) {
                timerTreasureList.Add(value.treasureId);
            }
        }

        public void PushWoodTime(C2006_GC_WOOD_TREASURE_TIME value) {
            woodCDTime = value.woodCDTime;
            woodResetTime = value.woodResetTime;
        }

        public void PushWinTime(C2006_GC_C_WIN_TREASURE_TIME value) {
            cwtbResetTime = value.cwtbResetTime;
        }

        /// <summary>
        /// Drops only the "new" markers and the added-type list. The current treasure lists are
        /// kept.
        /// </summary>
        public void ClearEphemeralData() {
            AddTreasureList.Clear();
            woodTreasureList.CleanNewData();
            goldTreasureList.CleanNewData();
            conWinTreasureList.CleanNewData();
        }

        public ConquestVo GetVoById(int id) {
            if (conquestDic.ContainsKey(id)) {
                return conquestDic[id];
            }
            return null;
        }

        private void parseConfigData() {
            ConquestVo vo;
            Dictionary<int, object> dictionary = (Dictionary<int, object>)DATA.GetItemsByFilename("rank");
            var enumerator = dictionary.GetEnumerator();
            while (enumerator.MoveNext()) {
                RankData data = (RankData)enumerator.Current.Value;
                vo = new ConquestVo();
                vo.Id = data.id;
                vo.Distance = data.distance_id;
                vo.Desc = data.description;
                vo.Info = data.info;
                vo.Star = data.star;
                vo.Icon = data.icon_id;
                vo.MinRank = data.min_rank;
                vo.MaxRnk = data.max_rank;
                conquestDic[vo.Id] = vo;
            }
        }

        /// <summary>
        /// Returns the largest Distance in the table, not an Id, or 0 when the table is empty.
        /// </summary>
        public int GetMaxId() {
            int max = 0;  // 最高区间用来判断，达不到最高区间是否有锁。
            var enumesrator = conquestDic.GetEnumerator();
            while (enumesrator.MoveNext()) {
                if (enumesrator.Current.Value.Distance > max) {
                    max = enumesrator.Current.Value.Distance;
                }
            }
            return max;
        }

        /// <summary>
        /// Stores in maxDistance the largest entry Id in the table. The value is never lowered
        /// here.
        /// </summary>
        private void GetMaxDistance() {
            var enumesrator = conquestDic.GetEnumerator();
            while (enumesrator.MoveNext()) {
                if (enumesrator.Current.Value.Id > maxDistance) {
                    maxDistance = enumesrator.Current.Value.Id;
                }
            }
        }

        /// <summary>
        /// The first entry, in dictionary enumeration order, whose inclusive MinRank..MaxRnk range
        /// holds the score wins; if none matches, the result is 1. Example: ranges 1:0–99 and
        /// 2:100–199 give 2 for a score of 150 and 1 for a score of -5.
        /// </summary>
        public int GetRankIdByScore(int count) {
            int TemprankId = 1;
            var enumesrator = conquestDic.GetEnumerator();
            while (enumesrator.MoveNext()) {
                if (enumesrator.Current.Value.MaxRnk >= count && enumesrator.Current.Value.MinRank <= count) {
                    TemprankId = enumesrator.Current.Value.Id;
                    break;
                }
            }
            return TemprankId;
        }

        /// <summary>
        /// Same inclusive range match as GetRankIdByScore, but it returns the entry itself, or null
        /// when no range holds the score.
        /// </summary>
        public ConquestVo GetConquestVoByScore(int count) {
            var enumesrator = conquestDic.GetEnumerator();
            while (enumesrator.MoveNext()) {
                if (enumesrator.Current.Value.MaxRnk >= count && enumesrator.Current.Value.MinRank <= count) {
                    return enumesrator.Current.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Restores the flags and counters to their field initial values and empties the lists,
        /// without nulling them. conquestDic, EnemyVo, MyMaxGrade, IsUpdateGrade, isStart and
        /// isCwtbReset are not touched.
        /// </summary>
        public override void Dispose(bool gc = false) {
            isFirstRequest = false;
            isFighting = false;
            isMatch = true;
            isFrist = true;
            isMusic = false;
            rankId = 0;
            updateId = 0;
            score = 0;
            rank = 0;
            woodCDTime = 0;
            woodResetTime = 0;
            cwtbResetTime = 0;
            nextCwNum = 0;
            curConWinNum = 0;
            cbResetTime = 0;
            maxDistance = 0;
            woodListCount = 0;
            goldListCount = 0;
            conWinListCount = 0;
            woodTreasureList.Clear();
            conWinTreasureList.Clear();
            goldTreasureList.Clear();
            timerTreasureList.Clear();
            AddTreasureList.Clear();
        }
    }

    /// <summary>
    /// Outcome of a single PvP finish message. Clear zeroes both fields for reuse.
    /// </summary>
    public class ConquestResult {
        public int Result;
        public int Winpoint;

        public ConquestResult() {
        }

        public void Clear() {
            Result = 0;
            Winpoint = 0;
        }

        public void SetData(C2006_GC_PVP_FINISH value) {
            Result = value.fightResult;
            Winpoint = value.winNegative;
        }
    }

    /// <summary>
    /// One row of the rank table. Its MinRank..MaxRnk range is inclusive and drives both score
    /// lookups in ConquestData.
    /// </summary>
    public class ConquestVo {
        public ConquestVo() {
        }

        public int Id {
            get;
            set;
        }

        public int Distance {
            get;
            set;
        }

        public string Desc {
            get;
            set;
        }

        public string Info {
            get;
            set;
        }

        public int Star {
            get;
            set;
        }

        public int MinRank {
            get;
            set;
        }
        public int MaxRnk {
            get;
            set;
        }

        public int Icon {
            get;
            set;
        }
    }

    public class ConquestEnemyVO {
        public string PlayerName;
        public int Icon;
        public int RankModelId;
        public int Rank;
        public int Fight;

        public ConquestEnemyVO() {
        }

        /// <summary>
        /// Fills every field from the opponent message.
        /// </summary>
        public void SetData(C2006_GC_CONQUEST_OPPONENT value) {
            PlayerName = value.playerName;
            Icon = value.icon;
            RankModelId = value.rankId;
            Fight = value.sword;
            Rank = value.rank;
        }

        /// <summary>
        /// Overwrites only the name and icon, so RankModelId, Rank and Fight keep their earlier
        /// values.
        /// </summary>
        public void SetData(FriendItemData itemVo) {
            PlayerName = itemVo.PlayerName;
            Icon = itemVo.Icon;
        }
    }
}
