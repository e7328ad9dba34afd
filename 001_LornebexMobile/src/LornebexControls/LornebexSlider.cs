/*
 * Labelled slider for forms that holds its control model and an IsValid flag, which starts false;
 * bindings see changes only after ValidChanged.
 */
using Lornebex.Mobile.Elements;
using Lornebex.Mobile.Interfaces;
using Xamarin.Forms;

namespace Lornebex.Mobile.LornebexControls
{
    public class LornebexSlider : SliderWithLabels, ILornebexControl, IValid
    {
        public bool IsValid { get ; set; } = false;
        public IControlBuilderModel ControlModel { get; set; }
        public void ValidChanged()
        {
            OnPropertyChanged(nameof(IsValid));
        }
    }
}
