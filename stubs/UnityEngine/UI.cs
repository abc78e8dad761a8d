// Stand-in for Unity's UI and event system (UnityEngine.UI, UnityEngine.EventSystems): the
// components that the game's scripts use, holding their state. Only the members that they call.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
        public int fontSize = 14;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
        public Image image { get { return GetComponent<Image>(); } }

        public bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }

    public class Button : Selectable
    {
    }

    public class Toggle : Selectable
    {
        public bool isOn;
    }

    public class InputField : Selectable
    {
        public string text = string.Empty;
    }

    public class HorizontalLayoutGroup : MonoBehaviour
    {
        public float spacing;
    }

    // Normalized positions 0..1; a drag moves them while it lasts, a scroll moves them at once.
    public class ScrollRect : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IScrollHandler
    {
        public float horizontalNormalizedPosition;
        public float verticalNormalizedPosition = 1f;
        bool bDragging;

        public void OnBeginDrag(PointerEventData eventData)
        {
            bDragging = true;
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (bDragging)
            {
                Move(eventData.delta.x, eventData.delta.y);
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            bDragging = false;
        }

        public void OnScroll(PointerEventData data)
        {
            Move(data.scrollDelta.x, data.scrollDelta.y);
        }

        /// <summary>
        /// The stub moves the normalized positions directly, by a hundredth of the delta, and
        /// clamps them to 0..1 (a delta of 50 turns 0.3 into 0.8). Unity's ScrollRect instead moves
        /// its content by pixels, scaled by the content and viewport sizes and by scrollSensitivity
        /// for a scroll.
        /// </summary>
        void Move(float fX, float fY)
        {
            horizontalNormalizedPosition = Mathf01(horizontalNormalizedPosition - fX / 100f);
            verticalNormalizedPosition = Mathf01(verticalNormalizedPosition + fY / 100f);
        }

        static float Mathf01(float fValue)
        {
            return fValue < 0 ? 0 : (fValue > 1 ? 1 : fValue);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 delta;
        public Vector2 scrollDelta;
    }

    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public interface IScrollHandler
    {
        void OnScroll(PointerEventData eventData);
    }
}

// Only imported by the scripts: a type apiece so that the namespaces exist.
namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}
