// A plain stand-in for Unity's UI controls and events (UnityEngine.UI, UnityEngine.Events), written from this
// project's calls and the example's: no drawing, only the values and the calls a control hands on.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    // A listener that throws is logged, and the others still run.
    public class UnityEvent
    {
        List<Action> calls = new List<Action>();

        public void AddListener(Action call) => calls.Add(call);

        public void Invoke()
        {
            foreach (Action call in calls)
            {
                Run(call);
            }
        }

        internal static void Run(Action call)
        {
            try
            {
                call();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }

    public class UnityEvent<T0>
    {
        List<Action<T0>> calls = new List<Action<T0>>();

        public void AddListener(Action<T0> call) => calls.Add(call);

        public void Invoke(T0 value)
        {
            foreach (Action<T0> call in calls)
            {
                UnityEvent.Run(() => call(value));
            }
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Image : Behaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    // The value stays within minValue..maxValue; a change calls onValueChanged.
    public class Slider : Behaviour
    {
        public float minValue;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
        float max = 1f;
        float current;

        public float maxValue
        {
            get => max;
            set
            {
                max = value;
                this.value = current;
            }
        }

        public float value
        {
            get => current;
            set
            {
                float clamped = Math.Clamp(value, minValue, max);
                if (clamped != current)
                {
                    current = clamped;
                    onValueChanged.Invoke(current);
                }
            }
        }
    }

    // A click presses the button (it becomes the selected control) and calls onClick.
    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            EventSystem.current.SetSelectedGameObject(gameObject);
            onClick.Invoke();
        }
    }
}
