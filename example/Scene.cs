using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// What the engine's editor would hold: helpers that build scene objects in code, as the scene
/// files would.
/// </summary>
public static class Scene
{
	// A UI object with a RectTransform, under parent when one is given.
	public static GameObject Go(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<RectTransform>();
		if (parent != null)
			go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	public static T Add<T>(GameObject go, Action<T> init = null) where T : Component
	{
		T component = go.AddComponent<T>();
		if (init != null)
			init(component);
		return component;
	}

	public static T Add<T>(string name, GameObject parent, Action<T> init = null) where T : Component
	{
		return Add(Go(name, parent), init);
	}

	public static Text Label(string name, GameObject parent, string text = "")
	{
		return Add<Text>(name, parent, t => t.text = text);
	}

	public static TextMeshProUGUI Tmp(string name, GameObject parent, string text = "")
	{
		return Add<TextMeshProUGUI>(name, parent, t => t.text = text);
	}

	public static Image Picture(string name, GameObject parent, string sprite = null)
	{
		return Add<Image>(name, parent, i => { if (sprite != null) i.sprite = Resources.Load<Sprite>(sprite); });
	}

	// A text that LanguageController translates.
	public static TranslateText Title(GameObject parent, Translation translation, bool bAllCaps = true)
	{
		Text text = Label("Title", parent);
		return Add<TranslateText>(text.gameObject, t => { t.myTranslation = translation; t.myText = text; t.bAllCaps = bAllCaps; });
	}

	// A screen: an always active holder that follows the menu state (MenuStateDelegate and
	// ShowUI), and the panel under it that is shown in those states.
	public static GameObject Panel(string name, params MenuState[] states)
	{
		GameObject holder = Go(name + "Screen");
		GameObject panel = Go(name, holder);
		MenuStateDelegate msd = Add<MenuStateDelegate>(holder, m => m.myStates = states);
		Add<ShowUI>(holder, s => { s.MSD = msd; s.goPanel = panel; });
		return panel;
	}

	public static AnimationClip Clip(string name, float length, string function = null, float time = 0f)
	{
		AnimationClip clip = new AnimationClip { name = name, length = length };
		if (function != null)
			clip.AddEvent(new AnimationEvent { functionName = function, time = time });
		return clip;
	}

	public static Sprite Art(string path)
	{
		return Resources.Load<Sprite>(path);
	}
}
