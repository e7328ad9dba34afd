/*
 * Nullable time picker for forms that holds its control model and an IsValid flag; bindings see
 * IsValid changes only after ValidChanged.
 */
using Lornebex.Mobile.Controls;
using Lornebex.Mobile.Interfaces;

namespace Lornebex.Mobile.LornebexControls
{
    public class LornebexTimePicker : NullableTimePicker, ILornebexControl, IValid
    {
        public IControlBuilderModel ControlModel { get; set; }
        public bool IsValid { get; set; } = false;

        public void ValidChanged()
        {
            OnPropertyChanged(nameof(IsValid));
        }
    }
}
