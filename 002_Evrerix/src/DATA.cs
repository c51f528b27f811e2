using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The data tables. A table "item_equip" is the file Resources/Data/item_equip.bytes, the records of class
/// Item_equipData one after another, each as its Write wrote it; rows are keyed by their id (by their place where
/// the record has none) and loaded once. Localised fields of the records resolve through LS.
/// </summary>
public static class DATA
{
    public const string TablePath = "Data/";
    private static readonly Dictionary<string, Dictionary<int, object>> tables = new Dictionary<string, Dictionary<int, object>>();

    static DATA()
    {
        LSTransfer.lsGet = LS.Str;
    }

    /// <summary>The rows of a table by id, as a Dictionary&lt;int, object&gt;; empty for a table with no file.</summary>
    public static object GetItemsByFilename(string table)
    {
        return Load(table);
    }

    /// <summary>The row of that id, or null.</summary>
    public static dynamic GetItemInFileById(string table, int id)
    {
        object row;
        return Load(table).TryGetValue(id, out row) ? row : null;
    }

    /// <summary>Forgets the loaded tables, so they are read again.</summary>
    public static void Reset()
    {
        tables.Clear();
        LS.Reset();
    }

    private static Dictionary<int, object> Load(string table)
    {
        Dictionary<int, object> rows;
        if (tables.TryGetValue(table, out rows))
            return rows;
        rows = new Dictionary<int, object>();
        tables[table] = rows;
        Type type = RecordType(table);
        byte[] bytes = ResourceLoader.LoadByte(TablePath + table);
        if (type == null || bytes == null)
        {
            Debug.LogError("DATA: no table " + table);
            return rows;
        }
        FieldInfo idField = type.GetField("id");
        ReadData rd = new ReadData();
        rd.SetBuffer(bytes);
        int index = 0;
        while (rd.CanRead())
        {
            DataBase record = (DataBase)Activator.CreateInstance(type);
            record.Read(rd);
            int key = idField != null && idField.FieldType == typeof(int) ? (int)idField.GetValue(record) : index;
            rows[key] = record;
            index++;
        }
        return rows;
    }

    /// <summary>The record class of a table: "item_equip" gives Item_equipData (in no namespace, in Config or in Assets.Scripts.Game).</summary>
    public static Type RecordType(string table)
    {
        string name = char.ToUpperInvariant(table[0]) + table.Substring(1) + "Data";
        Type type = typeof(DataBase).Assembly.GetType(name) ?? typeof(DataBase).Assembly.GetType("Config." + name)
            ?? typeof(DataBase).Assembly.GetType("Assets.Scripts.Game." + name);
        return type != null && type.IsSubclassOf(typeof(DataBase)) ? type : null;
    }
}
