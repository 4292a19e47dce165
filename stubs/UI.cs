// Engine stand-in: the UI graphics, buttons, scrollbars, canvas groups and events. Nothing is drawn;
// each graphic keeps the alpha it would be drawn with, and Engine.Show prints it.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    /// <summary>
    /// Stands in for Unity's UI events and graphics, with nothing drawn. Each Graphic keeps its own
    /// alpha, which StepTweens moves toward a CrossFadeAlpha target. onClick fires only when Invoke
    /// is called on it, and onValueChanged fires whenever value is set to a different clamped
    /// amount.
    /// </summary>
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
                call();
        }
    }

    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToArray())
                call(arg0);
        }
    }
}

namespace UnityEngine
{
    public class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1f;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        internal class Tween
        {
            public float from, to, duration, elapsed;
            public bool ignoreTimeScale;
        }

        internal static readonly Dictionary<Graphic, Tween> tweens = new Dictionary<Graphic, Tween>();

        /// <summary>The alpha the graphic is drawn with (the canvas renderer's).</summary>
        public float alpha { get; private set; } = 1f;

        /// <summary>
        /// Moves the alpha there over the duration; at once when the duration is zero or the object is
        /// not active.
        /// </summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            tweens.Remove(this);
            if (duration <= 0f || !gameObject.activeInHierarchy)
                this.alpha = alpha;
            else
                tweens[this] = new Tween { from = this.alpha, to = alpha, duration = duration, ignoreTimeScale = ignoreTimeScale };
        }

        internal static void StepTweens()
        {
            foreach (var pair in tweens.ToArray())
            {
                Graphic g = pair.Key;
                Tween t = pair.Value;
                if (g.destroyed || !g.gameObject.activeInHierarchy)
                {
                    tweens.Remove(g);
                    continue;
                }
                t.elapsed += t.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
                g.alpha = Mathf.Lerp(t.from, t.to, t.elapsed / t.duration);
                if (t.elapsed >= t.duration)
                    tweens.Remove(g);
            }
        }
    }

    public class Image : Graphic
    {
        private float fill = 1f;

        public Sprite sprite { get; set; }

        public float fillAmount
        {
            get { return fill; }
            set { fill = Mathf.Clamp01(value); }
        }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Selectable : Behaviour
    {
        /// <summary>
        /// Only stored; this stub does not use it to block input or change the look, as Unity does.
        /// </summary>
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }

    /// <summary>
    /// A change of value, by a script or by the player, is reported to onValueChanged.
    /// </summary>
    public class Scrollbar : Selectable
    {
        public class ScrollEvent : UnityEvent<float>
        {
        }

        private float current;

        public ScrollEvent onValueChanged { get; } = new ScrollEvent();

        public float value
        {
            get { return current; }
            set
            {
                float next = Mathf.Clamp01(value);
                if (next == current)
                    return;
                current = next;
                onValueChanged.Invoke(current);
            }
        }
    }
}
