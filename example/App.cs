/*
 * Drives the example from text commands. Start registers two level builders by name, loads "UI"
 * and steps once. Each Run line is split into a verb and its remainder, then sent to engine input,
 * to the tracker, or to a SendMessage on a named active object, and is followed by RunSeconds.
 * Find and Active walk the live hierarchy depth first in root and child order, so a "#n" suffix
 * counts matches in that order. Screen renders the same hierarchy as indented text, keeping only
 * active objects that show something or have a descendant that does.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// The host: registers the levels, loads "UI", feeds commands as input and prints the screen.
/// </summary>
public static class App
{
	public static void Start()
	{
		EngineHost.RegisterLevel("UI", UILevel.Build);
		EngineHost.RegisterLevel("Scan", ScanLevel.Build);
		EngineHost.LoadLevel("UI");
		EngineHost.Step();
	}

	// Runs one command, then a second of frames (or the seconds asked for by wait).
	public static void Run(string line)
	{
		// Splitting with a count of 2 keeps everything after the first space in one piece. So
		// "load Scan" gives verb "load" and rest "Scan", while "Title SetText a b" keeps "SetText
		// a b" for the default case. rest is null when the line is only a verb.
		string[] words = line.Trim().Split(' ', 2);
		string rest = words.Length > 1 ? words[1].Trim() : null;
		// Every command except wait is followed by one second; wait replaces this with its own
		// count.
		float seconds = 1f;

		switch (words[0])
		{
			// A blank line returns before RunSeconds, so it advances nothing.
			case "": return;
			case "wait": seconds = Number(rest); break;
			case "load": EngineHost.LoadLevel(rest); break;
			case "focus": EngineHost.Focus(bool.Parse(rest)); break;
			case "see": Vuforia.TrackerManager.Instance.CameraSees(rest, true); break;
			case "lose": Vuforia.TrackerManager.Instance.CameraSees(rest, false); break;
			case "key": EngineHost.PressKey(rest); break;
			// Width comes first, then height, as in "aspect 1024 768"; each part goes through
			// int.Parse.
			case "aspect":
				string[] size = rest.Split(' ');
				UnityEngine.Screen.width = int.Parse(size[0]);
				UnityEngine.Screen.height = int.Parse(size[1]);
				break;
			// All listed buttons are held together over one Step and then released. So "mouse 0 1"
			// gives a single frame with buttons 0 and 1 down.
			case "mouse":
				foreach (string button in rest.Split(' '))
					EngineHost.SetMouseButton(int.Parse(button), true);
				EngineHost.Step();
				foreach (string button in rest.Split(' '))
					EngineHost.SetMouseButton(int.Parse(button), false);
				break;
			case "drag": Drag(rest); break;
			// Any other verb is taken as an object name, with an optional #n. The first word of
			// the rest is the message, and the remainder becomes its single argument, typed by
			// Value.
			default:
				GameObject target = Find(words[0]);
				if (target == null)
					Console.WriteLine("no active object " + words[0]);
				else
				{
					// The null check lets a bare object name through; in that case no argument is
					// sent.
					string[] call = (rest ?? "").Split(' ', 2);
					target.SendMessage(call[0], call.Length > 1 ? Value(call[1]) : null);
				}
				break;
		}
		// This runs after every verb that breaks out of the switch, including drag and mouse,
		// which have already stepped frames of their own.
		EngineHost.RunSeconds(seconds);
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same whatever the machine's decimal separator
	/// is.
	/// </summary>
	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Tries int, then float, then bool, and otherwise returns the string. "3" gives int 3, "3.5"
	/// gives float 3.5, "true" gives bool true, and "hi" is passed as is. The int test must come
	/// first, because integer text would also parse as a float.
	/// </summary>
	static object Value(string text)
	{
		int i;
		float f;
		bool b;
		if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
		if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
		if (bool.TryParse(text, out b)) return b;
		return text;
	}

	// drag <dx> [object]: a swipe over a frame per step, on UISwipe unless an object is named.
	static void Drag(string rest)
	{
		string[] words = rest.Split(' ');
		float dx = Number(words[0]);
		// A named object wins. Otherwise the UISwipe singleton is used, and only while its object
		// is active in the hierarchy.
		GameObject target = words.Length > 1 ? Find(words[1]) : UISwipe.UIS != null && UISwipe.UIS.gameObject.activeInHierarchy ? UISwipe.UIS.gameObject : null;
		if (target == null)
		{
			Console.WriteLine("no active object " + (words.Length > 1 ? words[1] : "UISwipe"));
			return;
		}
		// The start point is fixed and only x changes, so the handlers see a purely horizontal
		// drag.
		Vector2 start = new Vector2(500f, 500f);
		PointerEventData data = new PointerEventData { pressPosition = start, position = start };
		foreach (IBeginDragHandler handler in target.GetComponents<IBeginDragHandler>())
			handler.OnBeginDrag(data);
		// Five steps each move a fifth of dx. dx 200 gives x positions 540, 580, 620, 660 and 700,
		// with a Step after each so the handlers react frame by frame.
		for (int step = 1; step <= 5; step++)
		{
			data.position = start + new Vector2(dx * step / 5f, 0f);
			foreach (IDragHandler handler in target.GetComponents<IDragHandler>())
				handler.OnDrag(data);
			EngineHost.Step();
		}
		// End drag receives the final position, start plus dx.
		foreach (IEndDragHandler handler in target.GetComponents<IEndDragHandler>())
			handler.OnEndDrag(data);
	}

	// <name>#n: the n-th active object of that name, in hierarchy order.
	public static GameObject Find(string name)
	{
		string[] parts = name.Split('#');
		// n defaults to 1, so "Label#3" takes the third match. --n runs only on a name match, so
		// it reaches zero exactly at the n-th one. An n of 0 or less never reaches zero, and Find
		// returns null.
		int n = parts.Length > 1 ? int.Parse(parts[1]) : 1;
		foreach (GameObject go in Active())
			if (go.name == parts[0] && --n == 0)
				return go;
		return null;
	}

	/// <summary>
	/// An iterative preorder walk. Roots and children are pushed in reverse so they pop in their
	/// natural order. An inactive object is skipped together with its whole subtree, because its
	/// children are never pushed.
	/// </summary>
	static IEnumerable<GameObject> Active()
	{
		Stack<Transform> stack = new Stack<Transform>();
		// Copying into a list allows the roots to be indexed backwards.
		List<GameObject> roots = new List<GameObject>(EngineHost.Roots);
		for (int i = roots.Count - 1; i >= 0; i--)
			stack.Push(roots[i].transform);
		while (stack.Count > 0)
		{
			Transform t = stack.Pop();
			if (!t.gameObject.activeInHierarchy)
				continue;
			yield return t.gameObject;
			for (int i = t.childCount - 1; i >= 0; i--)
				stack.Push(t.GetChild(i));
		}
	}

	// The menu state, then each active object that shows something, indented by depth.
	public static string Screen()
	{
		StringBuilder sb = new StringBuilder();
		// Prints "-" when no MenuStates instance exists.
		sb.AppendLine("state: " + (MenuStates.MS != null ? MenuStates.MS.currentState.ToString() : "-"));
		foreach (GameObject root in EngineHost.Roots)
			Print(root.transform, 0, sb);
		return sb.ToString();
	}

	/// <summary>
	/// Returns whether anything was written for t. Children print into their own buffer first, so a
	/// parent with nothing to show is written only when some descendant was. This keeps the path
	/// down to every shown object.
	/// </summary>
	static bool Print(Transform t, int depth, StringBuilder sb)
	{
		if (!t.gameObject.activeInHierarchy)
			return false;
		string shown = Shows(t.gameObject);
		StringBuilder children = new StringBuilder();
		bool any = false;
		for (int i = 0; i < t.childCount; i++)
			any |= Print(t.GetChild(i), depth + 1, children);
		if (shown == null && !any)
			return false;
		sb.Append(new string(' ', depth * 2)).Append(t.gameObject.name);
		if (shown != null)
			sb.Append(": ").Append(shown);
		sb.AppendLine().Append(children);
		return true;
	}

	/// <summary>
	/// Collects each visible piece: an enabled Text with its colour, any TMP or TextMesh text, and
	/// an enabled Image that has a sprite or a non-white tint, with a fill below 1 shown as e.g.
	/// "fill 0.50". The anchored position is added only when something else is shown and it is not
	/// zero.
	/// </summary>
	static string Shows(GameObject go)
	{
		List<string> parts = new List<string>();
		Text text = go.GetComponent<Text>();
		if (text != null && text.enabled) Quote(text.text, Colour(text.color), parts);
		TextMeshProUGUI tmp = go.GetComponent<TextMeshProUGUI>();
		if (tmp != null) Quote(tmp.text, "", parts);
		TextMesh mesh = go.GetComponent<TextMesh>();
		if (mesh != null) Quote(mesh.text, "", parts);
		Image image = go.GetComponent<Image>();
		if (image != null && image.enabled && (image.sprite != null || image.color != Color.white))
			parts.Add("[" + (image.sprite != null ? image.sprite.name : "") + "]" + Colour(image.color) + (image.fillAmount < 1f ? " fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : ""));
		RectTransform rect = go.transform as RectTransform;
		if (parts.Count > 0 && rect != null && rect.anchoredPosition != Vector2.zero)
			parts.Add("@" + rect.anchoredPosition);
		return parts.Count > 0 ? string.Join(" ", parts) : null;
	}

	/// <summary>
	/// Null or empty text adds nothing. Newlines become a literal \n, so each object stays on one
	/// line.
	/// </summary>
	static void Quote(string text, string colour, List<string> parts)
	{
		if (!string.IsNullOrEmpty(text))
			parts.Add("\"" + text.Replace("\n", "\\n") + "\"" + colour);
	}

	/// <summary>
	/// White, the default, prints nothing. Any other colour becomes RGBA hex with each channel
	/// truncated, so black (0,0,0,1) gives " #000000FF".
	/// </summary>
	static string Colour(Color c)
	{
		if (c == Color.white)
			return "";
		return string.Format(" #{0:X2}{1:X2}{2:X2}{3:X2}", (int)(c.r * 255), (int)(c.g * 255), (int)(c.b * 255), (int)(c.a * 255));
	}
}
