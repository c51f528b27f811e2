/*
 * Game-wide constants for sides, units, cards, animation states and battle records. Most enums
 * give a few explicit values and let later names count upward from the last one, and many add
 * aliases set equal to an existing member, so one number can answer to several names. Two plain
 * structs carry a skill use and a buff as raw ids, times and coordinates.
 */
using UnityEngine;

namespace Civil.Const
{
    public enum Force : byte
    {
        /// <summary>
        /// Mine, Ally, Enemy and NPC each hold a single bit, so ANDing a value with one of them
        /// tests one side; without a Flags attribute, an undefined combination prints as a bare
        /// number.
        /// </summary>
        Mine = 0x1,
        Ally = 0x2,
        Enemy = 0x4,
        NPC = 0x8,

        /// <summary>
        /// 0xFF sets all eight bits of the byte, so any single-bit test against UNKNOW succeeds.
        /// </summary>
        UNKNOW = 0xFF,
        Defend = 0x10,
        /// <summary>
        /// Names set equal to another member share its number: C# rejects two of them as case
        /// labels in one switch, and ToString on that number may return any of the names.
        /// </summary>
        ENMY = Enemy,
        HERO = Mine,
        /// <summary>
        /// 0x13 carries the bits of Mine (0x1), Ally (0x2) and Defend (0x10); ROBOTE's 0x17 adds
        /// Enemy (0x4) to those.
        /// </summary>
        LEFT = 0x13,
        Own = Mine,
        Owner = Mine,
        PLAYER = Mine,
        ROBOTE = 0x17,
        TEAM = Ally,
        enemy = Enemy,
        friend = Ally,
    }
    public enum CarricerType
    {
        Scene = 0,

        //军队
        Troop = 1,
        Force = 2,
    }
    public enum ForceType
    {
        PLAYER = 0,  //玩家阵营
        ROBOT = 1,   //电脑阵营
    }
    public enum ForceAttrType
    {
        RECOVER_FOOD = 1,         //食物恢复速度
        REDUCE_EXPEND_FOOD = 2,   //武将升级减少消耗食物
    }
    [CustomLuaClass]
    public enum CountryId
    {
        Neutral = 0,//中立
        China = 1,//中国
        Persia = 2,//波斯
        Egypt = 3,//埃及
        Greece = 4,//希腊
        /// <summary>
        /// QUN, SHU, WEI and WU count on from Greece = 4 as 5, 6, 7 and 8.
        /// </summary>
        QUN,
        SHU,
        WEI,
        WU,
    }
    public enum AnimState
    {
        Idle1 = 0,
        Run1 = 1,
        Death1 = 2,
        Attack1 = 3,
        Attack2 = 4,
        Death2 = 5,
        Cheer = 6,
        Skill = 7,
        /// <summary>
        /// Unvalued names count on from Skill = 7, so ATTACK is 8 and skill ends at 22; attack1
        /// (16) and Attack1 (3) differ only in case yet are separate values.
        /// </summary>
        ATTACK,
        ATTACK2,
        ATTACK3,
        DEAD,
        DISPOSE,
        Die,
        IDLE,
        MOVE,
        attack1,
        attack2,
        cheer,
        dead,
        idle,
        move,
        skill,
    }
    public struct AnySkillUseData
    {
        public long SourceId;
        public int Force;
        public int SkillId;
        public long AttackId;
        public int TargetForce;
        public long TargetId;
        public short TargetX;
        public short TargetY;
        public short DX;
        public short DY;
    }
    public enum BForce
    {
        /// <summary>
        /// Numbering starts at 1, so the zero default names no member.
        /// </summary>
        Infantry = 1,
        Cavalry = 2,
        Archer = 3,
        Instrument = 4,
        Ghost = 5,
        Animal = 6,
        SpecificMan = 7,
        ArrowTower = 8,
        Granary = 9,
        MainBuilding = 10,
        Effect = 11,
        BEE,
        BF_GATE,
        BF_GATE_CAMP_MINIONTIP,
        BF_PATH,
        BUFF,
        CORE,
        DESTROY,
        LONG,
        MAGE,
        MELEE,
        MIXTURE,
        NEAR,
        WALL,
        // the main building under the names the battle code uses
        MAIN_BUILDING = MainBuilding,
        Mainland = MainBuilding,
    }
    public enum BonusType
    {
        NONE = 0,
        LORD = 1,
        SKILL = 2,
        GOLD = 3,
        GEM = 4,
    }
    public struct Buff_S
    {
        public long SourceId;
        public int BuffId;
        public int BuffGuid;
        public byte TargetType;
        public long TargetId;
        public long BeginTime;
        public long EndTime;
    }
    public enum CardDataType
    {
        Troop = 1,
        Skill = 2,
        Mercenary = 4,
        /// <summary>
        /// All is 3, the bits of Troop (1) and Skill (2); Mercenary's 4 lies outside it.
        /// </summary>
        All = 3,
        // troop and skill cards under the names the windows use: a troop card is a hero's (its units, jobs and stars,
        // the one a duplicate draw converts), a skill card the general's (its energy, its fixed quality)
        CARD = Troop,
        HERO = Troop,
        Hero = Troop,
        HeroCard = Troop,
        Job = Troop,
        Soldier = Troop,
        TYPE_CARD = Troop,
        CARD_GENERAL = Skill,
        EquipCard = Skill,
        CARD_TYPE_TROOP = Troop,
        CARD_TYPE_MAGIC = Skill,
        TROOP = Troop,
        TROOPS = Troop,
        TroopCard = Troop,
        SKILL = Skill,
        SkillCard = Skill,
        Spell = Skill,
    }
    public enum ChatType
    {
        CHAT_COUNTRY = 0,
        CHAT_SOCIETY = 1,
        CHAT_SYSTEM = 2,
        CHAT_PRIVATE = 3,
    }
    public enum ConquestAwardType
    {
        GOLD = 0,
        GEM = 1,
        SKILL = 2,
        DEBRIS = 3,
        CARDSOUL = 4,
        ITEM = 5,
    }
    public enum EQualityLevel
    {
        q_general = 1,
        q_elite = 2,
        q_rare = 3,
        q_epic = 4,
        q_legend = 5,
    }
    public enum EvaluateType
    {
        EVALUATE_GOOD = 0,
        EVALUATE_BAD = 1,
        EVALUATE_NORMAL = 2,
    }
    public enum FightStateType
    {
        /// <summary>
        /// Each state is its own power of two, so several can be ORed into one int and tested with
        /// AND.
        /// </summary>
        STEALTH = 1,
        DINGSHEN = 2,
        DIZZINESS = 4,
        FEAR = 8,
        DIESIGN = 16,
        RETREAT = 32,
        RegainHP = 128,
        ReduceHP = 256,
        AddATK = 512,
        ReduceATK = 1024,
        AddMoveSpeed = 2048,
        ReduceMoveSpeed = 4096,
    }
    public enum GeneralState
    {
        Idle1 = 0,
        Idle2 = 1,
        Idle3 = 2,
        Attack1 = 3,
        Death1 = 4,
        DEATH,
        GRAY,
        LIGHT,
        SKILL,
        ST_IDLE,
        WIN_1,
    }
}
