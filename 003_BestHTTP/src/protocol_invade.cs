/*
 * Defines request and reply messages for modules 2007, 2019, 2010 and 3036; each class derives
 * from Net.Package.ProtocolBase and holds its payload as properties. Write emits a short module
 * number, then a short command number, then the fields in a fixed order. Read discards those two
 * header shorts without checking them and reads the fields back in the same order, so a class's
 * Read and Write must always change together. CG classes carry their command number as a name
 * suffix, while GC classes expose CmdKey, which is the module times 10000 plus the command. Array
 * fields travel as a short count followed by each element's own Write.
 */
using System;
using System.Collections.Generic;

//****************************************************************************/
//                                                                          C2007_CG_CARD_SWORD_6053
//****************************************************************************/
[CustomLua.CustomLuaClass]
[System.Reflection.Obfuscation(Exclude = true)]
public class C2007_CG_CARD_SWORD_6053 : Net.Package.ProtocolBase
{
    /// <summary>
    /// Nothing is initialised here, so cardModelId stays 0 until the caller sets it, and Write will
    /// send 0 if it is never assigned.
    /// </summary>
    public C2007_CG_CARD_SWORD_6053()
	{
	}
	public int cardModelId { get; set; }//卡牌模型ID

    /// <summary>
    /// Reads the two header shorts that Write emits first and throws them away, then takes the int
    /// id. It never compares them with 2007 and 6053, so it relies on being handed a packet that
    /// really carries this message.
    /// </summary>
    [CustomLua.DoNotToLua]
    public override void Read(Net.Package.ReadNetPacket rnp)
	{
		rnp.ReadShort();
		rnp.ReadShort();
		cardModelId = rnp.ReadInt();
	}
    [CustomLua.DoNotToLua]
    public override void Write(Net.Package.WriteNetPacket wnp)
	{
		// Module comes before command. Read skips exactly two shorts, so any extra header value
		// added here needs a matching skip in Read, or every field would shift.
		wnp.Write((short)2007);
		wnp.Write((short)6053);
		wnp.Write((int)cardModelId);
	}
}

//****************************************************************************/
//                                                                          C2007_GC_CARD_SWORD
//****************************************************************************/
[CustomLua.CustomLuaClass]
[System.Reflection.Obfuscation(Exclude = true)]
public class C2007_GC_CARD_SWORD : Net.Package.ProtocolBase
{
	/// <summary>
	/// Module 2007 times 10000 plus command 6054, that is 20070000 + 6054 = 20076054, the same pair
	/// that Write puts in the header.
	/// </summary>
	public const int CmdKey = 20076054;
    public C2007_GC_CARD_SWORD()
	{
	}

	public Int16 status { get; set; }//返回状态码
	public Int32 cardModelId { get; set; }//卡牌模型ID
	public Int32 sword { get; set; }//当前卡牌模型消耗的魂魄数

    /// <summary>
    /// Order is status (short), cardModelId (int), sword (int), matching Write. Swapping any two
    /// reads would misassign every value after them.
    /// </summary>
    [CustomLua.DoNotToLua]
    public override void Read(Net.Package.ReadNetPacket rnp)
	{
		rnp.ReadShort();
		rnp.ReadShort();
		status = rnp.ReadShort();
		cardModelId = rnp.ReadInt();
		sword = rnp.ReadInt();
	}
    [CustomLua.DoNotToLua]
    public override void Write(Net.Package.WriteNetPacket wnp)
	{
		wnp.Write((short)2007);
		wnp.Write((short)6054);
		// Status is written first after the header. This is what Read expects at that position.
		wnp.Write((short)status);
		wnp.Write((int)cardModelId);
		wnp.Write((int)sword);
	}
}

//****************************************************************************/
//                                                                          C2007_CG_GET_STRATEGOS_ADD_6055
//****************************************************************************/
[CustomLua.CustomLuaClass]
[System.Reflection.Obfuscation(Exclude = true)]
public class C2007_CG_GET_STRATEGOS_ADD_6055 : Net.Package.ProtocolBase
{
    public C2007_CG_GET_STRATEGOS_ADD_6055()
	{
	}

    [CustomLua.DoNotToLua]
    public override void Read(Net.Package.ReadNetPacket rnp)
	{
		rnp.ReadShort();
		rnp.ReadShort();
	}
    [CustomLua.DoNotToLua]
    public override void Write(Net.Package.WriteNetPacket wnp)
	{
		wnp.Write((short)2007);
		wnp.Write((short)6055);
	}
}

//****************************************************************************/
//                                                                          C2007_GC_GET_STRATEGOS_ADD
//****************************************************************************/
[CustomLua.CustomLuaClass]
[System.Reflection.Obfuscation(Exclude = true)]
public class C2007_GC_GET_STRATEGOS_ADD : Net.Package.ProtocolBase
{
	/// <summary>
	/// 2007 × 10000 + 6056 = 20076056, matching the command short in Write.
	/// </summary>
	public const int CmdKey = 20076056;
    public C2007_GC_GET_STRATEGOS_ADD()
	{
	}

	public Int16 status { get; set; }//返回状态码
	/// <summary>
	/// On the write side null is accepted and sent as an empty list. After Read the property always
	/// holds an array, empty when the count was 0.
	/// </summary>
	public listStrategosAdd[] strategosAddList { get; set; }//计谋加成详情



    [CustomLua.DoNotToLua]
    public override void Read(Net.Package.ReadNetPacket rnp)
	{
		rnp.ReadShort();
		rnp.ReadShort();
		status = rnp.ReadShort();
		// The count is a short that precedes the elements. A value of 0, or a negative value,
		// fails the loop test at once and yields an empty array.
		var strategosAddListCount = rnp.ReadShort();
		// Elements are collected in a temporary list and copied once by ToArray, so each Read
		// replaces the property with a fresh array.
		var strategosAddListtmpList =new List<listStrategosAdd>();
		for (int strategosAddListlp = 0; strategosAddListlp < strategosAddListCount; strategosAddListlp++) {
			listStrategosAdd strategosAddListtemp = new listStrategosAdd();
			// Each element reads its own fields straight from rnp. It must consume exactly what
			// its Write produced, or every later element and field starts at the wrong position.
			strategosAddListtemp.Read(rnp);
			strategosAddListtmpList.Add(strategosAddListtemp);
		}
		strategosAddList = strategosAddListtmpList.ToArray ();
	}
    [CustomLua.DoNotToLua]
    public override void Write(Net.Package.WriteNetPacket wnp)
	{
		wnp.Write((short)2007);
		wnp.Write((short)6056);
		wnp.Write((short)status);
		// A null array becomes a count of 0, so nothing else is written for this list. Otherwise
		// the array length is written as a short ahead of the elements.
		var strategosAddListCount =(short) (strategosAddList == null ? 0 : strategosAddList.Length);
		wnp.Write((short)strategosAddListCount);
		for (int strategosAddListlp = 0; strategosAddListlp < strategosAddListCount; strategosAddListlp++) {
			// The loop is bounded by the computed count rather than the array, so a null array is
			// never indexed.
			strategosAddList[strategosAddListlp].Write(wnp);
		}
	}
}

//****************************************************************************/
//                                                                          C2007_CG_CARD_FAST_ADVANCE_6057
//****************************************************************************/
[CustomLua.CustomLuaClass]
[System.Reflection.Obfuscation(Exclude = true)]
public class C2007_CG_CARD_FAST_ADVANCE_6057 : Net.Package.ProtocolBase
{
    /// <summary>
    /// Empty constructor; the caller fills in cardModelId before calling Write.
    /// </summary>
    public C2007_CG_CARD_FAST_ADVANCE_6057()
	{
	}
	public int cardModelId { get; set; }//卡牌模型ID

    [CustomLua.DoNotToLua]
    public override void Read(Net.Package.ReadNetPacket rnp)
	{
		rnp.ReadShort();
		rnp.ReadShort();
		// After skipping the header, this class's only payload is the int id, the same layout as
		// the 6053 and 6059 requests.
		cardModelId = rnp.ReadInt();
	}
    [CustomLua.DoNotToLua]
    public override void Write(Net.Package.WriteNetPacket wnp)
	{
		// Header pair 2007/6057 followed by the int id. Read mirrors this by skipping two shorts
		// before ReadInt.
		wnp.Write((short)2007);
		wnp.Write((short)6057);
		wnp.Write((int)cardModelId);
	}
}

//****************************************************************************/
//                                                                          C2007_CG_CARD_FAST_EQUIP_6059
//****************************************************************************/
[CustomLua.CustomLuaClass]
[System.Reflection.Obfuscation(Exclude = true)]
public class C2007_CG_CARD_FAST_EQUIP_6059 : Net.Package.ProtocolBase
{
    /// <summary>
    /// Same shape as the other card requests: only cardModelId, which stays 0 unless set.
    /// </summary>
    public C2007_CG_CARD_FAST_EQUIP_6059()
    {
    }
    public int cardModelId { get; set; }//卡牌模型ID

    [CustomLua.DoNotToLua]
    public override void Read(Net.Package.ReadNetPacket rnp)
    {
        rnp.ReadShort();
        rnp.ReadShort();
        // The int id is the only field after the two skipped header shorts.
        cardModelId = rnp.ReadInt();
    }
    [CustomLua.DoNotToLua]
    public override void Write(Net.Package.WriteNetPacket wnp)
    {
        // Command 6059 is one below this request's reply's 6060, which appears in the next class's
        // CmdKey.
        wnp.Write((short)2007);
        wnp.Write((short)6059);
        wnp.Write((int)cardModelId);
    }
}

//****************************************************************************/
//                                                                          C2007_GC_CARD_FAST_EQUIP
//****************************************************************************/
[CustomLua.CustomLuaClass]
[System.Reflection.Obfuscation(Exclude = true)]
public class C2007_GC_CARD_FAST_EQUIP : Net.Package.ProtocolBase
{
	/// <summary>
	/// 2007 × 10000 + 6060 = 20076060.
	/// </summary>
	public const int CmdKey = 20076060;
    public C2007_GC_CARD_FAST_EQUIP()
	{
	}

	public Int16 status { get; set; }//返回状态码
	public Int32 cardModelId { get; set; }
	/// <summary>
	/// Two arrays follow the header and id. Their order on the wire is equipList, then attrList.
	/// </summary>
	public listEquip[] equipList { get; set; }//已强化装备Id
	public listAttr[] attrList { get; set; }//属性详情



    /// <summary>
    /// Reads status and cardModelId, then two length-prefixed lists back to back. The second count
    /// sits right after the last equip element, so the first list must be read in full before it.
    /// </summary>
    [CustomLua.DoNotToLua]
    public override void Read(Net.Package.ReadNetPacket rnp)
	{
		rnp.ReadShort();
		rnp.ReadShort();
		status = rnp.ReadShort();
		cardModelId = rnp.ReadInt();
		// With a count of 2, two listEquip reads run before the attr count is read. A count of 0
		// moves straight on to the attr count.
		var equipListCount = rnp.ReadShort();
		var equipListtmpList =new List<listEquip>();
		for (int equipListlp = 0; equipListlp < equipListCount; equipListlp++) {
			listEquip equipListtemp = new listEquip();
			equipListtemp.Read(rnp);
			equipListtmpList.Add(equipListtemp);
		}
		equipList = equipListtmpList.ToArray ();
		// This count is only at the right position when every listEquip.Read above consumed
		// exactly its own bytes.
		var attrListCount = rnp.ReadShort();
		var attrListtmpList =new List<listAttr>();
		for (int attrListlp = 0; attrListlp < attrListCount; attrListlp++) {
			listAttr attrListtemp = new listAttr();
			attrListtemp.Read(rnp);
			attrListtmpList.Add(attrListtemp);
		}
		attrList = attrListtmpList.ToArray ();
	}
    [CustomLua.DoNotToLua]
    public override void Write(Net.Package.WriteNetPacket wnp)
	{
		wnp.Write((short)2007);
		wnp.Write((short)6060);
		wnp.Write((short)status);
		wnp.Write((int)cardModelId);
		// A null equipList writes count 0 and no elements, and the attr list still follows
		// normally.
		var equipListCount =(short) (equipList == null ? 0 : equipList.Length);
		wnp.Write((short)equipListCount);
		for (int equipListlp = 0; equipListlp < equipListCount; equipListlp++) {
			equipList[equipListlp].Write(wnp);
		}
		// Null attrList is likewise written as count 0, so a reply with both arrays null is
		// header, status, id and two zero counts.
		var attrListCount =(short) (attrList == null ? 0 : attrList.Length);
		wnp.Write((short)attrListCount);
		for (int attrListlp = 0; attrListlp < attrListCount; attrListlp++) {
			attrList[attrListlp].Write(wnp);
		}
	}
}

//****************************************************************************/
//                                                                          C2019_CG_CHAOS_SYSTEM_INFO_1001
//****************************************************************************/
[CustomLua.CustomLuaClass]
[System.Reflection.Obfuscation(Exclude = true)]
public class C2019_CG_CHAOS_SYSTEM_INFO_1001 : Net.Package.ProtocolBase
{
    /// <summary>
    /// A request with no payload: only the module and command are sent.
    /// </summary>
    public C2019_CG_CHAOS_SYSTEM_INFO_1001()
	{
	}

    [CustomLua.DoNotToLua]
    public override void Read(Net.Package.ReadNetPacket rnp)
	{
		// With no fields, Read consumes only the two header shorts.
		rnp.ReadShort();
		rnp.ReadShort();
	}
    [CustomLua.DoNotToLua]
    public override void Write(Net.Package.WriteNetPacket wnp)
	{
		// Header pair 2019/1001 is the entire message.
		wnp.Write((short)2019);
		wnp.Write((short)1001);
	}
}

//****************************************************************************/
//                                                                          C2019_GC_CHAOS_SYSTEM_INFO
//****************************************************************************/
[CustomLua.CustomLuaClass]
[System.Reflection.Obfuscation(Exclude = true)]
public class C2019_GC_CHAOS_SYSTEM_INFO : Net.Package.ProtocolBase
{
	/// <summary>
	/// 2019 × 10000 + 1002 = 20191002.
	/// </summary>
	public const int CmdKey = 20191002;
    public C2019_GC_CHAOS_SYSTEM_INFO()
	{
	}

	public Int16 status { get; set; }//返回状态码
	public listChestSection[] chestSectionList { get; set; }//已领取章节宝箱
	public listChaos[] chaosList { get; set; }//混沌副本情况



    /// <summary>
    /// Status is followed by two length-prefixed lists in the order chestSectionList, then
    /// chaosList. Each count is read only after the previous list's elements.
    /// </summary>
    [CustomLua.DoNotToLua]
    public override void Read(Net.Package.ReadNetPacket rnp)
	{
		rnp.ReadShort();
		rnp.ReadShort();
		status = rnp.ReadShort();
		// A count of 3 reads three listChestSection elements before the chaos count is reached.
		var chestSectionListCount = rnp.ReadShort();
		var chestSectionListtmpList =new List<listChestSection>();
		for (int chestSectionListlp = 0; chestSectionListlp < chestSectionListCount; chestSectionListlp++) {
			listChestSection chestSectionListtemp = new listChestSection();
			chestSectionListtemp.Read(rnp);
			chestSectionListtmpList.Add(chestSectionListtemp);
		}
		chestSectionList = chestSectionListtmpList.ToArray ();
		// The second count depends on the first list being consumed exactly. One byte too many or
		// too few there would make this count wrong.
		var chaosListCount = rnp.ReadShort();
		var chaosListtmpList =new List<listChaos>();
		for (int chaosListlp = 0; chaosListlp < chaosListCount; chaosListlp++) {
			listChaos chaosListtemp = new listChaos();
			chaosListtemp.Read(rnp);
			chaosListtmpList.Add(chaosListtemp);
		}
		chaosList = chaosListtmpList.ToArray ();
	}
    [CustomLua.DoNotToLua]
    public override void Write(Net.Package.WriteNetPacket wnp)
	{
		wnp.Write((short)2019);
		wnp.Write((short)1002);
		wnp.Write((short)status);
		// Null becomes count 0, and the chaos list is written right after.
		var chestSectionListCount =(short) (chestSectionList == null ? 0 : chestSectionList.Length);
		wnp.Write((short)chestSectionListCount);
		for (int chestSectionListlp = 0; chestSectionListlp < chestSectionListCount; chestSectionListlp++) {
			chestSectionList[chestSectionListlp].Write(wnp);
		}
		// The chaos count follows the last chest element, mirroring the order in Read.
		var chaosListCount =(short) (chaosList == null ? 0 : chaosList.Length);
		wnp.Write((short)chaosListCount);
		for (int chaosListlp = 0; chaosListlp < chaosListCount; chaosListlp++) {
			chaosList[chaosListlp].Write(wnp);
		}
	}
}

//****************************************************************************/
//                                                                          C2019_CG_REQUEST_FIGHT_1003
//****************************************************************************/
[CustomLua.CustomLuaClass]
[System.Reflection.Obfuscation(Exclude = true)]
public class C2019_CG_REQUEST_FIGHT_1003 : Net.Package.ProtocolBase
{
    public C2019_CG_REQUEST_FIGHT_1003()
	{
	}
	/// <summary>
	/// chaos_id travels as an int, the same width as chaos_id in the 1004 reply.
	/// </summary>
	public int chaos_id { get; set; }//ID

    [CustomLua.DoNotToLua]
    public override void Read(Net.Package.ReadNetPacket rnp)
	{
		rnp.ReadShort();
		rnp.ReadShort();
		// The int id is read right after the skipped header.
		chaos_id = rnp.ReadInt();
	}
    [CustomLua.DoNotToLua]
    public override void Write(Net.Package.WriteNetPacket wnp)
	{
		wnp.Write((short)2019);
		wnp.Write((short)1003);
		wnp.Write((int)chaos_id);
	}
}

//****************************************************************************/
//                                                                          C2019_GC_REQUEST_FIGHT
//****************************************************************************/
[CustomLua.CustomLuaClass]
[System.Reflection.Obfuscation(Exclude = true)]
public class C2019_GC_REQUEST_FIGHT : Net.Package.ProtocolBase
{
	/// <summary>
	/// 2019 × 10000 + 1004 = 20191004.
	/// </summary>
	public const int CmdKey = 20191004;
    public C2019_GC_REQUEST_FIGHT()
	{
	}

	public Int16 status { get; set; }//返回状态码
	public Int32 chaos_id { get; set; }//ID



    /// <summary>
    /// Reads status as a short, then the int id, matching Write.
    /// </summary>
    [CustomLua.DoNotToLua]
    public override void Read(Net.Package.ReadNetPacket rnp)
	{
		rnp.ReadShort();
		rnp.ReadShort();
		status = rnp.ReadShort();
		chaos_id = rnp.ReadInt();
	}
    [CustomLua.DoNotToLua]
    public override void Write(Net.Package.WriteNetPacket wnp)
	{
		wnp.Write((short)2019);
		wnp.Write((short)1004);
		wnp.Write((short)status);
		wnp.Write((int)chaos_id);
	}
}

//****************************************************************************/
//                                                                          C2019_GC_FINISH_SECTION
//****************************************************************************/
[CustomLua.CustomLuaClass]
[System.Reflection.Obfuscation(Exclude = true)]
public class C2019_GC_FINISH_SECTION : Net.Package.ProtocolBase
{
	/// <summary>
	/// 2019 × 10000 + 1005 = 20191005.
	/// </summary>
	public const int CmdKey = 20191005;
    public C2019_GC_FINISH_SECTION()
	{
	}

	public Int16 status { get; set; }//返回状态码
	public Int32 section_id { get; set; }//ID



    /// <summary>
    /// Payload is a short status followed by an int section_id.
    /// </summary>
    [CustomLua.DoNotToLua]
    public override void Read(Net.Package.ReadNetPacket rnp)
	{
		rnp.ReadShort();
		rnp.ReadShort();
		status = rnp.ReadShort();
		section_id = rnp.ReadInt();
	}
    [CustomLua.DoNotToLua]
    public override void Write(Net.Package.WriteNetPacket wnp)
	{
		wnp.Write((short)2019);
		wnp.Write((short)1005);
		wnp.Write((short)status);
		wnp.Write((int)section_id);
	}
}

//****************************************************************************/
//                                                                          C2019_GC_FINISH_DUN
//****************************************************************************/
[CustomLua.CustomLuaClass]
[System.Reflection.Obfuscation(Exclude = true)]
public class C2019_GC_FINISH_DUN : Net.Package.ProtocolBase
{
	/// <summary>
	/// 2019 × 10000 + 1006 = 20191006.
	/// </summary>
	public const int CmdKey = 20191006;
    public C2019_GC_FINISH_DUN()
	{
	}

	public Int16 status { get; set; }//返回状态码
	public Byte result { get; set; }//0输，1赢
	public Int32 chaos_id { get; set; }//混沌副本ID
	public Int16 times { get; set; }//购买的次数
	public Byte star { get; set; }//此次胜利获得的星数



    /// <summary>
    /// Widths alternate: short status, byte result, int chaos_id, short times, byte star. Reading
    /// any of them at the wrong width would desynchronise all later fields.
    /// </summary>
    [CustomLua.DoNotToLua]
    public override void Read(Net.Package.ReadNetPacket rnp)
	{
		rnp.ReadShort();
		rnp.ReadShort();
		status = rnp.ReadShort();
		// Result is a single byte. Any byte value is accepted here without being checked against
		// the values listed on its property.
		result = rnp.ReadByte();
		chaos_id = rnp.ReadInt();
		times = rnp.ReadShort();
		star = rnp.ReadByte();
	}
    [CustomLua.DoNotToLua]
    public override void Write(Net.Package.WriteNetPacket wnp)
	{
		wnp.Write((short)2019);
		wnp.Write((short)1006);
		wnp.Write((short)status);
		// The (byte) and (short) casts pick the matching Write overloads, so the bytes written
		// line up with the Read order above.
		wnp.Write((byte)result);
		wnp.Write((int)chaos_id);
		wnp.Write((short)times);
		wnp.Write((byte)star);
	}
}

//****************************************************************************/
//                                                                          C2019_GC_RESULT
//****************************************************************************/
[CustomLua.CustomLuaClass]
[System.Reflection.Obfuscation(Exclude = true)]
public class C2019_GC_RESULT : Net.Package.ProtocolBase
{
	/// <summary>
	/// 2019 × 10000 + 1007 = 20191007.
	/// </summary>
	public const int CmdKey = 20191007;
    public C2019_GC_RESULT()
	{
	}

	public Int16 status { get; set; }//返回状态码
	public Byte result { get; set; }//0输，1赢



    /// <summary>
    /// Smallest reply with data: a short status, then one byte result.
    /// </summary>
    [CustomLua.DoNotToLua]
    public override void Read(Net.Package.ReadNetPacket rnp)
	{
		rnp.ReadShort();
		rnp.ReadShort();
		status = rnp.ReadShort();
		result = rnp.ReadByte();
	}
    [CustomLua.DoNotToLua]
    public override void Write(Net.Package.WriteNetPacket wnp)
	{
		wnp.Write((short)2019);
		wnp.Write((short)1007);
		wnp.Write((short)status);
		wnp.Write((byte)result);
	}
}

//****************************************************************************/
//                                                                          C2019_CG_SWEEP_1008
//****************************************************************************/
[CustomLua.CustomLuaClass]
[System.Reflection.Obfuscation(Exclude = true)]
public class C2019_CG_SWEEP_1008 : Net.Package.ProtocolBase
{
    /// <summary>
    /// The caller sets chaos_id and times before Write; both stay 0 if left unset.
    /// </summary>
    public C2019_CG_SWEEP_1008()
	{
	}
	public int chaos_id { get; set; }//混沌副本ID
	/// <summary>
	/// Sent as a short, so only values from -32768 to 32767 can be carried.
	/// </summary>
	public Int16 times { get; set; }//扫荡次数

    [CustomLua.DoNotToLua]
    public override void Read(Net.Package.ReadNetPacket rnp)
	{
		rnp.ReadShort();
		rnp.ReadShort();
		chaos_id = rnp.ReadInt();
		// Times is read as a short after the int chaos_id, the same order Write uses.
		times = rnp.ReadShort();
	}
    [CustomLua.DoNotToLua]
    public override void Write(Net.Package.WriteNetPacket wnp)
	{
		wnp.Write((short)2019);
		wnp.Write((short)1008);
		wnp.Write((int)chaos_id);
		// The explicit (short) cast selects the short overload, keeping this field two bytes wide
		// as Read expects.
		wnp.Write((short)times);
	}
}

//****************************************************************************/
//                                                                          C2019_GC_SWEEP
//****************************************************************************/
[CustomLua.CustomLuaClass]
[System.Reflection.Obfuscation(Exclude = true)]
public class C2019_GC_SWEEP : Net.Package.ProtocolBase
{
	/// <summary>
	/// 2019 × 10000 + 1009 = 20191009.
	/// </summary>
	public const int CmdKey = 20191009;
    public C2019_GC_SWEEP()
	{
	}

	public Int16 status { get; set; }//返回状态码
	public Int32 chaos_id { get; set; }//混沌副本ID
	public Int16 times { get; set; }//扫荡次数



    /// <summary>
    /// Same layout as the 1008 request with a short status first: status, chaos_id, times.
    /// </summary>
    [CustomLua.DoNotToLua]
    public override void Read(Net.Package.ReadNetPacket rnp)
	{
		rnp.ReadShort();
		rnp.ReadShort();
		status = rnp.ReadShort();
		chaos_id = rnp.ReadInt();
		times = rnp.ReadShort();
	}
    [CustomLua.DoNotToLua]
    public override void Write(Net.Package.WriteNetPacket wnp)
	{
		wnp.Write((short)2019);
		wnp.Write((short)1009);
		wnp.Write((short)status);
		wnp.Write((int)chaos_id);
		wnp.Write((short)times);
	}
}

//****************************************************************************/
//                                                                          C2019_GC_UPDATE_SWEEP
//****************************************************************************/
[CustomLua.CustomLuaClass]
[System.Reflection.Obfuscation(Exclude = true)]
public class C2019_GC_UPDATE_SWEEP : Net.Package.ProtocolBase
{
	/// <summary>
	/// Command 1013 gives 2019 × 10000 + 1013 = 20191013.
	/// </summary>
	public const int CmdKey = 20191013;
    public C2019_GC_UPDATE_SWEEP()
	{
	}

	public Int16 status { get; set; }//返回状态码
	public listSweep[] sweepList { get; set; }//扫荡列表



    /// <summary>
    /// Status, then one length-prefixed list of listSweep elements.
    /// </summary>
    [CustomLua.DoNotToLua]
    public override void Read(Net.Package.ReadNetPacket rnp)
	{
		rnp.ReadShort();
		rnp.ReadShort();
		status = rnp.ReadShort();
		// A negative or zero count produces an empty sweepList, never null.
		var sweepListCount = rnp.ReadShort();
		var sweepListtmpList =new List<listSweep>();
		for (int sweepListlp = 0; sweepListlp < sweepListCount; sweepListlp++) {
			listSweep sweepListtemp = new listSweep();
			sweepListtemp.Read(rnp);
			sweepListtmpList.Add(sweepListtemp);
		}
		sweepList = sweepListtmpList.ToArray ();
	}
    [CustomLua.DoNotToLua]
    public override void Write(Net.Package.WriteNetPacket wnp)
	{
		wnp.Write((short)2019);
		wnp.Write((short)1013);
		wnp.Write((short)status);
		// Null sweepList is sent as count 0.
		var sweepListCount =(short) (sweepList == null ? 0 : sweepList.Length);
		wnp.Write((short)sweepListCount);
		for (int sweepListlp = 0; sweepListlp < sweepListCount; sweepListlp++) {
			sweepList[sweepListlp].Write(wnp);
		}
	}
}

//****************************************************************************/
//                                                                          C2019_CG_CHAOS_CHEST_1016
//****************************************************************************/
[CustomLua.CustomLuaClass]
[System.Reflection.Obfuscation(Exclude = true)]
public class C2019_CG_CHAOS_CHEST_1016 : Net.Package.ProtocolBase
{
    public C2019_CG_CHAOS_CHEST_1016()
	{
	}
	/// <summary>
	/// Int section id, the only payload of the 1016 request.
	/// </summary>
	public int section_id { get; set; }//章节ID

    [CustomLua.DoNotToLua]
    public override void Read(Net.Package.ReadNetPacket rnp)
	{
		rnp.ReadShort();
		rnp.ReadShort();
		// The int is read right after the skipped header.
		section_id = rnp.ReadInt();
	}
    [CustomLua.DoNotToLua]
    public override void Write(Net.Package.WriteNetPacket wnp)
	{
		wnp.Write((short)2019);
		wnp.Write((short)1016);
		wnp.Write((int)section_id);
	}
}

//****************************************************************************/
//                                                                          C2019_GC_CHAOS_CHEST
//****************************************************************************/
[CustomLua.CustomLuaClass]
[System.Reflection.Obfuscation(Exclude = true)]
public class C2019_GC_CHAOS_CHEST : Net.Package.ProtocolBase
{
	/// <summary>
	/// 2019 × 10000 + 1017 = 20191017.
	/// </summary>
	public const int CmdKey = 20191017;
    public C2019_GC_CHAOS_CHEST()
	{
	}

	public Int16 status { get; set; }//返回状态码
	public Int32 section_id { get; set; }//章节ID



    /// <summary>
    /// Status, then the int section_id, matching Write.
    /// </summary>
    [CustomLua.DoNotToLua]
    public override void Read(Net.Package.ReadNetPacket rnp)
	{
		rnp.ReadShort();
		rnp.ReadShort();
		status = rnp.ReadShort();
		section_id = rnp.ReadInt();
	}
    [CustomLua.DoNotToLua]
    public override void Write(Net.Package.WriteNetPacket wnp)
	{
		wnp.Write((short)2019);
		wnp.Write((short)1017);
		wnp.Write((short)status);
		wnp.Write((int)section_id);
	}
}

//****************************************************************************/
//                                                                          C2010_CG_CHAT_SEND_6305
//****************************************************************************/
[CustomLua.CustomLuaClass]
[System.Reflection.Obfuscation(Exclude = true)]
public class C2010_CG_CHAT_SEND_6305 : Net.Package.ProtocolBase
{
    /// <summary>
    /// A chat request carrying a byte type and a string body.
    /// </summary>
    public C2010_CG_CHAT_SEND_6305()
	{
	}

	public byte msgType { get; set; }
	public string msgContent { get; set; }

    [CustomLua.DoNotToLua]
    public override void Read(Net.Package.ReadNetPacket rnp)
	{
		rnp.ReadShort();
		rnp.ReadShort();
		msgType = rnp.ReadByte();
		// The string is read with the packet's own ReadString. Its framing is defined by
		// ReadNetPacket and WriteNetPacket, so it must stay paired with Write(string) below.
		msgContent = rnp.ReadString();
	}
    [CustomLua.DoNotToLua]
    public override void Write(Net.Package.WriteNetPacket wnp)
	{
		wnp.Write((short)2010);
		wnp.Write((short)6305);
		wnp.Write((byte)msgType);
		// The cast selects the string overload of Write. Whatever msgContent holds, including
		// null, is handed to that overload unchanged.
		wnp.Write((string)msgContent);
	}
}

//****************************************************************************/
//                                                                          C2010_GC_CHAT_SEND
//****************************************************************************/
[CustomLua.CustomLuaClass]
[System.Reflection.Obfuscation(Exclude = true)]
public class C2010_GC_CHAT_SEND : Net.Package.ProtocolBase
{
	/// <summary>
	/// 2010 × 10000 + 6306 = 20106306.
	/// </summary>
	public const int CmdKey = 20106306;
    public C2010_GC_CHAT_SEND()
	{
	}

	public Int16 status { get; set; }//返回状态码



    /// <summary>
    /// Body is only the short status.
    /// </summary>
    [CustomLua.DoNotToLua]
    public override void Read(Net.Package.ReadNetPacket rnp)
	{
		rnp.ReadShort();
		rnp.ReadShort();
		status = rnp.ReadShort();
	}
    [CustomLua.DoNotToLua]
    public override void Write(Net.Package.WriteNetPacket wnp)
	{
		wnp.Write((short)2010);
		wnp.Write((short)6306);
		wnp.Write((short)status);
	}
}

//****************************************************************************/
//                                                                          C2010_GC_CHAT_PUSH
//****************************************************************************/
[CustomLua.CustomLuaClass]
[System.Reflection.Obfuscation(Exclude = true)]
public class C2010_GC_CHAT_PUSH : Net.Package.ProtocolBase
{
	/// <summary>
	/// 2010 × 10000 + 6307 = 20106307.
	/// </summary>
	public const int CmdKey = 20106307;
    public C2010_GC_CHAT_PUSH()
	{
	}

	public Int16 status { get; set; }//返回状态码
	public Int32 icon { get; set; }//相貌模型ID
	public byte country { get; set; }//原来的国家
	/// <summary>
	/// Target and sender each travel as a long id followed by a string name.
	/// </summary>
	public Int64 toId { get; set; }
	public string toName { get; set; }
	public Int64 sendId { get; set; }
	public string sendName { get; set; }
	public string msgContent { get; set; }
	public byte msgType { get; set; }



    /// <summary>
    /// Order is status, icon, country, toId, toName, sendId, sendName, msgContent, msgType. The
    /// type byte comes last here, while in the 6305 request it comes first.
    /// </summary>
    [CustomLua.DoNotToLua]
    public override void Read(Net.Package.ReadNetPacket rnp)
	{
		rnp.ReadShort();
		rnp.ReadShort();
		status = rnp.ReadShort();
		icon = rnp.ReadInt();
		country = rnp.ReadByte();
		// A long is read here; reading it as an int would misplace toName and every field after
		// it.
		toId = rnp.ReadLong();
		toName = rnp.ReadString();
		sendId = rnp.ReadLong();
		sendName = rnp.ReadString();
		msgContent = rnp.ReadString();
		// The trailing byte is read only after three strings, so each ReadString must consume
		// exactly what its Write(string) produced.
		msgType = rnp.ReadByte();
	}
    [CustomLua.DoNotToLua]
    public override void Write(Net.Package.WriteNetPacket wnp)
	{
		wnp.Write((short)2010);
		wnp.Write((short)6307);
		// Write follows the same nine-field order as Read, field for field.
		wnp.Write((short)status);
		wnp.Write((int)icon);
		wnp.Write((byte)country);
		wnp.Write((long)toId);
		wnp.Write((string)toName);
		wnp.Write((long)sendId);
		wnp.Write((string)sendName);
		wnp.Write((string)msgContent);
		wnp.Write((byte)msgType);
	}
}

//****************************************************************************/
//                                                                          C2010_CG_CHAT_CRYPTOLALIA_6308
//****************************************************************************/
[CustomLua.CustomLuaClass]
[System.Reflection.Obfuscation(Exclude = true)]
public class C2010_CG_CHAT_CRYPTOLALIA_6308 : Net.Package.ProtocolBase
{
    public C2010_CG_CHAT_CRYPTOLALIA_6308()
	{
	}

	/// <summary>
	/// Long target id, read and written before the message text.
	/// </summary>
	public Int64 playerId { get; set; }//目标ID
	public string msgContent { get; set; }

    [CustomLua.DoNotToLua]
    public override void Read(Net.Package.ReadNetPacket rnp)
	{
		rnp.ReadShort();
		rnp.ReadShort();
		// The long playerId precedes the string; this request has no type byte, unlike 6305.
		playerId = rnp.ReadLong();
		msgContent = rnp.ReadString();
	}
    [CustomLua.DoNotToLua]
    public override void Write(Net.Package.WriteNetPacket wnp)
	{
		wnp.Write((short)2010);
		wnp.Write((short)6308);
		wnp.Write((long)playerId);
		wnp.Write((string)msgContent);
	}
}

//****************************************************************************/
//                                                                          C2010_GC_CHAT_CRYPTOLALIA
//****************************************************************************/
[CustomLua.CustomLuaClass]
[System.Reflection.Obfuscation(Exclude = true)]
public class C2010_GC_CHAT_CRYPTOLALIA : Net.Package.ProtocolBase
{
	/// <summary>
	/// 2010 × 10000 + 6309 = 20106309.
	/// </summary>
	public const int CmdKey = 20106309;
    public C2010_GC_CHAT_CRYPTOLALIA()
	{
	}

	public Int16 status { get; set; }//返回状态码



    /// <summary>
    /// Status only, the same shape as the 6306 reply.
    /// </summary>
    [CustomLua.DoNotToLua]
    public override void Read(Net.Package.ReadNetPacket rnp)
	{
		rnp.ReadShort();
		rnp.ReadShort();
		status = rnp.ReadShort();
	}
    [CustomLua.DoNotToLua]
    public override void Write(Net.Package.WriteNetPacket wnp)
	{
		wnp.Write((short)2010);
		wnp.Write((short)6309);
		wnp.Write((short)status);
	}
}

//****************************************************************************/
//                                                                          C2010_GC_CHAT_SYSTEM_PUSH
//****************************************************************************/
[CustomLua.CustomLuaClass]
[System.Reflection.Obfuscation(Exclude = true)]
public class C2010_GC_CHAT_SYSTEM_PUSH : Net.Package.ProtocolBase
{
	/// <summary>
	/// 2010 × 10000 + 6310 = 20106310.
	/// </summary>
	public const int CmdKey = 20106310;
    public C2010_GC_CHAT_SYSTEM_PUSH()
	{
	}

	public Int16 status { get; set; }//返回状态码
	public Int32 templateModelId { get; set; }
	public listValue[] valueList { get; set; }//模板所用的数据



    [CustomLua.DoNotToLua]
    public override void Read(Net.Package.ReadNetPacket rnp)
	{
		rnp.ReadShort();
		rnp.ReadShort();
		status = rnp.ReadShort();
		// The int template id comes before the value count, so the count is read only after it.
		templateModelId = rnp.ReadInt();
		// A count of 0 leaves valueList as an empty array.
		var valueListCount = rnp.ReadShort();
		var valueListtmpList =new List<listValue>();
		for (int valueListlp = 0; valueListlp < valueListCount; valueListlp++) {
			listValue valueListtemp = new listValue();
			valueListtemp.Read(rnp);
			valueListtmpList.Add(valueListtemp);
		}
		valueList = valueListtmpList.ToArray ();
	}
    [CustomLua.DoNotToLua]
    public override void Write(Net.Package.WriteNetPacket wnp)
	{
		wnp.Write((short)2010);
		wnp.Write((short)6310);
		wnp.Write((short)status);
		wnp.Write((int)templateModelId);
		// A null valueList is written as count 0 after the template id.
		var valueListCount =(short) (valueList == null ? 0 : valueList.Length);
		wnp.Write((short)valueListCount);
		for (int valueListlp = 0; valueListlp < valueListCount; valueListlp++) {
			valueList[valueListlp].Write(wnp);
		}
	}
}

//****************************************************************************/
//                                                                          C2010_CG_SEND_FAST_CHAT_6311
//****************************************************************************/
[CustomLua.CustomLuaClass]
[System.Reflection.Obfuscation(Exclude = true)]
public class C2010_CG_SEND_FAST_CHAT_6311 : Net.Package.ProtocolBase
{
    public C2010_CG_SEND_FAST_CHAT_6311()
	{
	}

	/// <summary>
	/// Int id, the only payload of the 6311 request.
	/// </summary>
	public Int32 modelId { get; set; }//快捷表达式模型Id

    [CustomLua.DoNotToLua]
    public override void Read(Net.Package.ReadNetPacket rnp)
	{
		rnp.ReadShort();
		rnp.ReadShort();
		modelId = rnp.ReadInt();
	}
    [CustomLua.DoNotToLua]
    public override void Write(Net.Package.WriteNetPacket wnp)
	{
		wnp.Write((short)2010);
		wnp.Write((short)6311);
		wnp.Write((int)modelId);
	}
}

//****************************************************************************/
//                                                                          C2010_GC_SEND_FAST_CHAT
//****************************************************************************/
[CustomLua.CustomLuaClass]
[System.Reflection.Obfuscation(Exclude = true)]
public class C2010_GC_SEND_FAST_CHAT : Net.Package.ProtocolBase
{
	/// <summary>
	/// 2010 × 10000 + 6312 = 20106312.
	/// </summary>
	public const int CmdKey = 20106312;
    public C2010_GC_SEND_FAST_CHAT()
	{
	}

	public Int16 status { get; set; }//返回状态码
	public Int64 playerId { get; set; }//玩家id
	public string playerName { get; set; }//玩家姓名
	public Int32 iconId { get; set; }//玩家头像id
	public Int64 id { get; set; }//消息唯一Id
	public Int32 modelId { get; set; }//快捷表达式模型Id
	public listFastChatParam[] fastChatParamList { get; set; }//快捷表达式参数



    /// <summary>
    /// Six scalar fields come before the list count: short status, long playerId, string
    /// playerName, int iconId, long id, int modelId.
    /// </summary>
    [CustomLua.DoNotToLua]
    public override void Read(Net.Package.ReadNetPacket rnp)
	{
		rnp.ReadShort();
		rnp.ReadShort();
		status = rnp.ReadShort();
		playerId = rnp.ReadLong();
		playerName = rnp.ReadString();
		iconId = rnp.ReadInt();
		id = rnp.ReadLong();
		modelId = rnp.ReadInt();
		// This count sits after modelId. Any width change in the fields above would make it read
		// the wrong bytes.
		var fastChatParamListCount = rnp.ReadShort();
		var fastChatParamListtmpList =new List<listFastChatParam>();
		for (int fastChatParamListlp = 0; fastChatParamListlp < fastChatParamListCount; fastChatParamListlp++) {
			listFastChatParam fastChatParamListtemp = new listFastChatParam();
			fastChatParamListtemp.Read(rnp);
			fastChatParamListtmpList.Add(fastChatParamListtemp);
		}
		fastChatParamList = fastChatParamListtmpList.ToArray ();
	}
    [CustomLua.DoNotToLua]
    public override void Write(Net.Package.WriteNetPacket wnp)
	{
		wnp.Write((short)2010);
		wnp.Write((short)6312);
		wnp.Write((short)status);
		wnp.Write((long)playerId);
		wnp.Write((string)playerName);
		wnp.Write((int)iconId);
		wnp.Write((long)id);
		wnp.Write((int)modelId);
		// Null fastChatParamList is sent as count 0 after modelId.
		var fastChatParamListCount =(short) (fastChatParamList == null ? 0 : fastChatParamList.Length);
		wnp.Write((short)fastChatParamListCount);
		for (int fastChatParamListlp = 0; fastChatParamListlp < fastChatParamListCount; fastChatParamListlp++) {
			fastChatParamList[fastChatParamListlp].Write(wnp);
		}
	}
}

//****************************************************************************/
//                                                                          C2010_CG_RESPONSE_FAST_CHAT_6313
//****************************************************************************/
[CustomLua.CustomLuaClass]
[System.Reflection.Obfuscation(Exclude = true)]
public class C2010_CG_RESPONSE_FAST_CHAT_6313 : Net.Package.ProtocolBase
{
    public C2010_CG_RESPONSE_FAST_CHAT_6313()
	{
	}

	/// <summary>
	/// Sent as a long, the same width as the id field of C2010_GC_SEND_FAST_CHAT and
	/// C2010_GC_RESPONSE_FAST_CHAT.
	/// </summary>
	public Int64 id { get; set; }//消息唯一id

    [CustomLua.DoNotToLua]
    public override void Read(Net.Package.ReadNetPacket rnp)
	{
		rnp.ReadShort();
		rnp.ReadShort();
		// The long id is the only field after the header.
		id = rnp.ReadLong();
	}
    [CustomLua.DoNotToLua]
    public override void Write(Net.Package.WriteNetPacket wnp)
	{
		wnp.Write((short)2010);
		wnp.Write((short)6313);
		wnp.Write((long)id);
	}
}

//****************************************************************************/
//                                                                          C2010_GC_RESPONSE_FAST_CHAT
//****************************************************************************/
[CustomLua.CustomLuaClass]
[System.Reflection.Obfuscation(Exclude = true)]
public class C2010_GC_RESPONSE_FAST_CHAT : Net.Package.ProtocolBase
{
	/// <summary>
	/// 2010 × 10000 + 6314 = 20106314.
	/// </summary>
	public const int CmdKey = 20106314;
    public C2010_GC_RESPONSE_FAST_CHAT()
	{
	}

	public Int16 status { get; set; }//返回状态码
	public Int64 id { get; set; }//消息唯一id



    /// <summary>
    /// Status as a short, then the long id, matching Write.
    /// </summary>
    [CustomLua.DoNotToLua]
    public override void Read(Net.Package.ReadNetPacket rnp)
	{
		rnp.ReadShort();
		rnp.ReadShort();
		status = rnp.ReadShort();
		id = rnp.ReadLong();
	}
    [CustomLua.DoNotToLua]
    public override void Write(Net.Package.WriteNetPacket wnp)
	{
		wnp.Write((short)2010);
		wnp.Write((short)6314);
		wnp.Write((short)status);
		wnp.Write((long)id);
	}
}

//****************************************************************************/
//                                                                          C3036_CG_GET_CITY_1001
//****************************************************************************/
[CustomLua.CustomLuaClass]
[System.Reflection.Obfuscation(Exclude = true)]
public class C3036_CG_GET_CITY_1001 : Net.Package.ProtocolBase
{
    /// <summary>
    /// Header-only request for module 3036, command 1001.
    /// </summary>
    public C3036_CG_GET_CITY_1001()
	{
	}

    [CustomLua.DoNotToLua]
    public override void Read(Net.Package.ReadNetPacket rnp)
	{
		// Consumes just the two header shorts; there is no body to read.
		rnp.ReadShort();
		rnp.ReadShort();
	}
    [CustomLua.DoNotToLua]
    public override void Write(Net.Package.WriteNetPacket wnp)
	{
		// Module and command are the whole message, so Read and Write stay aligned only while
		// neither gains a field.
		wnp.Write((short)3036);
		wnp.Write((short)1001);
	}
}
