// Stand-in for Unity's uGUI (UnityEngine.UI): Text, Image, Button, Toggle, Slider, Outline and
// GridLayoutGroup as plain components keeping their values, plus UnityEngine.CanvasGroup. Nothing
// is drawn or laid out; Button.onClick, Toggle.onValueChanged and Slider.onValueChanged fire as in
// Unity.
namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Behaviour
    {
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] bool m_RaycastTarget = true;

        public Color color { get => m_Color; set => m_Color = value; }
        public bool raycastTarget { get => m_RaycastTarget; set => m_RaycastTarget = value; }
    }

    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        [SerializeField] string m_Text = string.Empty;

        public string text { get => m_Text; set => m_Text = value ?? string.Empty; }
    }

    public class Image : MaskableGraphic
    {
        [SerializeField] Sprite m_Sprite;
        [SerializeField] float m_FillAmount = 1;
        [SerializeField] bool m_PreserveAspect;

        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
        public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }
        public bool preserveAspect { get => m_PreserveAspect; set => m_PreserveAspect = value; }

        /// <summary>Nothing is laid out here (sprites are blank placeholders), so the size stays.</summary>
        public void SetNativeSize() { }
    }

    public class Selectable : Behaviour { }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get => m_OnClick; set => m_OnClick = value; }
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }

        [SerializeField] bool m_IsOn;
        ToggleEvent m_OnValueChanged = new ToggleEvent();

        public ToggleEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }

        /// <summary>Setting a different value fires onValueChanged, as in Unity.</summary>
        public bool isOn
        {
            get => m_IsOn;
            set
            {
                if (m_IsOn == value) return;
                m_IsOn = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }

        [SerializeField] float m_MinValue;
        [SerializeField] float m_MaxValue = 1;
        [SerializeField] float m_Value;
        SliderEvent m_OnValueChanged = new SliderEvent();

        public SliderEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }

        /// <summary>
        /// Changing minValue or maxValue here leaves the current value as it is, even if it is now
        /// out of range. In Unity, setting either bound re-clamps value into the new range.
        /// </summary>
        public float minValue { get => m_MinValue; set => m_MinValue = value; }
        public float maxValue { get => m_MaxValue; set => m_MaxValue = value; }

        /// <summary>Clamped to [minValue, maxValue]; a change fires onValueChanged, as in Unity.</summary>
        public float value
        {
            get => m_Value;
            set
            {
                float v = Mathf.Clamp(value, m_MinValue, m_MaxValue);
                if (m_Value == v) return;
                m_Value = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Outline : Behaviour { }

    /// <summary>
    /// This stub is an empty component, so children are never arranged. Unity's GridLayoutGroup
    /// positions its child RectTransforms in a grid of cells.
    /// </summary>
    public class GridLayoutGroup : Behaviour { }
}

namespace UnityEngine
{
    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField] bool m_BlocksRaycasts = true;

        public bool blocksRaycasts { get => m_BlocksRaycasts; set => m_BlocksRaycasts = value; }
    }
}
