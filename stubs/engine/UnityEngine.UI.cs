// Stand-in for Unity's UI package (UnityEngine.UI.dll: UnityEngine.UI and UnityEngine.EventSystems).
// Components keep their values; nothing is drawn. Selection is the object the host last tapped.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; internal set; }
        [NonSerialized] GameObject m_Selected;
        public GameObject currentSelectedGameObject => m_Selected == null ? null : m_Selected;
        /// <summary>
        /// Only stores the object; Unity's EventSystem also sends OnDeselect to the old selection
        /// and OnSelect to the new one.
        /// </summary>
        public void SetSelectedGameObject(GameObject selected) => m_Selected = selected;
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.EventSystems;

    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        [NonSerialized] readonly List<UnityAction> m_DirtyVertsCallbacks = new List<UnityAction>();
        public void RegisterDirtyVerticesCallback(UnityAction action) => m_DirtyVertsCallbacks.Add(action);
        /// <summary>
        /// Runs the callbacks even on an inactive graphic and queues no rebuild, unlike Unity,
        /// which returns early while the graphic is not active.
        /// </summary>
        public virtual void SetVerticesDirty() { foreach (var c in m_DirtyVertsCallbacks.ToArray()) c(); }
    }

    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        [SerializeField] string m_Text = "";
        public int fontSize = 14;
        public TextAnchor alignment;
        public bool supportRichText = true;
        public virtual string text
        {
            get => m_Text;
            set
            {
                value ??= "";
                if (m_Text == value) return;
                m_Text = value;
                SetVerticesDirty();
            }
        }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField] Texture m_Texture;
        public Texture texture
        {
            get => m_Texture;
            set { if (!ReferenceEquals(m_Texture, value)) { m_Texture = value; SetVerticesDirty(); } }
        }
    }

    public class Image : MaskableGraphic { public float fillAmount = 1; }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
        public virtual void Select() => EventSystem.current?.SetSelectedGameObject(gameObject);
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get => m_OnClick; set => m_OnClick = value; }
    }

    public class InputField : Selectable
    {
        [SerializeField] string m_Text = "";
        /// <summary>
        /// Stores the value as given, unlike Unity, whose setter also applies the character limit
        /// and content type and raises onValueChanged.
        /// </summary>
        public string text { get => m_Text; set => m_Text = value ?? ""; }
        /// <summary>True while the field is the selected object, which is when it takes typing.</summary>
        public bool isFocused => isActiveAndEnabled && EventSystem.current != null && EventSystem.current.currentSelectedGameObject == gameObject;
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text;
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
        }
        public class DropdownEvent : UnityEvent<int> { }

        [SerializeField] List<OptionData> m_Options = new List<OptionData>();
        [SerializeField] int m_Value;
        public DropdownEvent onValueChanged = new DropdownEvent();
        public List<OptionData> options { get => m_Options; set => m_Options = value; }
        /// <summary>As in Unity: ignored while there are no options, else clamped to them.</summary>
        public int value
        {
            get => m_Value;
            set
            {
                if (value == m_Value || m_Options.Count == 0) return;
                m_Value = Mathf.Clamp(value, 0, m_Options.Count - 1);
                onValueChanged.Invoke(m_Value);
            }
        }
    }

    public class CanvasScaler : UIBehaviour { public Vector2 referenceResolution = new Vector2(800, 600); }
}
