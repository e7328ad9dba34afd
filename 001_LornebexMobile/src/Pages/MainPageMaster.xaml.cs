/*
 * Code-behind for a page that loads its compiled XAML layout and binds it to a fresh view model.
 */
using Lornebex.Mobile.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Lornebex.Mobile.Pages
{

  [XamlCompilation( XamlCompilationOptions.Compile )]
  public partial class MainPageMaster: ContentPage
  {
    public MainPageMaster()
    {
      InitializeComponent();
      // Each page instance gets its own view model, which its XAML bindings read from.
      this.BindingContext = new MainPageMasterViewModel();
    }
  }
}
