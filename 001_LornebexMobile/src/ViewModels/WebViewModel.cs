/*
 * Holds the address for a web view, notifying bindings on every set, even an unchanged value.
 */
namespace Lornebex.Mobile.ViewModels
{
	public class WebViewModel : BaseViewModel
	{
		private string _webViewUrl;
		public string WebViewUrl {
			get => _webViewUrl;
			set {
				_webViewUrl = value;
				RaisePropertyChanged(nameof(WebViewUrl));
			}

		}
	}
}
