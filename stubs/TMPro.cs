// Stand-in for TextMeshPro (not its code): a text that the host shows.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        public string text { get; set; } = "";
    }
}
