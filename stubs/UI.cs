// A stand-in for the Unity engine's UI and events, not the engine: nothing is drawn. See README.md.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();
        List<(Object target, string method, object[] args)> wired = new List<(Object, string, object[])>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        /// <summary>A call wired by a layout, as the editor does: a component, a method and its arguments.</summary>
        public void Wire(Component target, string method, params object[] args) => wired.Add((target, method, args));

        public void Invoke()
        {
            foreach (var (target, method, args) in wired.ToArray())
            {
                MethodInfo m = target.GetType().GetMethods().First(x => x.Name == method && x.GetParameters().Length == args.Length);
                Engine.Run(() => m.Invoke(target, args));
            }
            foreach (UnityAction call in listeners.ToArray())
                Engine.Run(() => { call(); return null; });
        }

        internal UnityEvent Copy(Dictionary<Object, Object> map)
        {
            var copy = new UnityEvent();
            copy.listeners.AddRange(listeners);
            foreach (var (target, method, args) in wired)
                copy.wired.Add((map.GetValueOrDefault(target, target), method, args));
            return copy;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Sprite overrideSprite;
        public Color color = Color.white;
    }

    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class InputField : Behaviour
    {
        public string text = "";
        public UnityEvent onEndEdit = new UnityEvent();
    }

    public class Slider : Behaviour
    {
        float current, max = 1;
        public UnityEvent onValueChanged = new UnityEvent();

        /// <summary>Kept within 0 and maxValue; a change fires onValueChanged.</summary>
        public float value
        {
            get => current;
            set
            {
                // The lower bound is fixed at 0 because this stub has no minValue, unlike Unity's
                // Slider. Its onValueChanged also passes no value.
                float v = Math.Clamp(value, 0, max);
                if (v == current)
                    return;
                current = v;
                onValueChanged.Invoke();
            }
        }

        public float maxValue { get => max; set { max = value; this.value = current; } }
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
        /// <summary>
        /// Only Button moves its wired targets into the copy. The events of InputField and Slider
        /// keep pointing at the original objects, whereas Unity remaps them in clones.
        /// </summary>
        internal override void Copied(Dictionary<Object, Object> map) => onClick = onClick.Copy(map);
    }
}
