using UnityEngine;
using Civil.Const;

/// <summary>
/// State for the diamond-digging mini-game, filled from two server messages.
/// </summary>
public class ScoopDiamondVO :IDispose {
   
	private int times;				//挖钻次数
	private int freeTimes;			//免费次数
	private float cdTime;			//cd时间
	private long harm;				//伤害
	private double percentage;		//摧毁百分比

	public ScoopDiamondVO ()
	{
	}

	/// <summary>
	/// 挖钻次数
	/// </summary>
	public int Times {
				get {
						return this.times;
				}
		}

	/// <summary>
	/// 免费次数
	/// </summary>
	public int FreeTimes {
				get {
						return this.freeTimes;
				}
		}

	/// <summary>
	/// cd时间
	/// </summary>
	public float CDTimes {
				get {
						return this.cdTime;
				}
		}

	/// <summary>
	/// 伤害
	/// </summary>
	public long Harm {
				get {
						return this.harm;
				}
		}

	/// <summary>
	/// 摧毁百分比
	/// </summary>
	public double Percentage {
				get {
						return this.percentage;
				}
		}

	/// <summary>
	/// 挖钻数据初始化、返回
	/// </summary>
	/// <param name="value">信息数据.</param>
	public void BattleDiamondData(C2058_GC_BATTLE_DIGDIAMOND_SYSTEM value)
	{
		this.times = value.times;
		this.freeTimes = value.freeTimes;
		this.cdTime = value.cdTime;
	}

	/// <summary>
	/// 挖钻战情数据返回
	/// </summary>
	/// <param name="value">信息数据.</param>
	public void BattleFightFinshData(C2058_GC_BATTLE_DIGDIAMOND_FIGHT_FINSH value)
	{
		this.harm = value.damage;
		// The server sends a fraction, and it is kept here as a percent: 0.25 becomes 25.
		this.percentage = value.percentage * 100;
	}
}
