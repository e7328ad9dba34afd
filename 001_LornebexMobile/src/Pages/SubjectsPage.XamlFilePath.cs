using Newtonsoft.Json;
using Lornebex.Models;
using Lornebex.WebClients;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Lornebex.Mobile.Pages {
    [XamlFilePath("Pages/SubjectsPage.xaml")]
    public partial class SubjectsPage : BasePage {
    }
}
