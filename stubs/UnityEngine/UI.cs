// A stand-in for the Unity engine, not the engine: the UI and scene members that the scripts in src/ call.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Selectable : Component
    {
        /// <summary>Takes the focus from the next frame.</summary>
        public void Select()
        {
            Engine.toSelect = this;
        }
    }

    public class Button : Selectable
    {
    }

    public class InputField : Selectable
    {
        string value = "";
        public int characterLimit;

        public bool isFocused
        {
            get { return Engine.Selected == this; }
        }

        public string text
        {
            get { return value; }
            set { this.value = characterLimit > 0 && value.Length > characterLimit ? value.Substring(0, characterLimit) : value; }
        }
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text;
        }

        int selected;
        public List<OptionData> options = new List<OptionData>();

        public int value
        {
            get { return selected; }
            set { selected = Math.Clamp(value, 0, options.Count - 1); }
        }
    }

    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads the scene at the end of this frame.</summary>
        public static void LoadScene(string sceneName)
        {
            Engine.sceneToLoad = sceneName;
        }
    }
}
