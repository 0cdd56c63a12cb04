// Stand-in for UnityEngine.UI: images, buttons, toggles, scroll bars and a horizontal layout.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();

        /// <summary>Each copy gets its own onClick.</summary>
        internal override Component CloneFor(GameObject owner)
        {
            Button copy = (Button)base.CloneFor(owner);
            copy.onClick = new UnityEvent();
            return copy;
        }
    }

    public class Toggle : Behaviour
    {
        bool _isOn;
        public Image graphic;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        /// <summary>A change shows or hides the graphic and fires onValueChanged.</summary>
        public bool isOn
        {
            get => _isOn;
            set
            {
                if (_isOn == value) return;
                _isOn = value;
                if (graphic != null) graphic.enabled = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Scrollbar : Behaviour
    {
        public float value;
        public int numberOfSteps;
    }

    public class ScrollRect : Behaviour { }

    /// <summary>Lays its children out in a row by sibling index, spacing apart, every frame.</summary>
    public class HorizontalLayoutGroup : MonoBehaviour
    {
        public float spacing;

        void Update()
        {
            for (int i = 0; i < transform.childCount; i++)
                ((RectTransform)transform.GetChild(i)).anchoredPosition = new Vector2(i * spacing, 0);
        }
    }
}
