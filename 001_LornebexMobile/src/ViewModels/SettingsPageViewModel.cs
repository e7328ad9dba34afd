/*
 * Loads the signed-in user's profile and lets them pick a time zone, date format, time format and
 * decimal separator, then writes the choices back. Init must run first: it fetches the user model,
 * builds the picker option lists and preselects the stored values. SaveSettings copies the
 * selections into that same user model and into AppConfig, then PUTs the model to the users
 * endpoint.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Autofac;
using Lornebex.Mobile.Helpers;
using Lornebex.Mobile.Models;
using Lornebex.Models;
using Lornebex.WebClients;
using Xamarin.Essentials;
using Xamarin.Forms;
using Lornebex.WebClients.Extensions;

namespace Lornebex.Mobile.ViewModels
{
    public class SettingsPageViewModel : BaseViewModel
    {
        private readonly LornebexClient _lornebexClient;

        private ObservableCollection<PickerItem> _timeZoneOptions;

        private ObservableCollection<PickerItem> _dateFormatOptions;
        private ObservableCollection<PickerItem> _timeFormatOptions;

        public ICommand SaveSettingsCommand { get; set; }

        /// <summary>
        /// These three selections and DecimalSeparator raise no change notification of their own,
        /// so Init raises PropertyChanged for each one after setting it.
        /// </summary>
        public PickerItem TimeZone { get; set; }
        public PickerItem DateFormat { get; set; }
        public PickerItem TimeFormat { get; set; }
        public string DecimalSeparator { get; set; }
        public List<string> DecimalSeparatorOptions { get; set; } = new List<string> { ",", "." };


        /// <summary>
        /// Key/value pairs from UserCollections: the key is what the user model stores, and the
        /// value is shown as the picker title.
        /// </summary>
        private List<KeyValuePair<string, string>> DateFormatList { get; set; }
        private List<KeyValuePair<string, string>> TimeFormatList { get; set; }

        public ObservableCollection<PickerItem> TimeZoneOptions
        {
            get => _timeZoneOptions;
            set
            {
                _timeZoneOptions = value;
                RaisePropertyChanged(nameof(TimeZoneOptions));
            }
        }

        public ObservableCollection<PickerItem> TimeFormatOptions
        {
            get => _timeFormatOptions;
            set
            {
                _timeFormatOptions = value;
                RaisePropertyChanged(nameof(TimeFormatOptions));
            }
        }

        public ObservableCollection<PickerItem> DateFormatOptions
        {
            get => _dateFormatOptions;
            set
            {
                _dateFormatOptions = value;
                RaisePropertyChanged(nameof(DateFormatOptions));
            }
        }



        /// <summary>
        /// Set by Init and reused by SaveSettings, which sends back the whole model with only the
        /// four settings changed.
        /// </summary>
        private UserExtendedModel UserModel { get; set; }

        public SettingsPageViewModel()
        {
            SaveSettingsCommand = new Command(SaveSettings);
            // With no token in AppConfig the client is created with an empty string.
            _lornebexClient = App.Container.Resolve<LornebexClient>(new NamedParameter("token", AppConfig.Token ?? ""));
        }

        /// <summary>
        /// async void because Command takes a plain action, so the caller does not wait for the
        /// PUT.
        /// </summary>
        private async void SaveSettings()
        {
            if (InProgress)
            {
                return;
            }

            HideInfo();
            // The loading indicator is shown before the connectivity check, so each early return
            // below has to hide it again.
            ShowLoading(LanguageHelper.Resources["Saving"]);

            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                HideLoading();
                ShowInfo(LanguageHelper.Resources["InternetConnectionMissing"], true);
                return;
            }
            
            // A missing selection stops the save without a message. For example, a stored time
            // zone id that is not among this device's zones leaves TimeZone null after Init.
            if (TimeFormat?.Value == null || DateFormat?.Value == null || TimeZone?.Value == null)
            {
                HideLoading();
                return;
            }

            UserModel.f_timezone = TimeZone.Value;
            // The chained assignments update AppConfig and the user model together, before the
            // PUT, so the local formats change even when the server reports failure.
            AppConfig.TimeFormat = UserModel.f_time_format = TimeFormat.Value;
            AppConfig.DateFormat = UserModel.f_date_format = DateFormat.Value;
            AppConfig.NumberDecimalSeparator = UserModel.f_decimal_separator = DecimalSeparator;
            
            var putResult = await _lornebexClient.SerializeAndPutAsync<bool>(UserModel, "api/v1.0/users");
            
            HideLoading();
            // The bool result of the PUT chooses between the success and the not-completed
            // message.
            ShowInfo(putResult ? LanguageHelper.Resources["Success"] : LanguageHelper.Resources["OperationNotCompleted"], false);
        }

        public async Task Init()
        {
            if (InProgress)
            {
                return;
            }
            HideInfo();
            ShowLoading(LanguageHelper.Resources["Loading"]);

            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                HideLoading();
                ShowInfo(LanguageHelper.Resources["InternetConnectionMissing"], true);
                return;
            }

            UserModel = await _lornebexClient.GetAsync<UserExtendedModel>("api/v1.0/users");
            
            // The time zone list comes from the device, not the server: each system zone's Id
            // becomes the value and its DisplayName the title, replacing whatever list the server
            // sent.
            UserModel.TimezoneSelectList =
                TimeZoneInfo.GetSystemTimeZones()
                    .Select(t => new KeyValuePair<string, string>(t.Id, t.DisplayName))
                    .ToList();
            TimeZoneOptions = new ObservableCollection<PickerItem>(
                UserModel.TimezoneSelectList.Select(i => new PickerItem { Title = i.Value, Value = i.Key}));
            // Matching is by exact id; when nothing matches, the selection stays null.
            TimeZone = TimeZoneOptions.FirstOrDefault(o => o.Value == UserModel.f_timezone);
            RaisePropertyChanged(nameof(TimeZone));
            
            DateFormatList = UserCollections.DateFormatList;
            DateFormatOptions = new ObservableCollection<PickerItem>(
                DateFormatList.Select(i => new PickerItem { Title = i.Value, Value = i.Key }));
            TimeFormatList = UserCollections.TimeFormatList;
            TimeFormatOptions = new ObservableCollection<PickerItem>(
                TimeFormatList.Select(i => new PickerItem { Title = i.Value, Value = i.Key }));
            // Formats use the same exact-key matching; a stored format that is absent from
            // UserCollections leaves its picker empty.
            DateFormat = DateFormatOptions.FirstOrDefault(o => o.Value == UserModel.f_date_format);
            RaisePropertyChanged(nameof(DateFormat));
            TimeFormat = TimeFormatOptions.FirstOrDefault(o => o.Value == UserModel.f_time_format);
            RaisePropertyChanged(nameof(TimeFormat));
            
            // When no separator is stored, the first option, a comma, is used.
            DecimalSeparator = UserModel?.f_decimal_separator ?? DecimalSeparatorOptions.FirstOrDefault();
            RaisePropertyChanged(nameof(DecimalSeparator));
            
            HideLoading();
        }
    }
}
