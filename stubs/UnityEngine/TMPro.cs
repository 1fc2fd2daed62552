// Stand-in for TextMeshPro: text components and the input field, holding their text.
using UnityEngine;

namespace TMPro
{
    /// <summary>
    /// Text shown in the scene or on the screen.
    /// </summary>
    public class TMP_Text : Component
    {
        public string text = "";
    }

    /// <summary>
    /// Text in the world.
    /// </summary>
    public class TextMeshPro : TMP_Text
    {
    }

    /// <summary>
    /// Text on the screen.
    /// </summary>
    public class TextMeshProUGUI : TMP_Text
    {
    }

    /// <summary>
    /// A field the player types into.
    /// </summary>
    public class TMP_InputField : Component
    {
        public string text = "";
    }
}
