// Stand-in for the engine's UI (UnityEngine.UI), events (UnityEngine.Events) and pointer
// interfaces (UnityEngine.EventSystems). The host sends clicks and drags to them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    /// <summary>
    /// Plain UI types that hold only the fields shown.
    /// </summary>
    public delegate void UnityAction();

    /// <summary>A listener set in the editor: a method of a target object, with an optional argument.</summary>
    public class PersistentCall
    {
        public Object target;
        public string method;
        public Object argument;
    }

    [Serializable]
    public class UnityEvent
    {
        public List<PersistentCall> calls = new List<PersistentCall>();
        [NonSerialized] List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction a) => listeners.Add(a);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke()
        {
            foreach (PersistentCall c in calls.ToList())
            {
                if (!c.target) continue;
                var m = Runtime.FindMethod(c.target.GetType(), c.method);
                try { m.Invoke(c.target, m.GetParameters().Length == 0 ? null : new object[] { c.argument }); }
                catch (System.Reflection.TargetInvocationException e) { Runtime.LogException(e.InnerException); }
            }
            foreach (UnityAction a in listeners.ToList())
            {
                try { a(); }
                catch (Exception e) { Runtime.LogException(e); }
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public class PointerEventData
    {
        public Vector2 position;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Sprite sprite;
        public bool preserveAspect;
        public Type type;
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>A press runs the listeners only while the button is interactable, enabled and active.</summary>
        internal void Press()
        {
            if (interactable && enabled && gameObject.activeInHierarchy) onClick.Invoke();
        }
    }

    public class Slider : Selectable
    {
        float sliderValue;
        /// <summary>
        /// The value is clamped to 0..1, with no minValue, maxValue or onValueChanged, unlike
        /// Unity's Slider, which clamps to its own range and raises an event.
        /// </summary>
        public float value { get => sliderValue; set => sliderValue = Mathf.Clamp01(value); }
    }
}
