using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Lornebex.Mobile.Helpers;
using System.Linq;
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using Lornebex.Models;
using LabelHtml.Forms.Plugin.Abstractions;
using Lornebex.WebClients.Exceptions;
using Lornebex.WebClients.Helpers;
using Newtonsoft.Json;
using Lornebex.WebClients;
using System.Net.Http;
using Xamarin.Essentials;
using Microsoft.AppCenter.Analytics;
using Lornebex.Mobile.ViewModels;

namespace Lornebex.Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DirectFormPage : BasePage
    {
        private readonly Guid _subjectId;
        private readonly StudyExtendedModel _study;
        private readonly Guid _centerId;
        private readonly IEnumerable<FormDataModel> _directForms;
        private int CurrentPosition { get; set; }
        public readonly int CurrentDirectFormPosition;
        private Grid _mainLayout;

        /// <summary>
        /// Shows one form of the subject's direct-form list at a time. currentDirectFormPosition is
        /// a zero-based index into directForms, and OnAppearing passes it to ElementAt before any
        /// range check.
        /// </summary>
        public DirectFormPage(StudyExtendedModel study, Guid subjectId, Guid centerId, IEnumerable<FormDataModel> directForms, int currentDirectFormPosition = 0)
        {
            _directForms = directForms;
            _study = study;
            _subjectId = subjectId;
            _centerId = centerId;
            CurrentDirectFormPosition = currentDirectFormPosition;

            InitializeComponent();

            ViewModel.ShowLoading(LanguageHelper.Resources["Loading"]);
        }

        protected override async void OnAppearing()
        {
            await Task.Delay(50);
            try
            {

                CurrentPosition = CurrentDirectFormPosition;
                var result = await RequestHelper.TryCatchForGetDataRequest(async () => await ApiClient.DirectFormClient.GetDirectFormAsync(_directForms.ElementAt(CurrentPosition).Id, _subjectId, _centerId, _study.Id));
                switch (result.StatusCode)
                {
                    case WebClients.Models.StatusCodeModel.StatusCode.Success:
                        // Runs only after ElementAt has already fetched by this index, so an
                        // out-of-range position has thrown before reaching here. It is then
                        // swallowed by the empty catch, which leaves the loading message showing.
                        CurrentPosition = CurrentPosition < _directForms.Count() ? CurrentPosition : 0;
                        CurrentPage = result.ResultData as BasePage;
                        break;
                    case WebClients.Models.StatusCodeModel.StatusCode.AuthorizingRequired:
                        // Returns before the buttons and status are set and before HideMessage, so
                        // the loading message stays up.
                        return;
                    default:
                        CurrentPage = new InformationPage(result.Message);
                        break;
                }
                GC.Collect();
                ContentFrame.Content = CurrentPage?.Content;
                // The counter counts IsSign flags from the list passed in, not the loaded form.
                // With 5 forms of which 2 are signed it shows "2/5".
                var finished = _directForms.Where(d => d.IsSign).ToList();
                StatusLabel.Text = $"{finished.Count}/{_directForms.Count()}";
                ButtonPrevious.IsVisible = false;
                ButtonNext.IsVisible = false;
                ButtonSave.IsVisible = false;

                if (CurrentPosition > 0)
                {
                    ButtonPrevious.IsVisible = true;
                }
                // Save and Next appear only for a signed form. Next also needs a later form, so it
                // is hidden on the last index, Count() - 1.
                if (_directForms.ElementAt(CurrentPosition).IsSign)
                {
                    ButtonSave.IsVisible = true;
                    if (CurrentPosition < _directForms.Count() - 1)
                        ButtonNext.IsVisible = true;
                }

                ViewModel.HideMessage();
            }
            catch
            {

            }
        }
    }
}
