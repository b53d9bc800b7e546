// Stand-in for Unity's uGUI (UnityEngine.UI, UnityEngine.Events) and TextMesh Pro (TMPro): components that
// store what the scripts give them, so the player can show them and press their buttons.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        internal readonly List<System.Delegate> listeners = new List<System.Delegate>();
        public void RemoveAllListeners() => listeners.Clear();
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => listeners.Add(call);
        internal void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => listeners.Add(call);
        internal void Invoke(T0 arg) { foreach (UnityAction<T0> a in listeners.ToArray()) a(arg); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Component
    {
        public Color color { get; set; } = new Color(1, 1, 1, 1);
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { set; internal get; }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { set; internal get; }
    }

    public class Text : MaskableGraphic
    {
        public string text { set; internal get; } = "";
    }

    public class Selectable : Component
    {
        /// <summary>
        /// Unity's Selectable.image returns the target graphic as an Image, while this stub looks
        /// up an Image component on the same object.
        /// </summary>
        public Image image => GetComponent<Image>();
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        ButtonClickedEvent click = new ButtonClickedEvent();
        public ButtonClickedEvent onClick => click;
        internal override Component Copy() { var b = (Button)base.Copy(); b.click = new ButtonClickedEvent(); return b; }
    }

    public class Toggle : Selectable
    {
        /// <summary>
        /// Setting isOn only stores the flag here. In Unity it also fires the toggle's
        /// value-changed event, which this stub lacks.
        /// </summary>
        public bool isOn { get; set; }
    }

    public class Slider : Selectable
    {
        /// <summary>
        /// The value is stored as given, while Unity clamps it to the slider's minimum and maximum
        /// and fires onValueChanged.
        /// </summary>
        public float value { set; internal get; }
    }

    public class ScrollRect : Component
    {
        public bool horizontal { set; internal get; }
    }

    public class CanvasScaler : Component
    {
        public float matchWidthOrHeight { get; set; }
    }

    public class GridLayoutGroup : Component
    {
        public Vector2 cellSize { set; internal get; }
    }
}

namespace TMPro
{
    using UnityEngine.UI;

    public enum TextAlignmentOptions { Left = 513, Center = 514 }

    public class TMP_FontAsset : Object { }

    public class TMP_Text : MaskableGraphic
    {
        public string text { get; set; } = "";
        public float fontSize { set; internal get; }
        public TMP_FontAsset font { set; internal get; }
        public TextAlignmentOptions alignment { set; internal get; }
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_InputField : Selectable
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber }
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);
        public class SubmitEvent : UnityEvent<string> { }
        public class OnChangeEvent : UnityEvent<string> { }

        string value = "";
        OnChangeEvent changed = new OnChangeEvent();
        SubmitEvent submit = new SubmitEvent();

        // as in TMP, setting the text sends the change event
        public string text
        {
            get => value;
            set { var v = value ?? ""; if (v == this.value) return; this.value = v; changed.Invoke(v); }
        }
        public OnChangeEvent onValueChanged => changed;
        public SubmitEvent onSubmit => submit;
        public OnValidateInput onValidateInput { get; set; }
        public ContentType contentType { set; internal get; }

        // what a user's typing does: each character passes the validator, then the change and submit events
        internal void Type(string typed)
        {
            var s = "";
            foreach (var ch in typed)
            {
                var c = onValidateInput == null ? ch : onValidateInput(s, s.Length, ch);
                if (c == '\0') continue;
                // Only IntegerNumber filters characters here. DecimalNumber keeps anything the
                // validator passes, unlike TMP, which admits only a decimal number.
                if (contentType == ContentType.IntegerNumber && !char.IsDigit(c) && !(c == '-' && s.Length == 0)) continue;
                s += c;
            }
            if (s == value) changed.Invoke(s); else text = s;
            submit.Invoke(s);
        }

        internal override Component Copy()
        {
            var f = (TMP_InputField)base.Copy();
            f.changed = new OnChangeEvent(); f.submit = new SubmitEvent();
            return f;
        }
    }

    public class TMP_Dropdown : Selectable
    {
        public class OptionData
        {
            public OptionData(string text) { this.text = text; }
            public string text { get; }
        }

        List<OptionData> list = new List<OptionData>();
        int chosen;
        internal TMP_Text caption;
        public List<OptionData> options => list;
        // the caption label shows the chosen option
        public int value { get => chosen; set { chosen = value; if (caption != null && value >= 0 && value < list.Count) caption.text = list[value].text; } }
        /// <summary>
        /// TMP refreshes the shown caption after adding options, but here the caption changes only
        /// when value is set.
        /// </summary>
        public void AddOptions(List<OptionData> options) => list.AddRange(options);
        public void ClearOptions() { list.Clear(); value = 0; }
        internal override Component Copy() { var d = (TMP_Dropdown)base.Copy(); d.list = new List<OptionData>(list); return d; }
    }
}
