/*
 * Tracks whether a LornebexCheckboxList has at least one chosen value: each selection event stores
 * the result in IsValid, announces it with ValidChanged and sets the background to AppConfig's
 * valid or invalid color.
 */
using Lornebex.Mobile.LornebexControls;
using Xamarin.Forms;

namespace Lornebex.Mobile.Behaviors
{
    public class LornebexCheckboxListRequiredBehavior: Xamarin.Forms.Behavior<LornebexCheckboxList>
    {
        protected override void OnAttachedTo(LornebexCheckboxList checkboxList)
        {
            // The list counts as valid until its first selection event, so an untouched form shows
            // no error color.
            checkboxList.IsValid = true;
            checkboxList.ItemSelected += LornebexCheckboxList_ItemSelected;
            
            base.OnAttachedTo(checkboxList);
        }

        private void LornebexCheckboxList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            ((LornebexCheckboxList)sender).IsValid = ((LornebexCheckboxList) sender).Values.Count > 0;
            ((LornebexCheckboxList) sender).ValidChanged();
            ((LornebexCheckboxList) sender).BackgroundColor = ((LornebexCheckboxList)sender).IsValid
                ? AppConfig.ValidFieldColor
                : AppConfig.NotValidFieldColor;
        }

        protected override void OnDetachingFrom(LornebexCheckboxList checkboxList)
        {
            checkboxList.ItemSelected -= LornebexCheckboxList_ItemSelected;
            
            base.OnDetachingFrom(checkboxList);
        }
    }
}
