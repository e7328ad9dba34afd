/*
 * Loads one form from an ordered sequence of direct forms for a subject, turns its question
 * controls into builder models for the page, and saves the answers back to the server. Init must
 * run first: it stores the sequence, position, subject, study and center, fetches the form, and
 * then calls GenerateControlsList, which fills Controls, the two Origin lists and Processor. Save
 * reads the Controls that the page has edited, along with CurrentFormData. It sends one
 * question-data record per control in a PUT request, then replaces the current page with the next
 * form in the sequence, or with the subjects page after the last form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Autofac;
using Newtonsoft.Json;
using Lornebex.BusinessLogic.StatementProcessors;
using Lornebex.Models;
using Lornebex.Mobile.Helpers;
using Lornebex.Mobile.Interfaces;
using Lornebex.Mobile.Models;
using Lornebex.Mobile.Pages;
using Lornebex.WebClients;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Lornebex.Mobile.ViewModels
{
    public class DirectFormPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Resolved once in the constructor with the token AppConfig.Token holds at that moment,
        /// and used for every GET and the PUT in this class.
        /// </summary>
        private readonly LornebexClient _lornebexClient;
        private Guid _subjectId;
        private StudyExtendedModel _study;
        private Guid _centerId;

        /// <summary>
        /// The full sequence and this form's index in it. Save uses both to build the next page, so
        /// they must describe the same ordering the caller used.
        /// </summary>
        private IEnumerable<FormDataModel> _directForms;

        private int _currentDirectFormPosition;

        /// <summary>
        /// Filled by Init from the server. Init tests it for null before building controls, and
        /// GenerateControlsList and Save dereference it.
        /// </summary>
        public FormExtendedModel CurrentDirectForm;
        /// <summary>
        /// The sequence entry for this page. Its f_uid, f_form_uid and f_a_node_uid choose the URL
        /// in both Init and Save.
        /// </summary>
        public FormDataModel CurrentFormData;

        public Guid? FormId { get; set; }
        public Guid? VisitId { get; set; }
        public int? FormOccurrence { get; set; }
        public int? VisitOccurrence { get; set; }
        public string SubjectName { get; set; }

        public string Header { get; set; }
        public bool IsVisibleHeader { get; set; }
        public string Footer { get; set; }
        public bool IsVisibleFooter { get; set; }
        public string ValidationText { get; set; }

        /// <summary>
        /// Starts as an empty list so the page can bind before Init runs. GenerateControlsList
        /// replaces it with a new list.
        /// </summary>
        public List<IControlBuilderModel> Controls { get; set; } = new List<IControlBuilderModel>();
        public List<QuestionDataExtendedModel> QuestionDatas { get; set; }

        /// <summary>
        /// Parallel to Controls: entry i records the Type and IsEnabled that Controls[i] had when
        /// it was built.
        /// </summary>
        public List<Lornebex.Models.ControlType> OriginControlTypes { get; private set; }
        public List<bool> OriginControlsEditing { get; private set; }

        /// <summary>
        /// Built in GenerateControlsList from the study's questions and list items, the subject's
        /// question data, and the form with its visit and center.
        /// </summary>
        public LogicStatementProcessor Processor;

        public DirectFormPageViewModel()
        {
            // The token is passed by name to the container, so the client is built with the value
            // current at construction.
            _lornebexClient = App.Container.Resolve<LornebexClient>(new NamedParameter("token", AppConfig.Token));
        }

        /// <summary>
        /// currentDirectFormPosition must be a valid index into directForms, because ElementAt
        /// throws when it is out of range. With three forms, positions 0 to 2 are valid and 2 is
        /// the last.
        /// </summary>
        public async Task Init(StudyExtendedModel study, Guid subjectId, Guid centerId,
            IEnumerable<FormDataModel> directForms, int currentDirectFormPosition)
        {
            _directForms = directForms;
            _currentDirectFormPosition = currentDirectFormPosition;
            _subjectId = subjectId;
            _study = study;
            _centerId = centerId;


            var formData = _directForms.ElementAt(_currentDirectFormPosition);

            // An empty f_uid means no instance exists yet, so the form is looked up by its
            // f_form_uid. Otherwise the existing instance is loaded by its own f_uid. f_a_node_uid
            // is sent in both cases.
            CurrentDirectForm =
                formData.f_uid != Guid.Empty
                    ? await _lornebexClient.GetAsync<FormExtendedModel>(
                        $"api/v1.0/directFormInstances?id={formData.f_uid}&instanceId={formData.f_a_node_uid}")
                    : await _lornebexClient.GetAsync<FormExtendedModel>(
                        $"api/v1.0/directFormInstances?formId={formData.f_form_uid}&instanceId={formData.f_a_node_uid}");

            CurrentFormData = formData;

            // Taken from the sequence entry rather than from the fetched form, so it is set even
            // when the fetch returned null.
            FormId = formData.f_form_uid;

            // Init does not assign SubjectName. This only tells bindings to read its current value
            // again.
            RaisePropertyChanged("SubjectName");


            // The form has already been fetched by this point. When offline, or when the form did
            // not load, the method shows the message and returns before the controls are built,
            // so Controls stays empty and the page offers Save or Close only.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet || CurrentDirectForm == null)
            {
                ShowInfo(LanguageHelper.Resources["InternetConnectionMissing"], true);
                return;
            }

            HideInfo();

            await GenerateControlsList();

            // Loading is hidden and InProgress is cleared only on the success path, after all
            // controls exist. Save refuses to run while InProgress is true.
            HideLoading();

            InProgress = false;
        }

        /// <summary>
        /// Keeps only controls that have a question and are not labels, so every built model
        /// carries a QuestionID. It sets header, footer and visit fields, loads the data that
        /// Processor needs, and then builds the three parallel lists.
        /// </summary>
        private async Task GenerateControlsList()
        {
            var ctrl = CurrentDirectForm.Controls.Where(item => item.f_question_uid != null && item.f_type != Lornebex.Models.ControlType.Label);

            if (CurrentDirectForm.f_header_visibility_state == VisibilityState.Mobile || CurrentDirectForm.f_header_visibility_state == VisibilityState.Both)
            {
                IsVisibleHeader = true;
                // The header is shown only for Mobile or Both. The regex drops every br tag
                // variant case-insensitively, and null text becomes empty, so "A<br/>B" and
                // "A<BR>B" both become "AB".
                Header = Regex.Replace(CurrentDirectForm.f_header_text ?? "", "<br\\s?/?>", string.Empty,
                    RegexOptions.IgnoreCase);

                RaisePropertyChanged("Header");
                RaisePropertyChanged("IsVisibleHeader");
            }

            if (CurrentDirectForm.f_footer_visibility_state == VisibilityState.Mobile || CurrentDirectForm.f_footer_visibility_state == VisibilityState.Both)
            {
                IsVisibleFooter = true;
                Footer = Regex.Replace(CurrentDirectForm.f_footer_text ?? "", "<br\\s?/?>", string.Empty,
                    RegexOptions.IgnoreCase);

                RaisePropertyChanged("Footer");
                RaisePropertyChanged("IsVisibleFooter");
            }

            // CurrentDirectForm.Visit must be non-null here, and Visit.Subject must be too when
            // Processor is built below.
            VisitId = CurrentDirectForm.Visit.f_uid;
            FormOccurrence = CurrentDirectForm.f_form_occurrance;
            VisitOccurrence = CurrentDirectForm.f_visit_occurrance;

            // These three requests run one after another. Questions and list items are fetched for
            // the whole study, question data for the whole subject.
            var allQuestion = await _lornebexClient.GetAsync<IEnumerable<QuestionExtendedModel>>(
                $"api/v1.0/questions/{CurrentDirectForm.f_study_uid}");

            var allListItems = await _lornebexClient.GetAsync<IEnumerable<ListItemModel>>(
                $"api/v1.0/listItems/{CurrentDirectForm.f_study_uid}");

            QuestionDatas = await _lornebexClient.GetAsync<List<QuestionDataExtendedModel>>(
                    $"api/v1.0/questionData/{_subjectId}");

            Processor = new LogicStatementProcessor(allQuestion, allListItems, QuestionDatas, CurrentDirectForm,
                CurrentDirectForm.Visit, CurrentDirectForm.Visit.Subject.Center);

            // Fresh lists on each call keep the three lists aligned and stop a repeated call from
            // appending to old entries.
            Controls = new List<IControlBuilderModel>();
            OriginControlTypes = new List<Lornebex.Models.ControlType>();
            OriginControlsEditing = new List<bool>();
            foreach (var control in ctrl)
            {
                var controlModel = new ControlBuilderModel();
                var items = new List<ListItem>();
                if (control.f_question_uid != null)
                {
                    controlModel.QuestionDataID = control.Question?.Data?.f_uid;
                    controlModel.QuestionID = control.f_question_uid;
                    controlModel.SectionID = control.f_section_uid;
                    controlModel.ReasonChange = "";
                    controlModel.QuestionDataStatus = control.Question?.Data?.f_status;
                    controlModel.Question = control.Question;
                    controlModel.Layout = control.f_layout;
                    controlModel.Aligment = control.f_align;
                    controlModel.DisplayType = control.f_display_type;
                    // A control is locked only when the form data status is New. If Data is null,
                    // the status compares as not New, so the control is enabled.
                    controlModel.IsEnabled = CurrentDirectForm.Data?.f_status != FormDataStatus.New;
                }

                // An f_rowspan of 0 or less keeps the model's default RowSpan.
                if (control.f_rowspan > 0)
                {
                    controlModel.RowSpan = control.f_rowspan;
                }

                // Type and LabelText are set for every control, whatever branch the switch below
                // takes.
                controlModel.Type = control.f_type;

                controlModel.LabelText = control.Question.f_html;

                switch (control.f_type)
                {
                    case Lornebex.Models.ControlType.Editbox:
                    {
                        controlModel.ValueText = control.f_value;
                        controlModel.Format = control.Question?.f_format;

                        break;
                    }
                    // Items from all of the question's lists are flattened in list order. An item
                    // is selected when control.Values holds its f_item_id as a string, so Values
                    // ["3"] selects the item whose id is 3. Null Values selects nothing, and a
                    // null Lists yields no items.
                    case Lornebex.Models.ControlType.RadioList:
                    {
                        foreach (var list in control.Question?.Lists ?? new List<ListExtendedModel>())
                        {
                            foreach (var item in list.Items)
                            {
                                items.Add(new ListItem
                                {
                                    IsSelected = control.Values?.Any(cvi => cvi == item.f_item_id.ToString()) ?? false,
                                    Label = item.f_sdes,
                                    Key = item.f_item_id
                                });
                            }
                        }

                        controlModel.ListItems = items;
                        controlModel.ValueText = control.f_value;

                        break;
                    }

                    // Built the same way as RadioList: flattened items, selection by string id
                    // match, and the raw f_value.
                    case Lornebex.Models.ControlType.CheckboxList:
                        {
                            foreach (var list in control.Question?.Lists ?? new List<ListExtendedModel>())
                            {
                                foreach (var item in list.Items)
                                {
                                    items.Add(new ListItem
                                    {
                                        IsSelected = control.Values?.Any(cvi => cvi == item.f_item_id.ToString()) ?? false,
                                        Label = item.f_sdes,
                                        Key = item.f_item_id
                                    });
                                }
                            }

                            controlModel.ListItems = items;
                            controlModel.ValueText = control.f_value;

                            break;
                        }

                    // Same construction again as the other list types. ValueText also keeps the
                    // raw f_value next to the item selection.
                    case Lornebex.Models.ControlType.DropDownList:
                    {
                        foreach (var list in control.Question?.Lists ?? new List<ListExtendedModel>())
                        {
                            foreach (var item in list.Items)
                            {
                                items.Add(new ListItem
                                {
                                    IsSelected = control.Values?.Any(cvi => cvi == item.f_item_id.ToString()) ?? false,
                                    Label = item.f_sdes,
                                    Key = item.f_item_id
                                });
                            }
                        }

                        controlModel.ListItems = items;
                        controlModel.ValueText = control.f_value;

                        break;
                    }

                    // Free-text and slider controls carry only the raw stored value, with no list
                    // items.
                    case Lornebex.Models.ControlType.MultilineEditbox:
                    case Lornebex.Models.ControlType.Slider:
                    {
                        controlModel.ValueText = control.f_value;
                        break;
                    }
                    // These types get no value or items, but they are still added to Controls and
                    // are sent back by Save.
                    case Lornebex.Models.ControlType.Text:
                        break;
                    case Lornebex.Models.ControlType.View:
                        break;
                    case Lornebex.Models.ControlType.Image:
                        break;
                    case Lornebex.Models.ControlType.Uploader:
                        break;
                }

                // The three Adds happen together so that index i refers to the same control in
                // every list.
                Controls.Add(controlModel);
                OriginControlTypes.Add(controlModel.Type);
                OriginControlsEditing.Add(controlModel.IsEnabled);

            }
        }
        
        /// <summary>
        /// The checks run in order: busy, then form status New or not Editable, then network. The
        /// first two return silently, and only the network check shows a message.
        /// </summary>
        public async Task Save()
        {
            if (InProgress) return;

            if (CurrentDirectForm.Data?.f_status == FormDataStatus.New || !CurrentDirectForm.Editable) return;

            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                ShowInfo(LanguageHelper.Resources["InternetConnectionMissing"], true);
                return;
            }

            HideInfo();

            ShowLoading(LanguageHelper.Resources["Saving"]);

            // One record per entry in Controls, in the same order. Missing ids become Guid.Empty.
            // Values lists the keys of selected items as strings, and it is null for controls
            // without ListItems.
            var questionDatas = new List<QuestionDataExtendedModel>();
            foreach (var control in Controls)
            {
                // A disabled control of a calculated question sends null Value and Values
                // instead of what the client holds.
                QuestionDataExtendedModel quest = new QuestionDataExtendedModel()
                {
                    Values = control.Question?.CalculationStatement != null && !control.IsEnabled ? null : control.ListItems?.Where(l => l.IsSelected).Select(l => l.Key.ToString()).ToList(),
                    f_value = control.Question?.CalculationStatement != null && !control.IsEnabled ? null : control.ValueText,
                    f_question_uid = control.QuestionID ?? Guid.Empty,
                    f_section_uid = control.SectionID ?? Guid.Empty,
                    f_uid = control.QuestionDataID ?? Guid.Empty,
                    f_status = control.QuestionDataStatus
                };
                questionDatas.Add(quest);
            }

            // The list is serialized as UTF-8 JSON, and the request object is disposed once
            // SendAsync completes.
            using (var request = new HttpRequestMessage())
            {
                request.Content = new StringContent(JsonConvert.SerializeObject(questionDatas.AsEnumerable()),
                    Encoding.UTF8,
                    "application/json");
                // This uses the same f_uid-or-f_form_uid choice as Init, so the PUT addresses the
                // same instance that was loaded.
                request.RequestUri = CurrentFormData.f_uid != Guid.Empty 
                    ? new Uri($"api/v1.0/directFormInstances?id={CurrentFormData.f_uid}&instanceId={CurrentFormData.f_a_node_uid}", UriKind.Relative) 
                    : new Uri($"api/v1.0/directFormInstances?formId={CurrentFormData.f_form_uid}&instanceId={CurrentFormData.f_a_node_uid}", UriKind.Relative);
                request.Method = HttpMethod.Put;

                // The returned form model is not read. Navigation below depends only on the call
                // completing.
                await _lornebexClient.SendAsync<FormExtendedModel>(request);
            }

            HideLoading();

            // With three forms, saving at position 0 or 1 pops this page and pushes the form at
            // the next position. Saving at position 2 pops it and pushes SubjectsPage. Count()
            // enumerates the sequence again.
            if (_currentDirectFormPosition != _directForms.Count() - 1)
            {
                // Popping before pushing replaces the current page rather than stacking forms.
                // This assumes MainPage is a MasterDetailPage whose Detail is a NavigationPage.
                await ((Application.Current.MainPage as MasterDetailPage).Detail as NavigationPage).PopAsync();
                await
                    ((Application.Current.MainPage as MasterDetailPage).Detail as NavigationPage).PushAsync(
                        new DirectFormPage(_study, _subjectId, _centerId, _directForms, _currentDirectFormPosition + 1));
            }
            else
            {
                // After the last form, the subjects page for the same study, subject and center
                // takes this page's place.
                await ((Application.Current.MainPage as MasterDetailPage).Detail as NavigationPage).PopAsync();
                await
                    ((Application.Current.MainPage as MasterDetailPage).Detail as NavigationPage).PushAsync(
                        new SubjectsPage(_study, _subjectId, _centerId));
            }
        }
    }
}
