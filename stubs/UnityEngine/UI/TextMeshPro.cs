// Stand-in for TextMesh Pro (TMPro), the engine's text package: text components keep their values.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        [SerializeField] protected string m_text = string.Empty;

        public virtual string text { get { return m_text; } set { m_text = value ?? string.Empty; } }
    }

    public class TextMeshPro : TMP_Text
    {
    }
}
