/*
 * Single-select button list for forms that holds its control model and an IsValid flag, which
 * starts false; bindings see changes only after ValidChanged.
 */
using Lornebex.Mobile.Controls;
using Lornebex.Mobile.Interfaces;
using Xamarin.Forms;

namespace Lornebex.Mobile.LornebexControls
{
    public class LornebexRadioButtons : SingleSelectListViewButtons, ILornebexControl, IValid
    {
        public IControlBuilderModel ControlModel { get; set; }
        public bool IsValid { get ; set; } = false;

        public void ValidChanged()
        {
            OnPropertyChanged(nameof(IsValid));
        }
    }
}
