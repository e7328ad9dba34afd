// Stand-in for HtmlLabel.Forms.Plugin's HtmlLabel: a Label that shows its Text as HTML through
// Xamarin.Forms' own HTML label text (TextType.Html).
using Xamarin.Forms;

namespace LabelHtml.Forms.Plugin.Abstractions
{
    public class HtmlLabel : Label
    {
        public HtmlLabel()
        {
            TextType = TextType.Html;
        }
    }
}
