/*
 * Vertical labelled slider for forms whose constructor passes the optional alignment string to its
 * base; it holds its control model and an IsValid flag refreshed through ValidChanged.
 */
using Lornebex.Mobile.Elements;
using Lornebex.Mobile.Interfaces;

namespace Lornebex.Mobile.LornebexControls
{
    public class LornebexSliderVert : SliderWithLabelsVert, ILornebexControl, IValid
    {
        public LornebexSliderVert(string aligment = null) : base(aligment)
        {
        }

        public IControlBuilderModel ControlModel { get; set; }
        public bool IsValid { get; set; } = false;

        public void ValidChanged()
        {
            OnPropertyChanged(nameof(IsValid));
        }
    }
}
