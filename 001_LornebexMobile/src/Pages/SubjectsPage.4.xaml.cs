using Newtonsoft.Json;
using Lornebex.Core;
using Lornebex.Core.Toolkit;
using Lornebex.Models;
using Lornebex.Mobile.Toolkit;
using Lornebex.WebClients;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Lornebex.Mobile.Pages {
    [XamlFilePath("Pages/SubjectsPage.xaml")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubjectsPage : BasePage {
    }
}
