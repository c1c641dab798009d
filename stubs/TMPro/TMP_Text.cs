// A plain stand-in for TextMeshPro's text (TMPro), written from this project's calls: the text is kept, not drawn.
using UnityEngine;

namespace TMPro
{
    public class TMP_Text : Behaviour
    {
        public string text = "";
    }
}
