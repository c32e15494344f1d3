// Stand-in for the Unity engine's UI, events and purchasing (UnityEngine.UI, UnityEngine.EventSystems,
// UnityEngine.Events, UnityEngine.Purchasing): holders for what a screen shows, buttons whose onClick the
// host presses, an event system with no UI layout to hit.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public class UnityEvent
    {
        [SerializeField] List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void RemoveListener(UnityAction call) => calls.Remove(call);
        public void Invoke() { foreach (var c in calls.ToArray()) c(); }
    }

    [Serializable]
    public class UnityEvent<T0>
    {
        [SerializeField] List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void RemoveListener(UnityAction<T0> call) => calls.Remove(call);
        public void Invoke(T0 arg0) { foreach (var c in calls.ToArray()) c(arg0); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
        public Color color = Color.white;
    }

    public class Outline : Behaviour { }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        [Serializable]
        public class ButtonClickedEvent : Events.UnityEvent { }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; private set; }

        void OnEnable() => current = this;

        /// <summary>There is no UI layout, so no pointer is ever over a UI element.</summary>
        public bool IsPointerOverGameObject(int pointerId = -1) => false;
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults) { }
    }

    public class PointerEventData
    {
        public Vector2 position { get; set; }
        public PointerEventData(EventSystem eventSystem) { }
    }

    public struct RaycastResult { }
}

namespace UnityEngine.Purchasing
{
    /// <summary>A store product; the store stand-in never completes a purchase.</summary>
    public class Product { }
}
