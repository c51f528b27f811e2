/*
 * Renders one castellan log row: UpdateInfo(ListPraise) turns a praise record into coloured text
 * and a clock time, then hands both to the two-string UpdateInfo that writes the labels.
 */
using UnityEngine;
using System;

public class Castellan {

	public Transform transform;

	private UILabel label_content;

	private UILabel label_time;

	public ListPraise Praise;

	public Castellan(Transform trans){
		transform = trans;
		label_content = transform.Find("Label_Content").GetComponent<UILabel>();
		label_time = transform.Find("Label_Time").GetComponent<UILabel>();
	}

	public void UpdateInfo(string content, string time){
		label_content.text = content;
		label_time.text = time;
	}

	public void UpdateInfo(ListPraise praise){
		Praise = praise;
		// The epoch is shifted into local time and Praise.time is added as seconds (times
		// 10,000,000 ticks); for example 3661 adds 1 h 1 min 1 s, and only hour, minute and second
		// are shown.
		DateTime ConvertTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970,1,1));
		long lTime = Praise.time*10000000L;
		TimeSpan toNow = new TimeSpan(lTime);
		DateTime targetDt = ConvertTime.Add(toNow);
		string time2 = targetDt.ToString("HH:mm:ss");//字符串时分秒  

		string content = string.Empty;
		// Only 1 counts as praise (green, diamond amount); any other value uses the red text with
		// the tili amount.
		if(Praise.isPraise == 1){
			content = string.Format(LS.Str("file_cs_CityWarCastellan_1"), Praise.playerName, Praise.diamond);
			content = Util.Instance.GetStringColor (content, ColorType.Green);
		}else{
			content = string.Format(LS.Str("file_cs_CityWarCastellan_2"), Praise.playerName, Praise.tili);
			content = Util.Instance.GetStringColor (content, ColorType.Red);
		}

		UpdateInfo(content, time2);
	}
}
