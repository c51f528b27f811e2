/*
 * Keeps a screen-space battle flag above one unit: an HP bar split into stacked colour layers and
 * grid segments, side and unit-type icons, a timed lock icon, a speech bubble, a skill banner and
 * pooled floating numbers. InitDate must run first. It copies a Puppet's data in, picks the
 * foreground sprite and the tracked transform, then draws HP through UpdateHp. UpdateHp rebuilds
 * the grid lines through updateHpGridLayer whenever the maximum changes. Each LateUpdate
 * re-projects the tracked transform into UI space, and callers push later HP, depth, text and
 * number changes through the public methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Civil.Const;
using Civil.Modules.Battle.Mng;
using DestMath;
using UnityEngine;

public class FlagManager : MonoBehaviour
{
	/// <summary>
	/// Set to the Puppet's Id in InitDate, and the GameObject is renamed to the same value.
	/// </summary>
	public int ViewerId;
	
	private UISprite _armSprite;
	private UISprite _hpForeground;
	private UISprite _backFore;
	private UISlider _hpSlider;
	private UILabel  _nameLabel;
	private Transform _parentTrans;
	/// <summary>
	/// Head child of the unit if InitDate finds one, else the unit root; it is null until InitDate
	/// runs, and while null LateUpdate does nothing.
	/// </summary>
	private Transform _targeTrans;
	private bool isMainBuilding = false;
	/// <summary>
	/// Template divider line; Awake hides it and updateHpGridLayer clones it, so only the clones
	/// are ever shown.
	/// </summary>
	private GameObject _gridLine;
	
	private const int MAX_GRID_NUM = 10;
	/// <summary>
	/// Clones of _gridLine; they are never destroyed, only hidden when a smaller maximum needs
	/// fewer lines.
	/// </summary>
	private List<GameObject> lineList = new List<GameObject>();
	
	/// <summary>
	/// True for TEAM and PLAYER units; it picks the -A icon suffix and drives the lock countdown.
	/// </summary>
	private bool isMine = false;
	
	/// <summary>
	/// True once the bubble's opening tween has finished; ShowDialog then skips the tween and only
	/// restarts the close timer.
	/// </summary>
	private bool isShow = false;
	private UILabel label_Talk;
	private UISprite locked_Icon;
	
	private UISprite sprite_Camp;
	
	private UISprite sprite_Campbg;
	private UISprite sprite_Talk;
	private UISprite sprite_Time;  
	/// <summary>
	/// Seconds left on the lock countdown, reset to defaultTimer in Start.
	/// </summary>
	private float timer;         
	/// <summary>
	/// Sprite names for the HP layers, cycled by layer count in UpdateHp; with fewer than two
	/// entries there is no layering.
	/// </summary>
	private string[] hpRes;
	/// <summary>
	/// Last offset applied by UpdateDepth.
	/// </summary>
	private int correctionDepth;
	
	/// <summary>
	/// Maximum HP the grid lines were last built for.
	/// </summary>
	private int _maxHp = 0;
	private float defaultTimer = 60f;
	
	public bool IsMainBuilding
	{
		get{ return isMainBuilding;}
	}
	
	public float GetTargetX
	{
		get
		{
			// Falls back to the flag's own x until InitDate sets a target.
			if(_targeTrans == null)return transform.position.x;
			return _targeTrans.position.x;
		}
	}
	
	public int GetCurrentDepth
	{
		get{ return _widget.depth;}
	}
	
	
	private void Awake()
	{
		_widget			= transform.GetComponent<UIWidget>();
		_hpSlider       = transform.Find("Progress Bar_Hp").GetComponent<UISlider>();
		_hpForeground   = _hpSlider.transform.Find("Foreground").GetComponent<UISprite>();
		_gridLine       = transform.Find("HpGrid_Layer/Line").gameObject;
		_backFore       = _hpSlider.transform.Find("BackFore").GetComponent<UISprite>();
		_armSprite      = transform.Find("Sprite_Arms").GetComponent<UISprite>();
		_parentTrans    = GameObject.Find("FlagGroup").transform;
		_nameLabel      = transform.Find("Name").GetComponent<UILabel>();
		sprite_Camp     = transform.FindChild("Sprite_Camp").GetComponent<UISprite>();
		sprite_Talk     = transform.FindChild("Sprite_Talk").GetComponent<UISprite>();
		label_Talk      = transform.FindChild("Sprite_Talk/Label_Talk").GetComponent<UILabel>();
		sprite_skillBg  = transform.FindChild("Sprite_SkillBG").GetComponent<UISprite>();
		label_skill     = transform.FindChild("Sprite_SkillBG/Label_Skill").GetComponent<UILabel>();
		// Only the prefab variant with a Locked_Icon child gets the camp background, timer and
		// lock sprites; in any other variant these fields stay null.
		if(transform.Find("Locked_Icon") != null)
		{
			sprite_Campbg = transform.FindChild("Sprite_CampBg").GetComponent<UISprite>();
			sprite_Time   = transform.FindChild("Sprite_Time").GetComponent<UISprite>();
			locked_Icon   = transform.FindChild("Locked_Icon").GetComponent<UISprite>();
			sprite_Time.gameObject.SetActive(false);
			locked_Icon.gameObject.SetActive(false);
		}
		sprite_Talk.gameObject.SetActive(false);
		sprite_skillBg.gameObject.SetActive(false);
		_gridLine.SetActive(false);
	}
	
	public void UpdateDepth(int depth)
	{
		// Every widget is shifted by the same offset, so their order relative to each other is
		// kept. Example: a root at depth 5 asked for 12 gives an offset of 7, so a child at depth
		// 8 moves to 15. GetComponentsInChildren(true) includes the root's own widget and inactive
		// children.
		if(_widget.depth == depth)return;
		correctionDepth = depth - _widget.depth;
		UIWidget[] widgetList = transform.GetComponentsInChildren<UIWidget>(true);
		if(widgetList != null)
		{
			for(int i = 0; i < widgetList.Length; i++)
			{
				UIWidget item = widgetList[i];
				item.depth += correctionDepth;
			}
		}
	}
	
	private UILabel label_skill;
	private UIWidget _widget;
	
	private void FixedUpdate()
	{
		// Runs only when the scene's FightScript equals 10008, and only for own units that are not
		// buildings.
		if(GlobalData.SceneVo.FightScript == 10008)
		{
			if(!isMainBuilding && isMine)
			{
				sprite_Time.gameObject.SetActive(true);
				locked_Icon.gameObject.SetActive(true);
				timer -= Time.fixedDeltaTime;
				timer = timer <=0 ? 0: timer;
				// The fill drains with the countdown: 15 seconds in, 45/60 gives 0.75.
				locked_Icon.fillAmount = timer / defaultTimer;
				if(timer <= 0)
				{
					locked_Icon.gameObject.SetActive(false);
					sprite_Time.gameObject.SetActive(false);
				}
			}
		}
	}
	
	private void Start()
	{
		timer = defaultTimer;
	}
	
	private void LateUpdate()
	{	
		if(SceneManager.Instance.SceneCamera == null || SceneManager.Instance.UICamera == null) return;
		if(SceneManager.Instance == null || _targeTrans == null)
			return;
		// The world position goes to screen pixels through the scene camera, then back to world
		// space through the UI camera; z is zeroed to keep the flag on the UI plane.
		Vector3 pos = SceneManager.Instance.SceneCamera.WorldToScreenPoint(_targeTrans.transform.position);
		pos = SceneManager.Instance.UICamera.ScreenToWorldPoint(pos);
		pos.z = 0;
		transform.position = new Vector3(pos.x, pos.y, pos.z);
	}

	public void InitDate(Puppet puppet, string[] res, int gridMaxHp, int barMaxHp)
	{
		// Non-positive sizes keep the defaults of 1000 HP per grid cell and 10000 HP per layer.
		MAX_GRID_HP = gridMaxHp > 0 ? gridMaxHp : MAX_GRID_HP;
		MAX_BAR_HP = barMaxHp > 0 ? barMaxHp : MAX_BAR_HP;
		hpRes = res;
		worldcamera = NGUITools.FindCameraForLayer(puppet.Viewer.layer);
		guiCamera   = NGUITools.FindCameraForLayer(gameObject.layer);
		ViewerId    = puppet.Id;
    	_nameLabel.text = puppet.VO.Name;
		// Reparented under the shared FlagGroup found in Awake, at unit scale.
		transform.parent      = _parentTrans;
		transform.localPosition = Vector3.one;
		transform.localScale  = Vector3.one;
		name = puppet.Id.ToString();
		// The name label shows only for CORE units.
		_nameLabel.gameObject.SetActive(puppet.VO.BType == BForce.CORE);
		
		// Buildings take the OlerBlood path and mark the flag as a main building, which also makes
		// updateHpGridLayer measure the foreground by width instead of height.
		if(puppet.VO.IsBuilding)
		{
			isMainBuilding = true;
			OlerBlood(puppet);
			
		}
		else
		{
			isMainBuilding = false;
			NewBlood(puppet);
		}
		// Runs again after the branch so the grid lines are placed with isMainBuilding already
		// set.
		updateHpGridLayer((int)puppet.VO.MaxHp);
		
		Transform _headTrans = GameTool.FindByName(puppet.Trans,"head");
		// This overrides the target OlerBlood set, so buildings also follow a head child when they
		// have one.
		_targeTrans = _headTrans == null ? puppet.Trans : _headTrans;
	}
	
	private void NewBlood(Puppet puppet)
	{
		this.isMine = false;
		string spriName = string.Empty;
		// TEAM and PLAYER are own side with hp03, and ENMY and ROBOTE use hp04; any other force
		// leaves the sprite name empty and isMine false.
		switch(puppet.VO.BelongForce)
		{
			case Force.TEAM:
				this.isMine = true;
				spriName = "hp03";
			break;
			case Force.ENMY:
				spriName = "hp04";
			break;
			case Force.PLAYER:
				spriName = "hp03";
				this.isMine = true;
			break;
			case Force.ROBOTE:
				spriName = "hp04";
			break;
		}
		// UpdateHp overwrites this name from hpRes when hpRes has two or more entries.
		_hpForeground.spriteName = spriName;
		sprite_Camp.spriteName = isMine ? "Battle-icon-3" : "Battle-icon-4";
		if(sprite_Campbg != null)
		{
			// Looks up the unit's attr row by BaseId; special == 1 shows the camp background.
			AttrData data = (AttrData)DATA.GetItemInFileById("attr",puppet.VO.BaseId);
			sprite_Campbg.gameObject.SetActive(data.special == 1);
		}
		UpdateLevel(puppet.VO.Level);
		string iconName = string.Empty;
		switch(puppet.VO.BType)
		{
			case BForce.MAGE:
				iconName = "Battle-icon-6";
			break;
			case BForce.MELEE:
				iconName = "Battle-icon-2";
			break;
			case BForce.NEAR:
				iconName = "Battle-icon-3";
			break;
			case BForce.DESTROY:
				iconName = "Battle-icon-4";
			break;
			case BForce.LONG:
				iconName = "Battle-icon-5";
			break;
			case BForce.BUFF:
				iconName = "Battle-icon-3";
			break;
			case BForce.CORE:
				iconName = "Battle-icon-1";
			break;
			case BForce.WALL:
				iconName = "Battle-icon-5";
			break;
			case BForce.BEE:
				iconName = "Battle-icon-3";
			break;
			case BForce.MIXTURE:
				iconName = "Battle-icon-6";
			break;			
		}
		// Own side gets the -A variant and others -B, so a MAGE on the enemy side becomes
		// Battle-icon-6-B; an unlisted type hides the arm icon.
		if(!string.IsNullOrEmpty(iconName))
		{
			_armSprite.spriteName = iconName + (isMine ? "-A" : "-B" );
			_armSprite.MakePixelPerfect();
		}
		else
		{
			_armSprite.gameObject.SetActive(false);
		}
		UpdateHp(puppet.VO.CurHP,(int)puppet.VO.MaxHp);
	}

	public void UpdateLevel(int level)
	{
	}

	private void OlerBlood(Puppet puppet)
	{
		this.isMine = false;
		string spriName = string.Empty;
		switch(puppet.VO.BelongForce)
		{
			case Force.TEAM:
				this.isMine = true;
				spriName = "hp03";
				break;
			case Force.ENMY:
				spriName = "hp04";
				break;
			case Force.PLAYER:
				spriName = "hp03";
				this.isMine = true;
				break;
			case Force.ROBOTE:
				spriName = "hp04";
				break;
		}
		_hpForeground.spriteName = spriName;

		_targeTrans = puppet.Trans;

		UpdateHp(puppet.VO.CurHP,(int)puppet.VO.MaxHp);
	}

	public void UpdateHp(int cur, int max)
	{
		// Grid lines are rebuilt only when the maximum differs from the last build.
		if(_maxHp != max)
		{
			updateHpGridLayer(max);
		}

		// Without at least two layer sprites the bar is a plain cur/max ratio and the back layer
		// stays hidden.
		if(hpRes == null || hpRes.Length < 2)
		{
			_hpSlider.value =float.Parse(cur + "")/float.Parse(max + "");
			_backFore.gameObject.SetActive(false);
			return;
		}
		
		// Number of layers, rounded up: with MAX_BAR_HP 10000, cur 25000 gives 2 + 1 = 3, cur
		// 20000 gives 2, and cur 0 gives 0.
		int num = cur/MAX_BAR_HP + (cur % MAX_BAR_HP > 0 ? 1 : 0);
		
		// The back sprite shows the next layer down. With three layers and two sprites, the front
		// is hpRes[2 % 2] = hpRes[0] and the back is hpRes[1 % 2] = hpRes[1], so the colours
		// alternate as layers empty.
		_backFore.gameObject.SetActive(num > 1);
		if(num > 1)
		{
			_hpForeground.spriteName = hpRes[(num-1)%hpRes.Length];
			_backFore.spriteName     = hpRes[(num-2)%hpRes.Length];
		}
		else
		{
			// One layer or none uses the first sprite with no back layer.
			_hpForeground.spriteName = hpRes[0];
		}
			
		if(max>MAX_BAR_HP)
		{
			// The slider shows only the top layer: cur 25000 gives 5000/10000 = 0.5. An exact
			// multiple such as 20000 shows the top layer full.
			_hpSlider.value = float.Parse((cur > 0 && cur%MAX_BAR_HP == 0 ? MAX_BAR_HP : cur%MAX_BAR_HP) + "")/float.Parse(MAX_BAR_HP + "");
		}
		else
		{
			// A maximum within one layer fills the bar by plain ratio: 3000 of 8000 gives 0.375.
			_hpSlider.value = float.Parse(cur + "")/float.Parse(max + "");	
		}

	}
	
	/// <summary>
	/// InitDate replaces both values when it is given positive sizes.
	/// </summary>
	private int MAX_GRID_HP = 1000;//默认1000为一个grid格的最大值
	private int MAX_BAR_HP  = 10000;//默认10000为一个hp层的最大值
	/**
	 * 通过总血量计算格子线位置
	 */ 
	private void updateHpGridLayer(int maxHp)
	{
		_maxHp = maxHp;
		// Cells are rounded up, then capped at MAX_GRID_NUM; 3500 HP at 1000 per cell gives 3 + 1
		// = 4 cells, which need 3 lines.
		int forGridNum = maxHp/MAX_GRID_HP + (maxHp%MAX_GRID_HP > 0 ? 1 : 0);
		forGridNum = forGridNum > MAX_GRID_NUM ? MAX_GRID_NUM : forGridNum;
		// Buildings measure the foreground by width and other units by height; the lines are
		// spaced along negative local y either way.
		int finalWidth = isMainBuilding ? _hpForeground.width : _hpForeground.height;
		// Only the shortfall is cloned; when enough clones exist the count is zero or negative and
		// the loop is skipped.
		int subLineNum = forGridNum - 1 - lineList.Count;
		//分割线数不足规定数量时，通过克隆增加分割线
		for(int i = 0; i < subLineNum; i++)
		{
			GameObject clone = (GameObject)GameObject.Instantiate(_gridLine);
			clone.transform.parent = _gridLine.transform.parent;
			clone.transform.localScale = _gridLine.transform.localScale;
			clone.transform.localRotation = _gridLine.transform.localRotation;
			clone.transform.localPosition = _gridLine.transform.localPosition;
			lineList.Add(clone);
		}
		
		int lineNum = lineList.Count;
		float fixNum = forGridNum > MAX_GRID_NUM ? MAX_GRID_NUM : forGridNum;
        for(int i = 0; i < lineNum; i++)
        {
        	// Lines past index forGridNum - 2 are hidden; with 0 or 1 cells every line is hidden.
        	if(i > forGridNum - 2)
        	{
        		lineList[i].SetActive(false);
        	}
        	else
        	{
        		Transform trans = lineList[i].transform;
        		trans.gameObject.SetActive(true);
        		// Line i sits at -(i+1)/cells of the measured size: with a size of 100 and 4
        		// cells, the lines sit at -25, -50 and -75.
        		trans.localPosition = new Vector3(trans.localPosition.x, -finalWidth*(i+1)/fixNum, trans.localPosition.z);
        	}
        }
	}	
	
	public void UpdateNumber(string val, int stype)
	{
		// Each call takes a FlyingNums from the NumsFactory pool, and it returns itself there when
		// its animation ends.
		FlyingNums nums = NumsFactory.Instance.getEffect();
		GameObject numsGO = nums.gameObject;
		if(!numsGO.activeInHierarchy)
		{
			numsGO.SetActive(true);
		}
		// Parented next to the arm sprite so it moves with the flag; this overload starts 50 units
		// lower than the others.
		numsGO.transform.parent = _armSprite.transform.parent;
		numsGO.transform.localScale    = Vector3.one;
		numsGO.transform.localPosition = new Vector3(0, -50, 0);
		nums.Show(val,stype);
	}

	public void UpdateTextrueStatus(byte val)
	{

	}

	public void UpdateStatus(byte val)
	{
		FlyingNums nums = NumsFactory.Instance.getEffect();
		GameObject numsGO = nums.gameObject;
		if(!numsGO.activeInHierarchy)
		{
			numsGO.SetActive(true);
		}
		numsGO.transform.parent = _armSprite.transform.parent;
		numsGO.transform.localScale    = Vector3.one;
		numsGO.transform.localPosition = Vector3.zero;
		nums.ShowStatus(val);
	}

	public void UpdateBuff(string val, string icon)
	{
	}

	public void DeleteFlag()
	{
		// Destroys the whole flag with all its child widgets and grid clones.
		Destroy(gameObject);
	}

	internal void ShowDialog(string p)
	{
		// Starts at 0.2 scale; the tween below grows it to full size.
		sprite_Talk.gameObject.SetActive(true);
		sprite_Talk.transform.localScale = 0.2f * Vector3.one;
		label_Talk.text = p;
		// The bubble height follows the wrapped text plus 35 units of padding.
		sprite_Talk.height = label_Talk.height + 35;
		// If the bubble is already open, it snaps to full size and restarts the five-second close
		// timer instead of tweening again.
		if(isShow)
		{
			sprite_Talk.transform.localScale = Vector3.one;
			CancelInvoke("CloseDialog");
			Invoke("CloseDialog",5f);
		}
		else
		{
			TweenScale ts = TweenScale.Begin(sprite_Talk.gameObject,0.2f,Vector3.one);
			ts.method = UITweener.Method.EaseInOut;
			// The close timer is scheduled only after the grow tween finishes.
			ts.SetOnFinished(()=>
			{
				isShow = true;
				Invoke("CloseDialog",5f);
			});
		}
	}
	
	internal void CloseDialog()
	{
		TweenAlpha ta =TweenAlpha.Begin(sprite_Talk.gameObject,0.2f,0);
		ta.SetOnFinished(()=>
		{
			isShow = false;
			// Alpha is restored before hiding so the next ShowDialog starts fully visible.
			sprite_Talk.alpha = 1;
			sprite_Talk.gameObject.SetActive(false);
		});
	}

	internal void UpdateNumber(int arg2, byte arg3)
	{
		FlyingNums nums = NumsFactory.Instance.getEffect();
		GameObject numsGO = nums.gameObject;
		if(!numsGO.activeInHierarchy)
		{
			numsGO.SetActive(true);
		}
		numsGO.transform.parent = _armSprite.transform.parent;
		numsGO.transform.localScale    = Vector3.one;
		numsGO.transform.localPosition = Vector3.zero;
		nums.Show(arg2,arg3);
	}

	internal void UpdateAttrNumber(float arg2, string arg3)
	{
		FlyingNums nums = NumsFactory.Instance.getEffect();
		GameObject numsGO = nums.gameObject;
		if(!numsGO.activeInHierarchy)
		{
			numsGO.SetActive(true);
		}
		numsGO.transform.parent = _armSprite.transform.parent;
		numsGO.transform.localScale    = Vector3.one;
		numsGO.transform.localPosition = Vector3.zero;
		nums.Show(arg2,arg3);
	}
	
	public void ShowSkillText(string skillName, int time)
	{
		sprite_skillBg.gameObject.SetActive(true);
		label_skill.text = skillName;
		// The banner is shown at once; the coroutine then drives its scale and fade.
		StartCoroutine(PlaySkillText(time));
		
	}
	
	private Camera worldcamera;
	private Camera guiCamera;
	private UISprite sprite_skillBg;
	
	/// <summary>
	/// Squeezes to a tenth of its width at half alpha in 0.04 seconds, and the later phases scale
	/// with time: for time 2 it widens to 0.95 over 0.4 seconds, reaches full width over 0.6
	/// seconds, then fades out over 1 second.
	/// </summary>
	private IEnumerator PlaySkillText(int time)
	{
		TweenScale.Begin(sprite_skillBg.gameObject, 0.04f, new Vector3(0.1f, 1));
		TweenAlpha.Begin(sprite_skillBg.gameObject, 0.04f, 0.5f);
		yield return new WaitForSeconds(0.04f);
		
		TweenScale.Begin(sprite_skillBg.gameObject, 0.2f * time, new Vector3(0.95f, 1)); 
    	TweenAlpha.Begin(sprite_skillBg.gameObject, 0.2f * time, 1f);
    	yield return new WaitForSeconds(0.2f * time);
    	
    	TweenScale.Begin(sprite_skillBg.gameObject, 0.3f * time, new Vector3(1, 1));
    	yield return new WaitForSeconds(0.3f * time);
		
		TweenAlpha.Begin(sprite_skillBg.gameObject, 0.5f * time, 0f);
	}
}
