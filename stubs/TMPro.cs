// A plain stand-in for TextMeshPro's TMPro namespace, not TextMeshPro: a text that is kept, not drawn.
using UnityEngine;

namespace TMPro
{
    public class TMP_Text : Component
    {
        public string text;
    }
}
