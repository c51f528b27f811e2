/*
 * Skill target templates parse comma-separated key=value strings into public settings such as
 * camp, radius, unit-type lists and flags. Templet supplies the shared splitters and converters.
 * Each subclass constructor runs its own default string first and then the caller's items, so the
 * caller's values override the defaults key by key. Current and NullTarget take the same
 * constructor shape but keep no settings, because their Parse bodies are empty. None of the
 * classes here apply the parsed values to entities; they only hold them.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace Civil.Skill
{
    public class Templet
    {
        public Templet()
        {
        }
        /// <summary>
        /// Returns true only for the exact string "0"; every other string, including "1", gives
        /// false, and a null string throws. So the default nmt=0, ct=0 and mt=0 in the templates
        /// below make those flags true.
        /// </summary>
        protected bool ParseBool(string v)
        {
            return v.Equals("0") ? true : false;
        }

        /// <summary>
        /// Splits on every '=': "r=2" gives ["r","2"], an item without '=' gives a single element,
        /// and "a=b=c" gives three, of which callers read only the first two.
        /// </summary>
        public static string[] ParseParam(string v)
        {
            return v.Split('=');
        }

        protected int[] ParseInts(string v)
        {
            // The literal "null" yields {0}, not a null array, so a parsed types or notypes list
            // has at least one element.
            if (!v.Equals("null"))
            {
                // Values are separated by single spaces, so "1 2 3" gives {1,2,3}; two spaces in a
                // row produce an empty entry, and int.Parse then throws.
                string[] 值 = v.Split(' ');
                int length = 值.Length;
                // The result has one slot per space-separated piece, filled in order.
                int[] 结果 = new int[length];
                for (int i = 0; i < length; ++i)
                {
                    结果[i] = int.Parse(值[i]);
                }
                return 结果;
            }
            else
            {
                return new int[] { 0 };
            }
        }

        /// <summary>
        /// Splits a template string on commas into key=value items; a trailing comma leaves an
        /// empty item, which has no '=' and makes the subclass Build throw on 值[1].
        /// </summary>
        public static string[] ParseItems(string v)
        {
            return v.Split(',');
        }

        //判断value是否在数组ary里
        public bool IsInAry(int value, int[] ary)
        {
            // A null array counts as not containing the value; a list parsed from "null" is {0},
            // so IsInAry(0, that list) is true.
            if (ary != null && ary.Contains(value))
                return true;
            return false;
        }
    }
    //自己和敌人或者自己和己方人没有重合才算命中
    public class Atr : Templet
    {
        public int r;//半径
        public int camp;//0全部 1敌人 2己方
        public int[] types;//null没判断 1 2 3兵种 
        public bool nmt;//自己不命中目标
        public bool ct;//中心不重合


        public Atr(String[] data)
        {
            // The template supplies r=2, camp=0, types={0}, and nmt and ct true; the sc item
            // matches no case and is ignored.
            Parse(data, "sc=atr,r=2,camp=0,types=null,nmt=0,ct=0");
        }
        #region  解析字符串
        private void Parse(String[] data, String templet = "sc=atr,r=2,camp=0,types=null,nmt=0,ct=0")//解析调用 模板，数据
        {
            // Defaults are applied before data, so a data item like r=5 overrides r=2; each data
            // element is treated as one key=value item and is not split on commas.
            Build(templet);
            Build(data);
        }



        private void Build(String data)//创建
        {
            Build(ParseItems(data));
        }
        /// <summary>
        /// This overload takes a string array rather than IEnumerable, but it handles items the
        /// same way; each item must contain '=' or 值[1] throws.
        /// </summary>
        private void Build(String[] ary)
        {
            for (int i = 0; i < ary.Length; ++i)
            {
                String[] 值 = ParseParam(ary[i]);
                String v = 值[1];
                // Keys with no case, including sc, leave every field unchanged, and a repeated key
                // takes its last value.
                switch (值[0])
                {
                    case "r": r = int.Parse(v); break;
                    case "camp": camp = int.Parse(v); break;
                    case "types": types = ParseInts(v); break;
                    case "nmt": nmt = ParseBool(v); break;
                    case "ct": ct = ParseBool(v); break;
                }
            }
        }

        #endregion
    }
    //自己和敌人或者自己和己方人没有重合才算命中
    //可以指定兵种
    public class At : Templet
    {
        public int camp;//0全部 1敌人 2己方
        public int type;//1 2 3兵种 
        public int[] notypes;//不算上的兵种


        public At(String[] data)
        {
            // type=0 in the template sets type to 0, and notypes=null becomes {0} through
            // ParseInts.
            Parse(data, "sc=at,camp=0,type=0,notypes=null");
        }
        #region  解析字符串
        private void Parse(String[] data, String templet = "sc=at,camp=0,type=0,notypes=null")//解析调用 模板，数据
        {
            Build(templet);
            Build(data);
        }



        private void Build(String data)//创建
        {
            Build(ParseItems(data));
        }
        private void Build(IEnumerable<String> ary)
        {
            foreach (string item in ary)
            {
                String[] 值 = ParseParam(item);
                String v = 值[1];
                // At has a single type rather than a types list; a data item type=2 replaces the
                // default 0.
                switch (值[0])
                {
                    case "camp": camp = int.Parse(v); break;
                    case "type": type = int.Parse(v); break;
                    case "notypes": notypes = ParseInts(v); break;
                }
            }
        }

        #endregion
    }

    //自己以外的单位
    public class Cnt : Templet
    {
        public int camp;//0全部 1敌人 2己方
        public int type;//1 2 3兵种 
        public int[] notypes;//不算上的兵种
        public bool mt;//自己命中目标


        public Cnt(String[] data)
        {
            // The template has no type item, although the switch below reads type, so type stays 0
            // unless data sets it; mt=0 makes mt true.
            Parse(data, "sc=cnt,camp=0,notypes=null,mt=0");
        }
        #region  解析字符串
        private void Parse(String[] data, String templet = "sc=cnt,camp=0,notypes=null,mt=0")//解析调用 模板，数据
        {
            Build(templet);
            Build(data);
        }

       
        private void Build(String data)//创建
        {
            Build(ParseItems(data));
        }
        private void Build(IEnumerable<String> ary)
        {
            foreach (string item in ary)
            {
                String[] 值 = ParseParam(item);
                String v = 值[1];
                switch (值[0])
                {
                    case "camp": camp = int.Parse(v); break;
                    case "type": type = int.Parse(v); break;
                    case "notypes": notypes = ParseInts(v); break;
                    case "mt": mt = ParseBool(v); break;
                }
            }
        }

        #endregion
    }

    //自己不在范围内
    public class Ct : Templet
    {
        public int camp;//0全部 1敌人 2己方
        public int[] types;//null没判断 1 2 3兵种 
        public bool mt;//自己命中目标

        public Ct(String[] data)
        {
            // types=null becomes {0} and mt=0 makes mt true; Ct has no type key.
            Parse(data, "sc=ct,camp=0,types=null,mt=0");
        }
        #region  解析字符串
        private void Parse(String[] data, String templet = "sc=ct,camp=0,types=null,mt=0")//解析调用 模板，数据
        {
            Build(templet);
            Build(data);
        }


        private void Build(String data)//创建
        {
            Build(ParseItems(data));
        }
        private void Build(IEnumerable<String> ary)
        {
            foreach (string item in ary)
            {
                String[] 值 = ParseParam(item);
                String v = 值[1];
                switch (值[0])
                {
                    case "camp": camp = int.Parse(v); break;
                    case "types": types = ParseInts(v); break;

                    case "mt": mt = ParseBool(v); break;
                }
            }
        }

        #endregion
    }


    //自己和敌人或者自己和己方人没有重合才算命中
    //不命中指定兵种
    public class Cxyr : Templet
    {
        public int r;//半径
        public int camp;//0全部 1敌人 2己方
        public int[] types;//null没判断 1 2 3兵种 
        public int[] notypes;//不算上的兵种
        public bool nmt;//自己不命中目标


        public Cxyr(String[] data)
        {
            // Both lists start as {0} from the literal null, nmt starts true, and r defaults to 2.
            Parse(data, "sc=cxyr,r=2,camp=0,types=null,notypes=null,nmt=0");
        }
        #region  解析字符串
        private void Parse(String[] data, String templet = "sc=cxyr,r=2,camp=0,types=null,notypes=null,nmt=0")//解析调用 模板，数据
        {
            Build(templet);
            Build(data);
        }


        private void Build(String data)//创建
        {
            Build(ParseItems(data));
        }
        private void Build(IEnumerable<String> ary)
        {
            foreach (string item in ary)
            {
                String[] 值 = ParseParam(item);
                String v = 值[1];
                switch (值[0])
                {
                    case "r": r = int.Parse(v); break;
                    case "camp": camp = int.Parse(v); break;
                    case "types": types = ParseInts(v); break;
                    case "notypes": notypes = ParseInts(v); break;
                    case "nmt": nmt = ParseBool(v); break;
                }
            }
        }

        #endregion
    }

    //目标和敌人或者自己和己方人没有重合才算命中
    public class Ctr : Templet
    {
        public int r;//半径
        public int camp;//0全部 1敌人 2己方
        public int[] types;//null没判断 1 2 3兵种 
        public bool nmt;//自己不命中目标
        public bool ct;//中心不重合


        public Ctr(String[] data)
        {
            // Same defaults as Atr: r=2, camp=0, types={0}, and nmt and ct true.
            Parse(data, "sc=ctr,r=2,camp=0,types=null,nmt=0,ct=0");
        }
        #region  解析字符串
        private void Parse(String[] data, String templet = "sc=ctr,r=2,camp=0,types=null,nmt=0,ct=0")//解析调用 模板，数据
        {
            Build(templet);
            Build(data);
        }

        

        private void Build(String data)//创建
        {
            Build(ParseItems(data));
        }
        private void Build(IEnumerable<String> ary)
        {
            foreach (string item in ary)
            {
                String[] 值 = ParseParam(item);
                String v = 值[1];
                switch (值[0])
                {
                    case "r": r = int.Parse(v); break;
                    case "camp": camp = int.Parse(v); break;
                    case "types": types = ParseInts(v); break;
                    case "nmt": nmt = ParseBool(v); break;
                    case "ct": ct = ParseBool(v); break;
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Does not derive from Templet and stores nothing; the data passed to the constructor is
    /// discarded.
    /// </summary>
    public class Current
    {
        public Current(String[] data)
        {
            Parse(data, "sc=current");
        }
        /// <summary>
        ///解析某个模板试用
        /// </summary>
        public void Parse(String[] data, String templet = "sc=current")
        { }
    }

    //主将支持自己兵种
    public class Self : Templet
    {
        public int[] troops;//非主将的兵种
        public int skill;//命中技能
        public Self(String[] data)
        {
            // troops becomes {0} from the literal null, and skill starts at 0.
            Parse(data, "sc=self,troops=null,skill=0");
        }
        #region  解析字符串
        private void Parse(String[] data, String templet = "sc=self,troops=null,skill=0")//解析调用 模板，数据
        {
            Build(templet);
            Build(data);
        }
        private void Build(String data)//创建
        {
            Build(ParseItems(data));
        }
        private void Build(IEnumerable<String> ary)
        {
            foreach (string item in ary)
            {
                String[] 值 = ParseParam(item);
                String v = 值[1];
                switch (值[0])
                {
                    case "troops": troops = ParseInts(v); break;
                    case "skill": skill = int.Parse(v); break;
                }
            }
        }

        #endregion
    }

    //可指定兵种也可不指定
    public class Rt : Templet
    {
        public int camp;//0全部 1敌人 2己方
        public int[] types;//1 2 3兵种 
        public int[] notypes;//不算上的兵种
        public bool mt;//自己命中目标
        public int numb;//目标个数


        public Rt(String[] data)
        {
            // numb starts at 1 and a data item such as numb=3 replaces it; types and notypes start
            // as {0}.
            Parse(data, "sc=rt,camp=0,types=null,notypes=null,mt=0,numb=1");
        }
        #region  解析字符串
        private void Parse(String[] data, String templet = "sc=rt,camp=0,types=null,notypes=null,mt=0,numb=1")//解析调用 模板，数据
        {
            Build(templet);
            Build(data);
        }



        private void Build(String data)//创建
        {
            Build(ParseItems(data));
        }
        private void Build(IEnumerable<String> ary)
        {
            foreach (string item in ary)
            {
                String[] 值 = ParseParam(item);
                String v = 值[1];
                // Example: data {"camp=1","numb=3"} after the template leaves types and notypes
                // {0}, mt true, camp 1 and numb 3.
                switch (值[0])
                {
                    case "camp": camp = int.Parse(v); break;
                    case "types": types = ParseInts(v); break;
                    case "notypes": notypes = ParseInts(v); break;
                    case "mt": mt = ParseBool(v); break;
                    case "numb": numb = int.Parse(v); break;
                }
            }
        }

        #endregion
    }

    //无目标
    public class NullTarget
    {
        /// <summary>
        /// Parse is called with only the data, so it uses the default sc=nulltarget, and it reads
        /// neither value.
        /// </summary>
        public NullTarget(String[] data)
        {
            Parse(data);
        }
        /// <summary>
        ///解析某个模板试用
        /// </summary>
        public void Parse(String[] data, String templet = "sc=nulltarget")
        {
        }
    }


    /// <summary>
    /// 确定了范围指定了目标
    /// </summary>
    
    //被点击到的目标在指定范围内
    public class ClientPr : Templet
    {

        public int camp;//0全部 1敌人 2己方
        public int r; //距离
        public ClientPr(String[] data)
        {
            // Defaults are r=0 and camp=0, so without data the distance is zero and camp is 0.
            Parse(data, "sc=client_pr,r=0,camp=0");
        }

        #region  解析字符串
        private void Parse(String[] data, String templet = "sc=client_pr,r=0,camp=0")//解析调用 模板，数据
        {
            Build(templet);
            Build(data);
        }
        private void Build(String data)//创建
        {
            Build(ParseItems(data));
        }
        private void Build(IEnumerable<String> ary)
        {
            foreach (string item in ary)
            {
                String[] 值 = ParseParam(item);
                String v = 值[1];
                switch (值[0])
                {
                    case "camp": camp = int.Parse(v); break;
                    case "r": r = int.Parse(v); break;
                }
            }
        }

        #endregion
    }


}
