// Stand-in for the NGUI widget library: a small working replacement with the widgets and calls
// the scripts use. Nothing is drawn; widgets keep their values for the host to read.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}
}

public class UISpriteData
{
	public string name;
}

public class UIAtlas
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();
}

public class UISprite : UIWidget
{
	public string spriteName;
	public UIAtlas atlas;
}

public class UILabel : UIWidget
{
	public string text;
}

public class UISlider : MonoBehaviour
{
	public float value;
}

/// <summary>
/// Reposition lays the active children out in a row, in order, cellWidth apart.
/// </summary>
public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;

	public void Reposition()
	{
		int index = 0;
		foreach (Transform child in transform)
		{
			if (!child.gameObject.activeSelf)
				continue;
			child.position = transform.position + new Vector3(cellWidth * index, 0, 0);
			index++;
		}
	}
}

public class EventDelegate
{
	public delegate void Callback();

	private Callback _callback;

	public static void Add(List<EventDelegate> list, Callback callback)
	{
		EventDelegate eventDelegate = new EventDelegate();
		eventDelegate._callback = callback;
		list.Add(eventDelegate);
	}

	internal static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate eventDelegate in list.ToArray())
			eventDelegate._callback();
	}
}

/// <summary>
/// Setting value runs onChange with current set to this list.
/// </summary>
public class UIPopupList : MonoBehaviour
{
	public static UIPopupList current;

	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	private string _value;

	public string value
	{
		get { return _value; }
		set
		{
			_value = value;
			current = this;
			EventDelegate.Execute(onChange);
		}
	}
}

public static class Localization
{
	public static string[] knownLanguages;
	public static string language;
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}
}

/// <summary>
/// Moves the alpha of the widget on its object to the target over the duration, frame by frame.
/// </summary>
public class TweenAlpha : MonoBehaviour
{
	private UIWidget _widget;
	private float _from;
	private float _to;
	private float _duration;
	private float _elapsed;

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
		tween._widget = go.GetComponent<UIWidget>();
		tween._from = tween._widget.alpha;
		tween._to = alpha;
		tween._duration = duration;
		tween._elapsed = 0;
		tween.enabled = true;
		return tween;
	}

	void Update()
	{
		_elapsed += Time.deltaTime;
		float factor = _duration > 0 ? _elapsed / _duration : 1;
		if (factor >= 1)
		{
			factor = 1;
			enabled = false;
		}
		_widget.alpha = _from + (_to - _from) * factor;
	}
}

/// <summary>
/// Steps the name of the sprite on its object through its atlas's sprites, framesPerSecond a
/// second; without loop it stops at the last.
/// </summary>
public class UISpriteAnimation : MonoBehaviour
{
	public int framesPerSecond = 30;
	public bool loop = true;
	private UISprite _sprite;
	private int _index;
	private float _delta;

	void Start()
	{
		_sprite = GetComponent<UISprite>();
	}

	void Update()
	{
		List<UISpriteData> sprites = _sprite.atlas.spriteList;
		_delta += Time.deltaTime;
		float rate = 1f / framesPerSecond;
		while (_delta >= rate && enabled)
		{
			_delta -= rate;
			if (_index + 1 < sprites.Count)
				_index++;
			else if (loop)
				_index = 0;
			else
				enabled = false;
			_sprite.spriteName = sprites[_index].name;
		}
	}
}

public class UIPanel : MonoBehaviour
{
}

public class UITextList : MonoBehaviour
{
}

public class UIAnchor : MonoBehaviour
{
}

public class UIInput : MonoBehaviour
{
}
