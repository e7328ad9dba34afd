using Xamarin.Forms;

namespace Lornebex.Mobile.Controls
{
    /// <summary>
    /// Image drawn inside a border by the platform renderer.
    /// </summary>
    public class ImageWithBorder : Image
    {
    }
}
