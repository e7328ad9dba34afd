using Xamarin.Forms;

namespace Lornebex.Mobile.Controls
{
    /// <summary>
    /// Editor drawn with a border by the platform renderer.
    /// </summary>
    public class BorderedEditor : Editor
    {
    }
}
