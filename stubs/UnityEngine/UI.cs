// Stand-in for Unity's UI components (UnityEngine.UI): they keep the state that a screen would show,
// and a slider raises its event when its value changes.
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

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable { }

    public class Toggle : Selectable
    {
        public bool isOn;
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEngine.Events.UnityEvent<float> { }

        /// <summary>Raised when value changes, with the new value; the scene wires it to a handler.</summary>
        public SliderEvent onValueChanged = new SliderEvent();
        public float maxValue = 1f;
        private float m_value;

        public float value
        {
            get { return m_value; }
            set
            {
                if (m_value == value) return;
                m_value = value;
                onValueChanged.Invoke(value);
            }
        }

        public void SetValueWithoutNotify(float input) { m_value = input; }
    }

    public class InputField : Selectable
    {
        public string text = string.Empty;
    }
}
