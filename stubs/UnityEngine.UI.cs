// Stand-in for Unity's UI (UnityEngine.UI): only the members the game's scripts and the example use.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color;
        public int fontSize;
    }

    public class Button : Component
    {
    }

    public class Dropdown : Component
    {
        public class OptionData
        {
            public string text;
        }

        public List<OptionData> options = new List<OptionData>();
        public bool interactable = true;
        public event Action<int> onValueChanged;
        int m_Value;

        /// <summary>
        /// A new value raises onValueChanged, as in Unity.
        /// </summary>
        public int value
        {
            get => m_Value;
            set
            {
                if (value == m_Value)
                    return;
                m_Value = value;
                onValueChanged?.Invoke(value);
            }
        }
    }
}
