/*
 * Lists the user's studies and opens one when it is tapped. Init and the refresh command both load
 * the list through GetStudies, and a refresh raises RefreshingFinished when it is done. A tap asks
 * the server for the user's profiles in that study. If there are any, the session token is
 * exchanged for one tied to the first profile, the user's center and subject are read, and either
 * the incomplete direct forms or the subjects page is opened.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Input;
using Autofac;
using Lornebex.Mobile.Helpers;
using Lornebex.Mobile.Pages;
using Lornebex.Models;
using Lornebex.WebClients;
using Xamarin.Essentials;
using Xamarin.Forms;
using Lornebex.WebClients.Extensions;

namespace Lornebex.Mobile.ViewModels
{
    public class StudiesPageViewModel : BaseViewModel
    {
        private readonly LornebexClient _lornebexClient;

        public ICommand RefreshCommand { get; set; }
        public ICommand ItemTappedCommand { get; set; }
        public ObservableCollection<StudyExtendedModel> Studies { get; set; }

        #region Events
        /// <summary>
        /// Raised by RefreshItems with null event args once loading has ended, whether or not any
        /// studies came back.
        /// </summary>
        public event EventHandler RefreshingFinished;
        #endregion

        public StudiesPageViewModel()
        {
            RefreshCommand = new Command(RefreshItems);
            ItemTappedCommand = new Command<StudyExtendedModel>(ItemTapped);
            _lornebexClient = App.Container.Resolve<LornebexClient>(new NamedParameter("token", AppConfig.Token));
        }

        /// <summary>
        /// async void because it is a command handler; navigation happens only after all the awaits
        /// complete.
        /// </summary>
        private async void ItemTapped(StudyExtendedModel model)
        {
            if (InProgress)
            {
                return;
            }
            
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                ShowInfo(LanguageHelper.Resources["InternetConnectionMissing"], true);
                return;
            }

            // A null or empty result takes the else branch, which opens the subjects page with no
            // subject and no center.
            var profiles = await _lornebexClient.GetAsync<IEnumerable<ProfileModel>>($"api/v1.0/studies/{model.f_uid}/profiles");

            if (profiles != null && profiles.Any())
            {
                //As we need other data in Token than in profile in storage - we have to get token from back end
                var response = await _lornebexClient.SerializeAndPostAsync(profiles.First(), "/api/v1.0/token/updateToken");
                // The returned login token replaces the bearer token before the next call, so the
                // upc request below is made under the new token.
                var userModel = await response.ReadAsJsonAsync<UserExtendedModel>();
                _lornebexClient.SetBearerToken(userModel.f_login_token);
                AppConfig.Token = userModel.f_login_token;
                
                // upc supplies the center uid used in the forms URL and the subject uid passed on
                // to the next page.
                var upc = await _lornebexClient.GetAsync<UserProfileCenterModel>("api/v1.0/upc");
                var directForms = await _lornebexClient.GetAsync<IEnumerable<FormDataExtendedModel>>("api/v1.0/study/" + model.f_uid + "/center/" + upc.f_center_uid + "/directForms/incomplete");                
                // Pending forms open first, starting at index 0; otherwise, or when they could
                // not be loaded, the subjects page opens. A profile without a subject opens them
                // with no subject.
                if (directForms?.Any() == true)
                {
                    // Navigation assumes the root page is a MasterDetailPage whose Detail is a
                    // NavigationPage; any other layout makes the casts throw. DirectFormPage needs
                    // a Guid, so a missing subject becomes Guid.Empty, while SubjectsPage accepts
                    // the nullable value.
                    await ((NavigationPage)((MasterDetailPage)Application.Current.MainPage).Detail)
                        .PushAsync(new DirectFormPage(model, upc.f_subject_uid ?? Guid.Empty, upc.f_center_uid, directForms, 0)); 
                }
                else{
                    await ((NavigationPage)((MasterDetailPage)Application.Current.MainPage).Detail)
                        .PushAsync(new SubjectsPage(model, upc.f_subject_uid, upc.f_center_uid));
                }
            }
            else
            {
                await ((NavigationPage)((MasterDetailPage)Application.Current.MainPage).Detail)
                    .PushAsync(new SubjectsPage(model, null, null));
            }            
        }

        private async void RefreshItems()
        {
            if (InProgress)
            {
                return;
            }

            // RefreshItems sets InProgress itself, so a second pull during loading is ignored; the
            // flag is cleared only after the event has fired.
            InProgress = true;
            await GetStudies();
            RefreshingFinished?.Invoke(this, null);
            InProgress = false;
        }

        public async Task Init()
        {
            if (InProgress)
            {
                return;
            }

            HideInfo();
            ShowLoading(LanguageHelper.Resources["Loading"]);
            
            // When offline, Init shows the missing-connection message and returns without loading
            // anything.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                HideLoading();
                ShowInfo(LanguageHelper.Resources["InternetConnectionMissing"], true);
                return;
            }

            await GetStudies();
            
            HideLoading();
        }

        private async Task GetStudies()
        {
            var studies = await _lornebexClient.GetAsync<IEnumerable<StudyExtendedModel>>("api/v1.0/studies");            
            // A new collection replaces the old one, so the change is signalled on the property
            // rather than through the collection. Studies that could not be loaded show as none.
            Studies = new ObservableCollection<StudyExtendedModel>(studies ?? Enumerable.Empty<StudyExtendedModel>());
            RaisePropertyChanged(nameof(Studies));
        }
    }
}
