/*
 * Keeps the current treasure ids in curList, plus NewList, which holds the ids added since the
 * last CleanNewData. Remove touches only curList.
 */
using System.Collections.Generic;

public class TreasurList {
    public List<int> NewList = new List<int>();
    public List<int> curList = new List<int>();
    public TreasurList() { }
    public void Add(int treasureId) {
        NewList.Add(treasureId);
        curList.Add(treasureId);
    }
    public int Count {
        get { return curList.Count; }
    }
    public int this[int index] {
        get { return curList[index]; }
    }
    public void Remove(int treasureId) {
        curList.Remove(treasureId);
    }

    public void Clear() {
        NewList.Clear();
        curList.Clear();
    }

    public void CleanNewData() {
        NewList.Clear();
    }

    /// <summary>
    /// True when both lists have the same count. Example: after Clear, three Adds give 3 and 3,
    /// which is true; one Remove then gives 2 against 3, which is false. Two empty lists also count
    /// as true.
    /// </summary>
    public bool isNew() {
        return NewList.Count == curList.Count;
    }
}
