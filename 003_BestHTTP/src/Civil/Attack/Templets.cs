/*
 * Attack-range templates turn key=value strings into shape settings and choose which entities an
 * attack hits. Each shape's constructor applies its built-in default string first and the caller's
 * items second, so caller values override the defaults. FindHiters then takes the candidates
 * filtered by camp and narrows them by shape through AttackUtil. The base class and One return
 * only the given target.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Evrerix.Entity;
namespace Civil.Attack
{

    /// <summary>
    /// 攻击范围基础
    /// </summary>
    public class AttackTemple : Civil.Skill.Templet
    {
        public AttackTemple()
        { }

        /// <summary>
        /// 根据阵营类型返回列表
        /// camp  0所有单位 1敌人 2己方
        /// </summary>
        protected List<IEntityBase> GetTargetsByCamp(IEntityBase owner, int camp)
        {
            // camp 0 gives all units and 2 gives the own side; any other value, including 1 or an
            // unknown number, falls through to the enemy list.
            switch (camp)
            {
                case 0:
                    return owner.FindAllList();
                case 2:
                    return owner.FindOurList();
                default:
                    return owner.FindEnemyList();
            }
        }

        //根据攻击范围获得受击目标
        public virtual List<IEntityBase> FindHiters(IEntityBase owner, IEntityBase target)
        {
            // No range check is made here: the hit list is just the target itself, even when
            // target is null, and One inherits this.
            List<IEntityBase> List = new List<IEntityBase>();
            List.Add(target);
            return List;
        }
    }

    //直线
    public class Line : AttackTemple
    {

        public int camp = 1;
        public int lenght = 20;
        public Line(string[] data)
        {
            Parse(data, "sc=LINE,l=20,camp=1");
        }

        #region  解析字符串
        private void Parse(String[] data, String templet = "sc=LINE,l=20,camp=1")//解析调用 模板，数据
        {
            // Order matters: the template fills in the defaults, and each data element then
            // overrides them, so a later item with the same key wins.
            Build(templet);
            // Each data element is taken as a single key=value item; unlike the template string,
            // it is not split on commas.
            Build(data);
        }


        private void Build(String data)//创建
        {
            Build(Civil.Skill.Templet.ParseItems(data));
        }
        private void Build(IEnumerable<String> ary)
        {
            foreach (string item in ary)
            {
                // Each item must contain '=' or 值[1] throws; keys with no case, such as sc, are
                // skipped, and a non-numeric value makes int.Parse throw.
                String[] 值 = Civil.Skill.Templet.ParseParam(item);
                String v = 值[1];
                switch (值[0])
                {
                    case "camp": camp = int.Parse(v); break;
                    case "l": lenght = int.Parse(v); break;
                }
            }
        }

        #endregion

        //根据攻击范围获得受击目标
        public override List<IEntityBase> FindHiters(IEntityBase owner, IEntityBase target)
        {
            // Candidates are filtered by camp before the line test, and lenght is passed on as the
            // line length.
            return AttackUtil.FindTargetsLine(owner, target, GetTargetsByCamp(owner, camp), lenght);
        }
    }

    //点
	public class One : AttackTemple
	{

		public int camp=1;
		/// <summary>
		/// The data array is ignored, so camp stays 1 and the inherited FindHiters returns only the
		/// target.
		/// </summary>
		public One(string[] data)
		{
		}
		
	}

    //矩形
    public class Rectangle : AttackTemple
    {

        public int camp = 1;
        public int width = 20;
        public int height = 5;
        public Rectangle(string[] data)
        {
            Parse(data, "sc=RECTANGLE,l=20,w=5,camp=1");
        }

        #region  解析字符串
        private void Parse(String[] data, String templet = "sc=RECTANGLE,l=20,w=5,camp=1")//解析调用 模板，数据
        {
            Build(templet);
            Build(data);
        }


        private void Build(String data)//创建
        {
            Build(Civil.Skill.Templet.ParseItems(data));
        }
        private void Build(IEnumerable<String> ary)
        {
            foreach (string item in ary)
            {
                String[] 值 = Civil.Skill.Templet.ParseParam(item);
                String v = 值[1];
                switch (值[0])
                {
                    case "camp": camp = int.Parse(v); break;
                    // Key l sets width and key w sets height, so the default template gives width
                    // 20 and height 5.
                    case "l": width = int.Parse(v); break;
                    case "w": height = int.Parse(v); break;
                }
            }
        }

        #endregion

        //根据攻击范围获得受击目标
        public override List<IEntityBase> FindHiters(IEntityBase owner, IEntityBase target)
        {
            return AttackUtil.FindTargetsRectangle(owner, target, GetTargetsByCamp(owner, camp), width, height);
        }
    }

    //圆形
    public class Round : AttackTemple
    {

        public int camp = 1;
        public int radius = 20;
        public Round(string[] data)
        {
            Parse(data, "sc=ROUND,r=20,cmap=1");
        }

        #region  解析字符串
        private void Parse(String[] data, String templet = "sc=ROUND,r=20,cmap=1")//解析调用 模板，数据
        {
            Build(templet);
            Build(data);
        }


        private void Build(String data)//创建
        {
            Build(Civil.Skill.Templet.ParseItems(data));
        }
        private void Build(IEnumerable<String> ary)
        {
            foreach (string item in ary)
            {
                String[] 值 = Civil.Skill.Templet.ParseParam(item);
                String v = 值[1];
                switch (值[0])
                {
                    case "camp": camp = int.Parse(v); break;
                    case "r": radius = int.Parse(v); break;
                }
            }
        }

        #endregion

        //根据攻击范围获得受击目标
        public override List<IEntityBase> FindHiters(IEntityBase owner, IEntityBase target)
        {
            return AttackUtil.FindTargetsRound(owner, target, GetTargetsByCamp(owner, camp), radius);
        }
    }

   
}
