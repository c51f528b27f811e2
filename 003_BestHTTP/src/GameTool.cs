/*
 * General static helpers for the game. They cover digit extraction, a sensitive-word check against
 * the "filter_name_string" table, and XML loading through Mono's SecurityParser from a file, a
 * loaded asset or Resources. Other helpers convert world and UI positions to UI coordinates,
 * animate an item flying to the bag with LeanTween, copy or move directory trees recursively, and
 * search a transform tree by name.
 */
using System.IO;
using UnityEngine;
using System.Text;
using System.Security;
using Mono.Xml;

using System;

using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;

/// <summary>
/// 整个游戏的工具类
/// 1. Xml 文件的帮助类
/// 2. FileStream文件的帮助类
/// </summary>
public class GameTool {

    public static int GetIntFromString(string str)
    {
        int result = 0;
        if (!string.IsNullOrEmpty(str))
        {
            // Removes every character that is not a digit or '.'. For example, "abc12" becomes
            // "12" and parses to 12, while "Lv.12" becomes ".12", which int.TryParse rejects,
            // giving 0. A minus sign is stripped too, so "-5" yields 5; null, empty or "1.2.3"
            // yield 0.
            str = Regex.Replace(str, @"[^\d.\d]", "");
            if (Regex.IsMatch(str, @"^[+-]?\d*[.]?\d*$"))
            {
                if (!int.TryParse(str, out result))
                {
                    result = 0;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Returns true as soon as any table entry's info text occurs anywhere in str. If the table is
    /// missing, it logs an error and returns false.
    /// </summary>
    public static bool HasSensitiveWord(string str)
    {
        var mgc = DATA.GetItemsByFilename("filter_name_string") as Dictionary<int, object>;
        if (mgc == null)
        {
            Debug.LogError("敏感词库文件错误");
            return false;
        }

        var datas = mgc.Values.ToArray();
        bool result = false;
        for (int i = 0; i < datas.Length; i++)
        {
            var obj = datas[i];
            string info = (obj as Filter_name_stringData).info;
            if (str.Contains(info))
            {
                result = true;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Only broadcasts the localized error message; the caller gets no result back.
    /// </summary>
    public static void CheckSensitiveWord(string str)
    {
        if (HasSensitiveWord(str))
        {
            Messenger.Broadcast<string>(GameEvent.ge_error_info_string.ToString(),LS.Str("file_cs_GameTool_0"));
        }
    }

    /// <summary>
    /// 读取Xml文件
    /// </summary>
    /// <param name="filepath">包含路径和拓展名称的路径名</param>
    /// <returns>返回SecurityElement格式的xml</returns>
    public static SecurityElement LoadXmlFile(string filepath)
    {
        SecurityParser sp = new SecurityParser();
        try
        {
            // Reads the bytes, decodes them as UTF-8 and parses them. On any failure it logs the
            // path and rethrows, so callers still see the exception.
            sp.LoadXml(Encoding.UTF8.GetString(FileUtility.GetBytes(filepath)));
        }
        catch(Exception e)
        {
            Debug.LogError("Loadxmlfile error:" + filepath);
            throw e;
        }

        SecurityElement sec = sp.ToXml();
        return sec;
    }

    /// <summary>
    /// 创建空的Xml文件
    /// </summary>
    /// <param name="path">包含路径和文件名的路径名</param>
    public static void SaveXmlFile(SecurityElement element, string path)
    {
        // Creates the file, or truncates an existing one to zero length, and closes it
        // immediately.
        using (File.Create(path)){

        }
    }

    /// <summary>
    /// 通过核心Asset加载Xml文件
    /// </summary>
    /// <param name="path">文件名</param>
    /// <returns>返回SecurityElement格式的xml</returns>
    public static SecurityElement LoadXmlAsset(string path)
    {
        string s = ResourceLoader.LoadText(path);
        SecurityParser sp = new SecurityParser();
        sp.LoadXml(s);
        SecurityElement sec = sp.ToXml();
        return sec;
    }

    /// <summary>
    /// 通过Resource自带资源管理加载Xml文件
    /// </summary>
    /// <param name="path">文件名</param>
    /// <returns>返回SecurityElement格式的xml</returns>
    public static SecurityElement LoadXmlAssetFromResource(string path)
    {
        TextAsset ta = (TextAsset)ResourceLoader.LoadFromResources(path);
        SecurityParser sp = new SecurityParser();
        sp.LoadXml(ta.text);
        SecurityElement sec = sp.ToXml();
        return sec;
    }

    /// <summary>
    /// 世界坐标转UI的屏幕坐标, 这个方法是真实的三维坐标转二维坐标
    /// </summary>
    public static Vector3 WorldToScreenPoint(Vector3 position)
    {
        // Converts Camera.main screen pixels into UI units by dividing by UITool's scale factors,
        // then raises y by 50 units.
        Vector3 pos = Camera.main.WorldToScreenPoint(position);
        //原始屏幕顶点
        pos = new Vector3(pos.x / UITool.ScreenScaleX, pos.y / UITool.ScreenScaleY + 50f);
        return pos;
    }
    
    /// <summary>
    /// UI 转屏坐标, 根据游戏UI 坐标系统
    /// </summary>
    public static Vector3 UIWorldToScreenPoint(Vector3 position)
    {
        Vector3 pos = UICamera.mainCamera.WorldToScreenPoint(position);
        // Applies the same scaling, then subtracts half the screen size so that (0, 0) sits at the
        // screen center.
        pos = new Vector3(pos.x / UITool.ScreenScaleX - Screen.width * 0.5f, pos.y / UITool.ScreenScaleY - Screen.height * 0.5f);
        return pos;
    }
    
    /// <summary>
    /// 装备飞向背包
    /// </summary>
    public static void ItemFlyToBag(GameObject go)
    {
        //coding the position of bag
        Vector3 toPos = new Vector3(520f, -306);
        // Parents the copy under the first registered UIPanel; this throws if no panel exists.
        GameObject parent = UIPanel.list[0].gameObject;
        
        //调整坐标后, 现在都支持任意UIpanel的飞向背包了
        GameObject copy = NGUITools.AddChild(parent, go);
        copy.transform.localPosition = go.transform.localPosition;
        
        // anim
        LeanTween.moveLocal(copy, Vector3.zero, 0.3f).setDelay(0.5f).setEase(LeanTweenType.easeOutQuart);
        LeanTween.moveLocal(copy, toPos, 0.5f).setDelay(2f).setEase(LeanTweenType.easeInBack).onComplete = () => { UnityEngine.Object.Destroy(copy); };
        LeanTween.scale(copy, new Vector3(1.1f, 1.1f, 1.1f), 0.3f).setLoopPingPong().setRepeat(3).setDelay(0.8f);
        LeanTween.scale(copy, new Vector3(0.3f, 0.3f, 0.3f), 0.3f).setDelay(2.1f);
    }


    public static void CopyDir(string fromDir, string toDir, string ext = null)
    {
        if (!Directory.Exists(fromDir))
            return;

        if (!Directory.Exists(toDir))
        {
            Directory.CreateDirectory(toDir);
        }

        string[] files = Directory.GetFiles(fromDir);
        foreach (string formFileName in files)
        {
            // Skips files whose extension, including the dot, equals ext, e.g. ".meta". With ext
            // null no file is skipped, because Path.GetExtension returns an empty string rather
            // than null.
            if (Path.GetExtension(formFileName) == ext)
                continue;

            string fileName = Path.GetFileName(formFileName);
            string toFileName = Path.Combine(toDir, fileName);
            // Overwrites any existing file of the same name in the target.
            File.Copy(formFileName, toFileName, true);
        }

        string[] fromDirs = Directory.GetDirectories(fromDir);
        foreach (string fromDirName in fromDirs)
        {
            string name = Path.GetFileName(fromDirName);
            string toDirName = Path.Combine(toDir, name);
            // Recurses into each subdirectory, applying the same exclusion.
            CopyDir(fromDirName, toDirName, ext);
        }
    }

    public static void MoveDir(string fromDir, string toDir)
    {
        if (!Directory.Exists(fromDir))
            return;

        CopyDir(fromDir, toDir);
        // The source tree is deleted only after the copy has finished; this copy excludes no
        // extension.
        Directory.Delete(fromDir, true);
    }

	/// <summary>
	/// Depth-first, pre-order search that returns the first match, which can be tran itself. It
	/// returns null if name or tran is null or nothing matches.
	/// </summary>
	public static Transform FindByName(Transform tran, string name)
	{
		if (name == null || tran == null)
		{
			return null;
		}

		if (name.Equals(tran.gameObject.name))
		{
			return tran;
		}

		for (var i = 0; i < tran.childCount; i++)
		{
			var child = tran.GetChild(i);
			var result = FindByName(child, name);
			if (result != null)
			{
				return result;
			}
		}

		return null;
	}
}
