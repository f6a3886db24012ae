// Stands in for Unity's UI (UnityEngine.UI), UnityEngine.Events, UnityEngine.EventSystems and the
// UnityEngine.SceneManagement namespace.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour { public Color color = Color.white; }

    public class Image : Graphic
    {
        public Sprite sprite;
        float fill = 1;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
        /// <summary>
        /// Empty in this stub; Unity resizes the RectTransform to the sprite's native size.
        /// </summary>
        public void SetNativeSize() { }
    }

    public class Text : Graphic { public string text = ""; }

    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [Serializable]
    public class UnityEvent
    {
        List<UnityAction> calls = new List<UnityAction>(), persistent = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        // Not Unity's API: a call wired in the Inspector, which RemoveAllListeners leaves in place (the host wires with it).
        public void AddPersistentListener(UnityAction call) => persistent.Add(call);
        public void RemoveAllListeners() => calls.Clear();
        public void Invoke() { foreach (var c in persistent.Concat(calls).ToArray()) c(); }
        // A copy keeps the Inspector's calls only, as Unity's does.
        internal UnityEvent Copy()
        {
            var e = (UnityEvent)MemberwiseClone();
            e.calls = new List<UnityAction>();
            e.persistent = new List<UnityAction>(persistent);
            return e;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public class PointerEventData { public Vector2 position; }
}

namespace UnityEngine.SceneManagement
{
    internal static class SceneManagementNamespace { }
}
