/*
 * Gives view models a busy indicator and an info banner. Both are plain properties, and bindings
 * learn of each change through a RaisePropertyChanged call made after it. ShowInfo also restyles
 * the banner app-wide, choosing error or info styles.
 */
using Lornebex.Mobile.Helpers;
using Xamarin.Forms;

namespace Lornebex.Mobile.ViewModels
{
    public class BaseViewModel : TranslationViewModel
    {
        public string LoadingText { get; set; }
        public bool InProgress { get; set; }
        public bool InfoVisible { get; set; }
        public string InfoMessage { get; set; }

        /// <summary>
        /// Auto-properties raise no notification themselves, so each assignment here is followed by
        /// an explicit RaisePropertyChanged for the same name.
        /// </summary>
        public void ShowLoading(string message)
        {
            InProgress = true;
            RaisePropertyChanged("InProgress");
            LoadingText = message;
            RaisePropertyChanged("LoadingText");
        }
        public void HideLoading()
        {
            LoadingText = string.Empty;
            InProgress = false;
            RaisePropertyChanged("InProgress");
            RaisePropertyChanged("LoadingText");
        }
        /// <summary>
        /// The styles are swapped in application-wide resources, so every page using FrameStyle,
        /// LabelStyle or MessageLabelStyle changes at once, not just this screen. Each source key
        /// must exist or the lookup throws.
        /// </summary>
        public void ShowInfo(string message, bool isError = false)
        {
            InfoMessage = message;
            // In error mode LabelStyle maps to WhiteLabelStyle and MessageLabelStyle to
            // ErrorLabelStyle; otherwise both use InfoLabelStyle.
            if (isError)
            {
                Application.Current.Resources["FrameStyle"] = Application.Current.Resources["ErrorFrameStyle"];
                Application.Current.Resources["LabelStyle"] = Application.Current.Resources["WhiteLabelStyle"];
                Application.Current.Resources["MessageLabelStyle"] = Application.Current.Resources["ErrorLabelStyle"];
            }
            else
            {
                Application.Current.Resources["FrameStyle"] = Application.Current.Resources["InfoFrameStyle"];
                Application.Current.Resources["LabelStyle"] = Application.Current.Resources["InfoLabelStyle"];
                Application.Current.Resources["MessageLabelStyle"] = Application.Current.Resources["InfoLabelStyle"];
            }

            InfoVisible = true;
            RaisePropertyChanged("InfoVisible");
            RaisePropertyChanged("InfoMessage");
        }
        /// <summary>
        /// Leaves the swapped styles in place, and the next ShowInfo sets them again before the
        /// banner is shown.
        /// </summary>
        public void HideInfo()
        {
            InfoMessage = string.Empty;
            InfoVisible = false;
            RaisePropertyChanged("InfoVisible");
            RaisePropertyChanged("InfoMessage");
        }
    }
}
