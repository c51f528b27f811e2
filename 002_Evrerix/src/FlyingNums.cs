/*
 * Pooled floating text that spells a value or words with sprite glyphs. Each Show overload or
 * ShowStatus destroys the previous glyphs, clones the Sprite1 template once per glyph, lays the
 * row out left, right or centred, then plays the alpha, position and scale tweens on this object.
 * When the scale tween finishes, the object hands itself back to NumsFactory, so a caller only
 * takes one from the pool and calls a single show method.
 */
using Civil.Modules.Battle.Mng;
using UnityEngine;
using System.Collections.Generic;

public class FlyingNums : MonoBehaviour
{
	private enum NumberType : int
	{
		BLOOD,
		POISON,
		CRITICAL
	}
	
	private GameObject sprite;
	private TweenAlpha ta;
	private TweenPosition tp;
	private TweenScale ts;

	/// <summary>
	/// Glyph clones of the current text, in left-to-right order.
	/// </summary>
	private List<GameObject> textureList = new List<GameObject>();

	private static Dictionary<string, int> mg;

	enum TextureFontLayer : int
	{
		RIGHT,
		LEFT,
		CENTEN
	}

	private void Awake()
	{
		sprite    = transform.FindChild("Sprite1").gameObject;
		ta = gameObject.GetComponent<TweenAlpha>();
		tp = gameObject.GetComponent<TweenPosition>();
		ts = gameObject.GetComponent<TweenScale>();
	}

	public void Show(string value, int stype)
	{
		int number = int.Parse(value);
		// Positive values lay out as RIGHT and all others as LEFT; stype 8 switches to poison
		// glyphs.
		TextureFontLayer tfl = (TextureFontLayer)(number > 0 ? 0 : 1);
		clearTextureFont();
		numTexture(number, stype == 8 ? NumberType.POISON : NumberType.BLOOD);
		updateTextureFontLayer(tfl);
		playTextureFontAnimation(tfl);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
		// Listeners receive this instance through the hide_hp_effect message.
		Messenger.Broadcast<FlyingNums>("hide_hp_effect",this);
	}

	internal void Show(int arg2, byte arg3)
	{	
		// Bit 0x2 marks a critical hit and bit 0x1 adds the gedang word; the baoji word is skipped
		// for a zero amount.
		bool isCrit = (arg3 & 0x0002) > 0 ;
		bool isTwo  = (arg3 & 0x0001) > 0; 
		clearTextureFont();
		if(isCrit && arg2 != 0)
		{
			addTextureFont("baoji");
		}
		if(isTwo)
		{
			addTextureFont("gedang");
		}
		// Either flag centres the row; otherwise the sign of the negated amount picks the side.
		TextureFontLayer tfl = (TextureFontLayer)((isCrit || isTwo) ? 2 : (-arg2 > 0 ? 0 : 1) );
		// The amount is negated, so arg2 120 without flags draws -120 with gongji- glyphs, laid
		// out LEFT.
		numTexture(-arg2, isCrit ? NumberType.CRITICAL : NumberType.BLOOD );
		updateTextureFontLayer(tfl);
		playTextureFontAnimation(tfl);
	}

	internal void Show(float arg2, string arg3)
	{
		string attrName = string.Empty;
		switch(arg3)
		{
			case "atk":
				attrName = "gongji";
				break;
			case "as":
				attrName = "gongsu";
				break;
			case "sd":
				attrName = "gongju";
				break;
			case "crit":
				attrName = "baoji";
				break;
			case "cthm":
				attrName = "baoshang";
				break;
			case "bk":
				attrName = "gedan";
				break;
			case "dg":
				attrName = "shanbi";
				break;
			default:
				// Any other key returns at once, drawing and animating nothing.
				return;
		}
		clearTextureFont();
		// Positive amounts take the -A sprite with zhengjia, and all others take -B with jianshao.
		addTextureFont(attrName + (arg2 > 0 ? "-A": "-B"));
		addTextureFont(arg2 > 0 ? "zhengjia" : "jianshao");
		updateTextureFontLayer(TextureFontLayer.CENTEN);
		playTextureFontAnimation(TextureFontLayer.CENTEN);
	}

	private void playTextureFontAnimation(TextureFontLayer type)
	{
		// Centred text runs for 1.8 seconds and side text for 1.
		float duration = type == TextureFontLayer.CENTEN ? 1.8f : 1;
		ta.ResetToBeginning();
		ta.duration = duration;
		ta.PlayForward();
		
		tp.ResetToBeginning();
		// Integer Random.Range excludes its upper bound: LEFT drifts x 20 to 29, RIGHT drifts -50
		// to -31, centred text stays at 0, and y rises 20 to 79.
		tp.to = new Vector3(type == TextureFontLayer.CENTEN ? 0 : (type == TextureFontLayer.LEFT ? Random.Range(20 , 30) : Random.Range(-50 , -30)), 
		                    Random.Range(20 , 80), 0);
		tp.duration = duration;
		tp.PlayForward();
		
		ts.ResetToBeginning();
		ts.duration = duration;
		
		// Returning to the pool hinges on the scale tween, so all three tweens share one duration.
		ts.SetOnFinished(() => {
			NumsFactory.Instance.AddToFactory(this);
		});
		ts.PlayForward();
	}

	internal void ShowStatus (byte val)
	{
		string res = string.Empty;
		switch(val)
		{
			case 1:
				break;
			case 2:
				break;
			case 3:
				break;
			case 4:
				break;
			case 5:
				res = "zhongdu";
				break;
			case 6:
				break;
		}
		// Only value 5 has a glyph; every other value clears the row and goes straight back to the
		// pool without animating.
		if(res.Length == 0)
		{
			clearTextureFont();
			NumsFactory.Instance.AddToFactory(this);
			return;
		}
		clearTextureFont();
		addTextureFont(res);
		updateTextureFontLayer(TextureFontLayer.CENTEN);
		playTextureFontAnimation(TextureFontLayer.CENTEN);
	}

	private void numTexture(int hp, NumberType type)
	{
		// Zero draws nothing.
		if(hp == 0)return;
		// Positives get an explicit plus and negatives keep the minus from formatting: 35 as BLOOD
		// gives zhiliao-+, zhiliao-3 and zhiliao-5.
		string numStr = (hp > 0 ? "+" : string.Empty) + hp;
		string preName = null;
		switch(type)
		{
			case NumberType.BLOOD:
				preName = (hp > 0 ? "zhiliao-":"gongji-" );
				break;
			case NumberType.CRITICAL:
				preName = "baoji-"; 
				break;
			case NumberType.POISON:
				preName = "zhongdu-";
				break;
			default:
				return;
		}
        char[] chs = numStr.ToCharArray();
		for (int i = 0; i < chs.Length; ++i)
		{
			switch (chs[i])
			{
				case '+':
				case '-':
				case '0':
				case '1':
				case '2':
				case '3':
				case '4':
				case '5':
				case '6':
				case '7':
				case '8':
				case '9':
					{
						addTextureFont(preName + chs[i]);
					}
					break;
			}
		}
	}

	private void addTextureFont(string name)
	{
		// Null or empty names add no glyph.
		if(name == null || "".Equals(name))return;
		GameObject obj = (GameObject)GameObject.Instantiate(this.sprite);
		obj.transform.parent = transform;
		obj.SetActive(true);
		obj.transform.localScale = Vector3.one;
		obj.transform.localPosition = Vector3.zero;
		textureList.Add(obj);
		UISprite sprite = obj.GetComponent<UISprite>();
		sprite.spriteName = name;
		// MakePixelPerfect sizes each glyph to its sprite's native size.
		sprite.MakePixelPerfect();
	}
	
	private void updateTextureFontLayer(TextureFontLayer tfl)
	{
		float width = 0;
		for(int i = 0; i < textureList.Count; i++)
        {
        	GameObject obj = textureList[i];
        	UISprite sprite = obj.GetComponent<UISprite>();
        	sprite.MakePixelPerfect();
        	width += sprite.width;
        }
        
        float x = 0;
		// 30 units of padding are added to the row width before aligning. Example: glyphs 20 and
		// 30 wide give 80, so CENTEN starts at -40 and centres them at -30 and -15, LEFT starts at
		// 0, and RIGHT starts at -80.
		width += 30;
        switch(tfl)
		{
			case TextureFontLayer.CENTEN:
				x = -(width / 2);
			break;

			case TextureFontLayer.LEFT:
				x = 0;
			break;
			
			case TextureFontLayer.RIGHT:
				x = -width;
			break;
		}
		
		for(int i = 0; i < textureList.Count; i++)
        {
        	GameObject obj = textureList[i];
        	UISprite sprite = obj.GetComponent<UISprite>();
        	sprite.MakePixelPerfect();
        	sprite.width  = sprite.width;
			sprite.height = sprite.height;
			obj.transform.localPosition = new Vector3(x + sprite.width / 2, 0, 0);
			x += (sprite.width);
        }
	}

	private void clearTextureFont()
	{
		// Clones are destroyed before the list is emptied so that none is left in the hierarchy.
		for(int i = textureList.Count-1; i >= 0 ; i--)
		{
			GameObject obj = textureList[i];
			Destroy(obj);
		}
		textureList.Clear();
	}
}
