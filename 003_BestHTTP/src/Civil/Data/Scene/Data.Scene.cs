/*
 * Keeps the local player's account, currency, progress and card collection, and the state of the
 * current battle scene, all filled from server messages. PlayerVO copies the login, level and
 * card-list messages into its fields. The draw and upgrade handlers look cards up through
 * GlobalData.PlayerVo, so a card list has to be loaded before they run. SceneVO is filled by
 * ParseSceneInfo from the fight-init message, keeps each control by id and loads the map's scene
 * config. Both classes subscribe to Messenger events in Initialize and unsubscribe in Dispose. On
 * be_battle_init, PlayerVO rebroadcasts its stored card and general payloads, and SceneVO replays
 * the troop entities it buffered before the battle finished loading.
 */
using UnityEngine;
using Civil.Const;
using Civil.Data.Skill;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Civil.Data.Scene
{
	public class PlayerVO : ScenePlayerVO
	{
		/// <summary>
		/// Set from the login message's silver field, while diamond below is set from its gold
		/// field.
		/// </summary>
		public int gold;
		public int diamond;
		public string gangName;
		public int server;
		public int LastProvision;
		public int UpdateProvision;
		public int CurrPower;
		public int MaxPower;
		/// <summary>
		/// Opaque battle payloads, passed unchanged to the be_init_cards and be_init_general
		/// listeners when be_battle_init fires, and set to null by ClearBattleData.
		/// </summary>
		public object initCardsData;
		public object initGeneralData;
        public int ExtractSize;//抽卡数量
        public int Basis;//抽卡基础
        public int KillEnemyNumber;//已经击杀敌人的数量
        public int StartFightTime;//开始战斗时间

        /// <summary>
        /// The owned card collection. SetCardListDataFromServer rebuilds it, and the lookups search
        /// it. GetCardsList hands out this same list rather than a copy, so a caller's changes
        /// alter the player's cards.
        /// </summary>
        private readonly List<Card.CardVO> cards = new List<Card.CardVO>();
		private readonly List<Card.CardVO> mailCards = new List<Card.CardVO>();
        public int GeneralId;//君主 Id
		public int RemainingPurchaseFatigueTime { get; set; }

		public int TotalPurchaseFatigueTime { get; set; }

        public long DiamondTime { get; set; }

        public long GoldTime { get; set; }

        public int DiamondCount { get; set; }

        public int GoldCount { get; set; }

        public int Sword { get; set; }

        public int Level { get; set; }

        public int Experience { get; set; }

        public int UpgradeExp { get; set; }

        public int ThisTimeGetExp { get; set; }

        public bool Facebook { get; set; }

        public bool CDK { get; set; }

		/// <summary>
		/// Each listener added here is removed in Dispose with the same handler, so calls should
		/// pair Initialize with a later Dispose.
		/// </summary>
		public override void Initialize ()
		{
			Messenger.AddListener (BattleEvent.be_battle_init.ToString (), OnBattleInit);

			Messenger.AddListener<System.Action<int>> (PlayerEvent.pe_get_curr_power.ToString (), OnReqCurrPower);
		}

		/// <summary>
		/// Answers a power query by calling the supplied handler at once with CurrPower.
		/// </summary>
		void OnReqCurrPower (System.Action<int> handler)
		{
			handler (this.CurrPower);
		}

		/// <summary>
		/// The two payloads are checked separately, so a missing card payload is logged without
		/// stopping the general payload from being broadcast.
		/// </summary>
		void OnBattleInit ()
		{
			if (initCardsData != null) {
				Messenger.Broadcast<object> (BattleEvent.be_init_cards.ToString (), initCardsData);
			} else {
				Debug.LogError ("PlayerVO initCardsData is null");
			}
			if (initGeneralData != null) {
				Messenger.Broadcast<object> (BattleEvent.be_init_general.ToString (), initGeneralData);
			} else {
				Debug.LogError ("PlayerVO initGeneralData is null");
			}
		}

		/// <summary>
		/// After this, each battle init logs an error for each payload until new ones are stored.
		/// UpdateProvision is left as it is; Dispose zeroes it.
		/// </summary>
		public void ClearBattleData ()
		{
			this.LastProvision = 0;
			this.initCardsData = null;
			this.initGeneralData = null;
		}

		/// <summary>
		/// 经验数据初始化
		/// </summary>
		/// <param name="data">message</param>
		public void InitExp (C2021_GC_LEVEL_INFO data)
		{
			Level = data.level;
			Experience = data.currExp;
			UpgradeExp = data.levelExp;
		}

		/// <summary>
		/// 获取经验数据
		/// </summary>
		/// <param name="data">message</param>
		public void UpdateExp (C2021_GC_LEVEL_GET_EXP data)
		{
			Level = data.level;
			ThisTimeGetExp = data.exp;
			Experience = data.currExp;
			UpgradeExp = data.levelExp;
		}

		public void UpdateSword (C2001_GC_PUSH_SWORD data)
		{
			Sword = data.sword;
		}

		/// <summary>
		/// 将服务器数据转化为PlayerVO
		/// </summary>
		public void setPlayerBaseData (C2001_GC_LOGIN value)
		{
			// Besides this object, it writes the gang id into GlobalData.GangDataMng and the VIP
			// level into GlobalData.VipMng.
			this.playerId = value.playerId;
			this.playerName = value.playerName;
			this.country = value.country;

			this.gold = value.silver;
		 	this.diamond = value.gold;
			GlobalData.GangDataMng.gangId = value.gangId;
			this.gangName = value.gangName;
			this.server = value.server;
			this.Basis = value.basis;
			this.Level = value.level;
            GlobalData.VipMng.CurrentVipLevel =  value.vipLevel;
			this.CurrPower = value.ration;
			this.MaxPower = value.max_ration;
			this.playerIconId = value.icon;
			this.RemainingPurchaseFatigueTime = value.times;
			this.TotalPurchaseFatigueTime = value.total_times;
			this.Sword = value.sword;
		}
		/// <summary>
		/// 设置卡牌信息列表
		/// </summary>
		/// <param name="data">data</param>
		public List<Card.CardVO> SetCardListDataFromServer (C2007_GC_CARD_INFO data)
		{
			// Emptying the list first drops cards that are absent from this message. When
			// GlobalData.PlayerVo is this instance, the lookup below finds only cards added
			// earlier in this loop.
			this.cards.Clear ();

            
			List<Card.CardVO> cards = new List<Card.CardVO>();
            foreach (listCard item in data.cardList)
			{
				listCard i = item;

				CardSkillDataVO cardSkill = SkillDataManager.GetCardSkill (i.cardModelId);
  
				// A model id with no row in the card table appears neither in the collection nor
				// in the returned list.
				if(cardSkill == null)
				{
					continue;
				}
				Card.CardVO card = GlobalData.PlayerVo.GetCardVoByModelId (i.cardModelId);
				if (card == null) {
					card = new Card.CardVO ();   
				}
				card.FixedData = cardSkill;
				card.CardModelId = i.cardModelId;
				card.CardStar = i.cardStar;
				card.CardQuality = i.cardQuality;
				card.CardGrade = i.grade;
				card.CardSword = i.cardSword;
				card.CardAcquire = i.cardAcquire;
				card.CardMark = i.cardMark;
				card.ConvertNum = i.convertNum;
                card.CardItemNum = i.cardItemNum;
                card.RisingStarNum = i.risingStarNum;
                card.CardRedHot = i.cardRedHot;
				string equipString = string.Empty;
				// Equipment ids are written by slot index, so EquipList must have at least as many
				// slots as the message sends.
				for (int ii = 0, length = i.equipList.Length; ii < length; ii++) {
					listEquip j = i.equipList [ii];
					card.EquipList [ii] = j.itemId;
					equipString = equipString + j.itemId + ",";
				}
				for(int ii = 0,length = i.attrList.Length; ii < length; ii++)
				{
					listAttr j = i.attrList[ii];
					card.tempAttrValue.SetTotalValue(card.CardAtrributeVo.GetAttributeValueVo(j.attrId), j.attrValue);
				}

				// If one model id comes twice and GlobalData.PlayerVo is this instance, the second
				// pass updates the card from the first pass. Contains is then true, so the
				// collection holds that card once while the returned list holds it twice.
				if (!this.cards.Contains (card)) {
					this.cards.Add (card);
				}
                cards.Add(card);
            }
			return cards;
		}
		
		/// <summary>
		/// 设置购买抽到卡牌信息列表
		/// </summary>
		/// <param name="data">data</param>
		public List<Card.CardVO> SetGetCardListDataFromServer (C2007_GC_CARD_DEAL data)
		{
			// Updates cards already in the collection after a purchase draw and adds none to it.
			// Each model id is expected to be found by GetCardVoByModelId; entries with type 0 are
			// left out.
			List<Card.CardVO> cards = new List<Card.CardVO> ();
            foreach (listAddItemCard i in data.cardAddList)
            {
                if (i != null)
                {
                    if (i.type == 0) continue;
                }
                

				Card.CardVO card = GlobalData.PlayerVo.GetCardVoByModelId(i.cardModelId);

                // IsNew is decided before CardAcquire is overwritten below. Any previous value
                // other than 1 gives true, so a card whose previous flag was 0 is new.
                if (card.CardAcquire == 1)
                {
                    card.IsNew = false;
                }
                else
                {
                    card.IsNew = true;
                }
           
				card.GetPass = 0;
				card.CardStar = i.cardStar;
				card.CardQuality = i.cardQuality;
				card.CardSword = i.cardSword;
				card.CardGrade = i.grade;
				card.CardAcquire = i.cardAcquire;
				card.CardMark = i.cardMark;
				card.ConvertNum = i.convertNum;
                card.CardItemNum = i.cardItemNum;
                card.RisingStarNum = i.risingStarNum;
                card.CardRedHot = i.cardRedHot;
				for (int ii = 0, length = i.equipList.Length; ii < length; ii++) {
					listEquip j = i.equipList [ii];
					card.EquipList [ii] = j.itemId;
				}

                if (i.attrList.Length > 0)
                {
                    for (int ii = 0, length = i.attrList.Length; ii < length; ii++)
                    {
                        listAttr j = i.attrList[ii];
                        card.tempAttrValue.SetTotalValue(card.CardAtrributeVo.GetAttributeValueVo(j.attrId), j.attrValue);
                    }
                }

                cards.Add(card);
            }

			return cards;
		}

		/// <summary>
		/// 设置升阶抽到卡牌信息列表
		/// </summary>
		/// <param name="data">data</param>
		public List<Card.CardVO> SetGetCardListDataFromServer (C2007_GC_ADD_CARD data)
		{
			// Performs the same update for cards gained by upgrading, with no type filter. Here
			// IsNew is true only when the previous CardAcquire was exactly 0, and GetPass is left
			// unchanged.
			List<Card.CardVO> cards = new List<Card.CardVO> ();
			foreach (listCard item in data.cardList)
			{
				listCard i = item;
				Card.CardVO card = GlobalData.PlayerVo.GetCardVoByModelId(i.cardModelId);
                if (card.CardAcquire == 0)
                {
                    card.IsNew = true;
                }
                else
                {
                    card.IsNew = false;
                }

				card.CardModelId = i.cardModelId;
				card.CardStar = i.cardStar;
				card.CardQuality = i.cardQuality;
				card.CardGrade = i.grade;
				card.CardSword = i.cardSword;
				card.CardAcquire = i.cardAcquire;
				card.CardMark = i.cardMark;
				card.ConvertNum = i.convertNum;
                card.CardItemNum = i.cardItemNum;
                card.RisingStarNum = i.risingStarNum;
                card.CardRedHot = i.cardRedHot;
				for (int ii = 0, length = i.equipList.Length; ii < length; ii++) {
					listEquip j = i.equipList [ii];
					card.EquipList [ii] = j.itemId;
				}

				for(int ii = 0,length = i.attrList.Length; ii < length; ii++)
				{
					listAttr j = i.attrList[ii];
					card.tempAttrValue.SetTotalValue(card.CardAtrributeVo.GetAttributeValueVo(j.attrId), j.attrValue);
				}

				cards.Add(card);
			}
			return cards;
		}
        public List<Card.CardVO> GetCardsList()
		{
			return this.cards;
		}

		/// <summary>
		/// 根据卡牌ID获取对象CardVo
		/// </summary>
		/// <param name="modelId">卡牌ID</param>
		public Card.CardVO GetCardVoByModelId (int modelId)
		{
			// Returns the first card with this model id, or null; a modelId of 0 never matches.
			return cards.FirstOrDefault ((Card.CardVO card) => card.CardModelId == modelId && modelId != 0);
		}
		
		public Card.CardVO GetCardVoByCardSoulId(int soulId)
		{
			return cards.FirstOrDefault ((Card.CardVO card) => card.FixedData.CardItemId == soulId && soulId != 0);
		}

		/// <summary>
		/// 获取邮件中卡牌对象
		/// </summary>
		/// <param name="guid">卡牌ID</param>
		public Card.CardVO GetMailCardVoByGuid (long guid)
		{
			for (int i = 0,count = mailCards.Count; i < count; ++i) {
				Card.CardVO card = mailCards [i];
				if (card.CardModelId == guid) {
					return card;
				}
			}
			return null;
		}

		/// <summary>
		/// 清空邮件中卡牌对象
		/// </summary>
		public void ClearMailCardVoList ()
		{
			mailCards.Clear ();
		}
		/// <summary>
		/// 卡牌删除
		/// </summary>
		/// <param name="id">卡牌ID</param>
		public void Delete1Card (int id)
		{
			// Finds the card through GlobalData.PlayerVo but removes it from this instance's list.
			// An id with no match, including 0, only logs an error.
			var card = GlobalData.PlayerVo.GetCardVoByModelId (id);
			if (cards.Contains (card)) {
				cards.Remove (card);
			} else {
				Debug.LogError ("指定删除的卡牌不存在");
			}
		}

		/// <summary>
		/// 卡牌移除
		/// </summary>
		/// <param name="cardModelIds">卡牌ID列表</param>
		public void DeleteCards (int[] cardModelIds)
		{
			// Ids are deleted one at a time, so an unknown id is logged and the rest are still
			// removed.
			for (int i = 0; i < cardModelIds.Length; i++) {
				Delete1Card (cardModelIds [i]);
			}
		}

		public void Do_UpdateProvision (int curr, int update)
		{
			this.LastProvision = curr;
			this.UpdateProvision = update;
		}

		#region IDispose implementation
		/// <summary>
		/// Unsubscribes both listeners, zeroes the currency, progress and purchase counters and
		/// empties both card lists. Identity fields from ScenePlayerVO and the two battle payloads
		/// keep their values.
		/// </summary>
		public override void Dispose (bool gc = false)
		{
			Messenger.RemoveListener (BattleEvent.be_battle_init.ToString (), OnBattleInit);
			Messenger.RemoveListener<System.Action<int>> (PlayerEvent.pe_get_curr_power.ToString (), OnReqCurrPower);
            this.Level = 0;
            this.gold = 0;
            this.diamond = 0;
            this.gangName = string.Empty;
            this.server = 0;
			this.LastProvision = 0;
			this.UpdateProvision = 0;
			this.RemainingPurchaseFatigueTime = 0;
			this.TotalPurchaseFatigueTime = 0;
			this.CurrPower = 0;
			this.MaxPower = 0;
            this.DiamondTime = 0;
            this.GoldTime = 0;
            this.DiamondCount = 0;
            this.GoldCount = 0;
            this.Sword = 0;
            this.Level = 0;
            this.Experience = 0;
            this.UpgradeExp = 0;
            this.ThisTimeGetExp = 0;
            this.cards.Clear();
            this.mailCards.Clear();
        }
		#endregion

	}

	public class ScenePlayerVO : IDispose
	{
		public long playerId;
		public int camp;
		public long sceneId;
		public int sceneBaseId;
		public int controlId;
		public byte forceType;
		public string playerName;
		public int RecoverFood;
		public int ReduceExpendFood;
		public byte country = 1;
		public Hashtable troops = new Hashtable();
		public int playerIconId;
	}

	public class SceneVO : IDispose
	{
		public int selectNum;
		public long TimeLimited;
		public int MapModeId;
		public SceneInfo Config;
		public int FightScript;
		public int CameraIndex;
		public int BattleId;
		public int TroopDirection;
		public bool isBattleGuid;
		//敌人君主Id和星级
		public int EnemyGaneralId;
		public int EnemyGeneralStar;
		public Queue<EnemyActionVO> EnemyActionVos;
        public Queue<EnemyActionVO> EnemyGaneralIdSkill;
        private bool hasBattleGuide;
		public bool IsGuideGeneralSkill;

		/// <summary>
		/// Reads true when the flag is set or when BattleId is 80001, so for that battle setting
		/// false does not change the getter.
		/// </summary>
		public bool HasBattleGuide
		{
			get{
				return hasBattleGuide || BattleId == 80001;
			}
			set {
				hasBattleGuide = value;
			}
		}
		
		public int SceneWidth, SceneHeight;
		public GameObject ReqResultUI;

		public PvpEnemyInfo EnemyInfo;

		List<CampVO> CampList = new List<CampVO> ();
		/// <summary>
		/// Holds troop entities announced through be_add_troop_ref while GlobalData.IsBattleLoaded
		/// is false, until OnBattleInit replays them in arrival order and empties the buffer.
		/// </summary>
		List<EntityVO> EntityCacheList = new List<EntityVO>();

		public BattleData CurrentBattleData;

		/// <summary>
		/// ParseSceneInfo fills this map with Add, which throws on an id already present, so Clear
		/// must empty it before the next battle is parsed.
		/// </summary>
		Dictionary<int, listControlInit> ControlMap = new Dictionary<int, listControlInit>();

		public override void Initialize ()
		{
			initEventListener ();
            EnemyActionVos = new Queue<EnemyActionVO>();
            EnemyGaneralIdSkill = new Queue<EnemyActionVO>();
		}

		void initEventListener ()
		{
			Messenger.AddListener<EntityVO> (BattleEvent.be_add_troop_ref.ToString (), OnAddTroop);
			Messenger.AddListener (BattleEvent.be_battle_init.ToString (), OnBattleInit);
			Messenger.AddListener<PvpEnemyInfo> (BattleEvent.be_pvp_enemy.ToString (), OnSavePvpEnemy);
		}

		/// <summary>
		/// BattleId, MapModeId, TroopDirection and CurrentBattleData are not reset here; the next
		/// ParseSceneInfo overwrites them.
		/// </summary>
		public void Clear()
		{
			Config = null;
			CampList.Clear();
			EntityCacheList.Clear();
			ControlMap.Clear();
			ReqResultUI = null;

			FightScript = 0;
			EnemyGaneralId = 0;
			EnemyGeneralStar = 0;
			EnemyActionVos.Clear();
            
        }

		void OnAddTroop(EntityVO vo)
		{
			if (GlobalData.IsBattleLoaded == false) {
				EntityCacheList.Add(vo);
			}
		}

		void OnBattleInit ()
		{
			for (int i = 0; i < EntityCacheList.Count; ++i) 
			{
				Messenger.Broadcast<EntityVO>(BattleEvent.be_add_troop_ref.ToString (), EntityCacheList[i]);
			}
			
			EntityCacheList.Clear();
		}

		void OnSavePvpEnemy (PvpEnemyInfo info)
		{
			this.EnemyInfo = info;
		}

		/// <summary>
		/// The troop direction is read from the camera that the control loop gives the player.
		/// </summary>
		public void ParseSceneInfo(C2004_GC_FIGHT_INIT data)
		{     
            BattleId = data.mapId;
			MapModeId = data.mapModelId;
			FightScript = data.fightType;
			// Starting at 0 means the direction stays 0 when the position string gives none.
			TroopDirection = 0;
			// The battle table must have a row for BattleId, since its xy strings are read below.
			CurrentBattleData = (BattleData)DATA.GetItemInFileById ("battle", BattleId);
			Config = LoadConfig (MapModeId);
			for (int i = 0; i < data.controlInitList.Length; ++i) {
				listControlInit con = data.controlInitList[i];
				ControlMap.Add (con.controlId, con);
				// For the local player's control, camp and controlId go to GlobalData.PlayerVo and
				// the camera index goes to GlobalData.SceneVo. The xy choice below reads this
				// instance's CameraIndex.
				if (con.playerId == GlobalData.PlayerVo.playerId) {
					GlobalData.PlayerVo.camp = con.campId;
					GlobalData.PlayerVo.controlId = con.controlId;
					GlobalData.SceneVo.CameraIndex = con.vidiconId;
				}
			}
			// Camera index 0 picks xy0 and any other value picks xy1. With xy1 set to "10 20 3",
			// TroopDirection becomes 3; fewer than three parts, or a non-numeric third part,
			// leaves it at 0.
			string xy = CameraIndex == 0 ? CurrentBattleData.xy0 : CurrentBattleData.xy1;
			string[] xytdx = xy.Split (' ');
			if (xytdx.Length >= 3) {
				try{
					TroopDirection = int.Parse (xytdx [2]);
				}catch{}
			}
		}

		/// <summary>
		/// Deserializes the bytes of resource Config/&lt;id&gt; with BinaryFormatter. The as cast
		/// gives null when the result is not a SceneInfo.
		/// </summary>
		public static SceneInfo LoadConfig (int id)
		{
			Debug.Log ("SceneInfo LoadConfig(int id) " + id);
			byte[] data = ResourceLoader.LoadByte ("Config/" + id);		
			Stream stream = new MemoryStream (data);
			SceneInfo config = new BinaryFormatter ().Deserialize (stream) as SceneInfo;
			return config;
		}

		/// <summary>A control that joins after the battle's start, known from then on by its id.</summary>
		public void AddControl (listControlInit con)
		{
			// The indexer replaces an entry with the same id, where Add in ParseSceneInfo would
			// throw.
			ControlMap [con.controlId] = con;
		}

		public listControlInit GetControlVO (int id)
		{
			if (ControlMap.ContainsKey (id)) {
				return ControlMap [id];
			}
			return null;
		}

		public bool IsPvPBattle ()
		{
			return IsPvp;
		}

		/// <summary>
		/// A skill action is queued as one shared object in both EnemyActionVos and
		/// EnemyGaneralIdSkill; card actions go only to EnemyActionVos.
		/// </summary>
		public void AddEnemyAction(C2004_GC_ENEMY_SKILL data)
		{
			EnemyActionVO action = new EnemyActionVO ();
			action.SetData (data);
			EnemyActionVos.Enqueue (action);
            EnemyGaneralIdSkill.Enqueue(action);
            
        }

		public void AddEnemyAction(C2004_GC_ENEMY_CARD data)
		{
			EnemyActionVO action = new EnemyActionVO ();
			action.SetData (data);
			EnemyActionVos.Enqueue (action);
		}

		/// <summary>
		/// True for fight types 10001 and 10010, and IsPvpLoading applies the same test. After
		/// Clear sets FightScript to 0, both read false.
		/// </summary>
		public bool IsPvp
		{
			get{ return FightScript == 10001 || FightScript == 10010;}
		}

		public bool IsPvpLoading
		{
			get{ return FightScript == 10001 || FightScript == 10010;}
		}

		#region IDispose implementation

		public override void Dispose (bool gc = false)
		{
			Messenger.RemoveListener<EntityVO> (BattleEvent.be_add_troop_ref.ToString (), OnAddTroop);
			Messenger.RemoveListener (BattleEvent.be_battle_init.ToString (), OnBattleInit);
			Messenger.RemoveListener<PvpEnemyInfo> (BattleEvent.be_pvp_enemy.ToString (), OnSavePvpEnemy);
		}

		#endregion

	}
}
