// Stand-in for Unity's UI (UnityEngine.UI and its events): texts, images and buttons as plain values;
// the host presses the buttons.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() { foreach (var call in calls.ToArray()) call(); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Button : Component
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
        /// <summary>Pointer down and up: what an EventTrigger on the button sends in Unity.</summary>
        public UnityEvent onDown = new UnityEvent(), onUp = new UnityEvent();
    }
}
