using System.Collections.Generic;
using System.ComponentModel;

namespace Lornebex.Mobile.Helpers
{
    /// <summary>
    /// Base of the view models: property-change notice and the translated texts that the views
    /// bind as Resources[Key].
    /// </summary>
    public class TranslationViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public Dictionary<string, string> Resources => LanguageHelper.Resources;

        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
