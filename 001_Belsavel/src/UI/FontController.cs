using UnityEngine.UI;

namespace Belsavel.UI
{
    /// <summary>
    /// The label component the views write their text and color to.
    /// </summary>
    public class FontController : Text
    {
    }
}
