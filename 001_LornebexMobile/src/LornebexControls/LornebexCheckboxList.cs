/*
 * Multiselect list for forms that holds its control model and an IsValid flag; setting IsValid
 * notifies nothing until ValidChanged is called.
 */
using Lornebex.Mobile.Controls;
using Lornebex.Mobile.Interfaces;

namespace Lornebex.Mobile.LornebexControls
{
    public class LornebexCheckboxList : MultiselectListView, ILornebexControl, IValid
    {
        public IControlBuilderModel ControlModel { get; set; }
        public bool IsValid { get ; set; } = false;

        public void ValidChanged()
        {
            OnPropertyChanged(nameof(IsValid));
        }
    }
}
