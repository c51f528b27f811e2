/*
 * Round-trips every concrete DataBase record type through WriteData and ReadData, and pins the
 * byte format the two share: fixed-size numbers read back with BitConverter, UTF-16 strings ending
 * in a two-byte zero, and fields laid out in the order each record's Write emits them. It also
 * covers the reader's cursor rules (CanRead, Clean, SetBuffer with null) and the lazy LSTransfer
 * lookup behind localised properties such as ErrorCodeData.tip. The class is not in the "game"
 * collection; the LSTransfer test swaps the static LSTransfer.lsGet and restores it in a finally.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using Xunit;

// The data table records of 001_part: each record's Write through WriteData and Read through ReadData.
public class DataTablesTests
{
    /// <summary>
    /// Every non-abstract subclass of DataBase in the assembly that declares DataBase, so a newly
    /// added record type is tested without being listed here.
    /// </summary>
    static Type[] RecordTypes() =>
        typeof(DataBase).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(DataBase)) && !t.IsAbstract).ToArray();

    // Gives every plain field of a record a value of its own, so a swapped pair of fields shows.
    static void Fill(object record)
    {
        // n is raised before each use, so the first field gets n = 2: an int becomes 2007, a long
        // 20000000003, a string "s2" followed by two non-ASCII characters that need full UTF-16;
        // fields of other types keep their defaults.
        int n = 1;
        foreach (var f in record.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            n++;
            if (f.FieldType == typeof(int)) f.SetValue(record, n * 1000 + 7);
            else if (f.FieldType == typeof(long)) f.SetValue(record, n * 10000000000L + 3);
            else if (f.FieldType == typeof(short)) f.SetValue(record, (short)(n * 10 + 1));
            else if (f.FieldType == typeof(byte)) f.SetValue(record, (byte)n);
            else if (f.FieldType == typeof(float)) f.SetValue(record, n + 0.5f);
            else if (f.FieldType == typeof(double)) f.SetValue(record, n + 0.25);
            else if (f.FieldType == typeof(string)) f.SetValue(record, "s" + n + "\u00e9\u4e2d");
        }
    }

    [Fact]
    public void EveryRecordReadsBackWhatItsWriteWrote()
    {
        var types = RecordTypes();
        // At least 29 record types must be found; fewer means the scan did not reach the game's
        // assembly.
        Assert.True(types.Length >= 29, "the 001_part tables are in the game assembly");
        foreach (var t in types)
        {
            var written = (DataBase)Activator.CreateInstance(t);
            Fill(written);
            var wd = new WriteData();
            written.Write(wd);
            var rd = new ReadData();
            rd.SetBuffer(wd.GetData());
            var read = (DataBase)Activator.CreateInstance(t);
            read.Read(rd);
            // Nothing left to read after Read means it consumed every byte Write produced.
            Assert.False(rd.CanRead(), t.Name + " reads exactly the bytes it wrote");
            foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.Instance))
                Assert.True(Equals(f.GetValue(written), f.GetValue(read)), t.Name + "." + f.Name);
        }
    }

    [Fact]
    public void StringsAreUtf16WithAZeroTerminator()
    {
        var wd = new WriteData();
        wd.Write("ab");
        // Each UTF-16 unit takes two bytes, low byte first, and the two-byte terminator makes "ab"
        // six bytes.
        Assert.Equal(new byte[] { (byte)'a', 0, (byte)'b', 0, 0, 0 }, wd.GetData());
        // Writing after GetData appends to the same buffer, so the next GetData holds both
        // strings.
        wd.Write("\u4e2d");
        var rd = new ReadData();
        rd.SetBuffer(wd.GetData());
        Assert.Equal("ab", rd.ReadString());
        Assert.Equal("\u4e2d", rd.ReadString());
        Assert.False(rd.CanRead());

        // Bytes with no terminator make ReadString throw an ArgumentException or a subclass of it
        // instead of returning a partial string.
        rd.SetBuffer(Encoding.Unicode.GetBytes("no end"));
        Assert.ThrowsAny<ArgumentException>(() => rd.ReadString());
    }

    [Fact]
    public void FieldOrderDecidesOffsets()
    {
        // ErrorCodeData writes its string first, so the int follows the string's terminator.
        var wd = new WriteData();
        new ErrorCodeData { __tip = "x", id = 0x01020304 }.Write(wd);
        var bytes = wd.GetData();
        // "x" takes two bytes plus two for its terminator, so id starts at offset 4 and the record
        // is 8 bytes.
        Assert.Equal(8, bytes.Length);
        Assert.Equal(0x01020304, BitConverter.ToInt32(bytes, 4));

        var rd = new ReadData();
        rd.SetBuffer(bytes);
        var back = new ErrorCodeData();
        back.Read(rd);
        Assert.Equal("x", back.__tip);
        Assert.Equal(0x01020304, back.id);
    }

    [Fact]
    public void CursorCleanAndBufferRules()
    {
        var wd = new WriteData();
        wd.Write((byte)9); wd.Write((short)-2); wd.Write(5); wd.Write(6L); wd.Write(1.5f); wd.Write(2.5);
        // byte, short, int, long, float and double give 1+2+4+8+4+8 = 27 bytes, with no padding or
        // length prefix.
        Assert.Equal(1 + 2 + 4 + 8 + 4 + 8, wd.PacketSize);
        var data = wd.GetData();
        // The array taken before this write stays 27 bytes long, so GetData hands back a snapshot
        // that later writes leave unchanged.
        wd.Write(1);
        Assert.Equal(27, data.Length);

        var rd = new ReadData();
        // A reader that has never been given a buffer has nothing to read.
        Assert.False(rd.CanRead());
        rd.SetBuffer(data);
        Assert.Equal(27, rd.PacketSize);
        Assert.Equal(9, rd.ReadByte());
        Assert.Equal(-2, rd.ReadShort());
        Assert.Equal(5, rd.ReadInt());
        Assert.Equal(6L, rd.ReadLong());
        Assert.Equal(1.5f, rd.ReadFloat());
        // Still true before the last double, false once its 8 bytes are read.
        Assert.True(rd.CanRead());
        Assert.Equal(2.5, rd.ReadDouble());
        Assert.False(rd.CanRead());

        // SetBuffer again starts reading from the first byte.
        rd.SetBuffer(data);
        Assert.True(rd.CanRead());
        Assert.Equal(9, rd.ReadByte());
        // Clean drops the buffer, so PacketSize falls to 0; SetBuffer(null) likewise leaves
        // nothing to read.
        rd.Clean();
        Assert.False(rd.CanRead());
        Assert.Equal(0, rd.PacketSize);
        rd.SetBuffer(data);
        rd.SetBuffer(null);
        Assert.False(rd.CanRead());

        // Clear empties the writer, bringing PacketSize back to 0.
        wd.Clear();
        Assert.Equal(0, wd.PacketSize);
    }

    [Fact]
    public void LocalisedFieldsResolveOnceThroughLSTransfer()
    {
        var saved = LSTransfer.lsGet;
        try
        {
            int calls = 0;
            // The counting delegate shows when, and how often, a key is resolved.
            LSTransfer.lsGet = key => { calls++; return "text of " + key; };
            var rd = new ReadData();
            var wd = new WriteData();
            new ErrorCodeData { __tip = "err_1", id = 1 }.Write(wd);
            rd.SetBuffer(wd.GetData());
            var rec = new ErrorCodeData();
            rec.Read(rd);
            // Read stores only the key in __tip; nothing is looked up until tip is first read.
            Assert.Equal(0, calls);
            Assert.Equal("text of err_1", rec.tip);
            Assert.Equal("text of err_1", rec.tip);
            // The second read of tip uses the cached text, so the lookup ran once.
            Assert.Equal(1, calls);
            // Setting tip replaces the cached text without calling the lookup.
            rec.tip = "set";
            Assert.Equal("set", rec.tip);

            // A plain field such as Function_openData.info is never passed to LSTransfer.
            var fo = new Function_openData { info = "raw" };
            Assert.Equal("raw", fo.info);
            Assert.Equal(1, calls);

            LSTransfer.lsGet = null;
            // With lsGet null, resolving a key throws NullReferenceException; the finally puts the
            // saved delegate back.
            Assert.Throws<NullReferenceException>(() => new ErrorCodeData { __tip = "k" }.tip);
        }
        finally { LSTransfer.lsGet = saved; }
    }
}
