// Stand-in for Unity's uGUI (UnityEngine.UI Text and Image), its event system interfaces
// (UnityEngine.EventSystems) and UnityEngine.SceneManagement.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    // A uGUI button: a click runs its onClick listeners.
    public class Button : MonoBehaviour, IPointerClickHandler
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        /// <summary>
        /// Runs the listeners with no active or interactable check, unlike Unity's Button, which
        /// ignores a click unless it is active and interactable.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData) { onClick.Invoke(); }

        [System.Serializable]
        public class ButtonClickedEvent
        {
            public System.Collections.Generic.List<EventDelegate> calls = new System.Collections.Generic.List<EventDelegate>();
            public void Invoke() { EventDelegate.Execute(calls); }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public GameObject pointerPress;
    }

    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
    }
}
