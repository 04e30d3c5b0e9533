// Stand-in for the Unity engine's UI system (UnityEngine.UI, UnityEngine.EventSystems) and TextMesh Pro (TMPro): not the engine, only what the app's scripts call.
// Fields only: there is no layout, no drawing and no event system; the host calls the drag handlers itself.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour { }

	public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }

	public class PointerEventData
	{
		public Vector2 position { get; set; }
		public Vector2 pressPosition { get; set; }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : UIBehaviour
	{
		[SerializeField] Color m_Color = Color.white;
		public virtual Color color { get => m_Color; set => m_Color = value; }
	}

	public class Text : Graphic
	{
		[SerializeField] string m_Text = "";
		public virtual string text { get => m_Text; set => m_Text = value ?? ""; }
	}

	public class Image : Graphic
	{
		float m_FillAmount = 1f;
		public Sprite sprite { get; set; }
		public bool preserveAspect { get; set; }
		public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }
	}

	public class GridLayoutGroup : UIBehaviour
	{
		public Vector2 cellSize { get; set; } = new Vector2(100f, 100f);
		public Vector2 spacing { get; set; }
		public RectOffset padding { get; set; } = new RectOffset();
	}

	public class ScrollRect : UIBehaviour
	{
		public Vector2 velocity { get; set; }
		public float horizontalNormalizedPosition { get; set; }
	}
}

namespace TMPro
{
	public class TextMeshProUGUI : Graphic
	{
		[SerializeField] string m_text = "";
		public virtual string text { get => m_text; set => m_text = value ?? ""; }
		public float fontSize { get; set; } = 36f;
		public bool enableAutoSizing { get; set; }
	}
}
