/*
 * Loads one form's layout and stored answers from a REST API, turns each control tied to a
 * question into an editable model for the page, and sends the edited answers back. Init checks
 * connectivity and then calls GenerateControlsList. GenerateControlsList picks one of three
 * endpoints based on which identifiers the list item holds. It also fetches the study's questions,
 * list items and the subject's answers to build a LogicStatementProcessor. Save reads the same
 * identifiers to pick a matching PUT or POST, so Init must have run before Save. Controls,
 * OriginControlTypes and OriginControlsEditing are filled together, so index i in each refers to
 * the same control.
 */
using Autofac;
using Lornebex.BusinessLogic.StatementProcessors;
using Lornebex.Mobile.Helpers;
using Lornebex.Mobile.Interfaces;
using Lornebex.Mobile.Models;
using Lornebex.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Lornebex.Mobile.ViewModels
{
  public class FormPageViewModel : BaseViewModel
  {
    /// <summary>
    /// Built once per view model with the token value read at construction, so a later change to
    /// AppConfig.Token is not seen by this instance.
    /// </summary>
    private readonly LornebexClient _lornebexClient;
    /// <summary>
    /// Set by Init and read by both GenerateControlsList and Save; it is null until Init has run.
    /// </summary>
    private FormListItemData _listItemData;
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
    /// Assigned only when the API returns a form; it stays null, or keeps the value from an earlier
    /// load, when the form fetch returns null.
    /// </summary>
    public LogicStatementProcessor Processor;
    public List<IControlBuilderModel> Controls { get; set; } = new List<IControlBuilderModel>();
    /// <summary>
    /// Holds every answer stored for the subject, fetched by SubjectID, not just the answers on
    /// this form.
    /// </summary>
    public List<QuestionDataExtendedModel> QuestionDatas { get; private set; }
    /// <summary>
    /// Filled in step with Controls and OriginControlsEditing, one entry per built control,
    /// recording each control's type and enabled flag as loaded.
    /// </summary>
    public List<ControlType> OriginControlTypes { get; private set; }
    public List<bool> OriginControlsEditing { get; private set; }

    public FormPageViewModel()
    {
      // The NamedParameter binds AppConfig.Token to the LornebexClient constructor parameter named
      // "token".
      _lornebexClient = App.Container.Resolve<LornebexClient>(new NamedParameter("token", AppConfig.Token));
    }

    public async Task Init(FormListItemData listItemData)
    {
      // Returns at once while InProgress is set, so a call made during a running operation does
      // nothing.
      if (InProgress) return;

      // The list item and title are stored before the connectivity check, so the subject name
      // still shows when the device is offline.
      _listItemData = listItemData;
      FormId = listItemData.FormID;
      SubjectName = _listItemData.Title;
      RaisePropertyChanged(nameof(SubjectName));

      // With no internet access only a message is shown, and Controls keeps whatever it held
      // before.
      if (Connectivity.NetworkAccess != NetworkAccess.Internet)
      {
        ShowInfo(LanguageHelper.Resources["InternetConnectionMissing"], true);
        return;
      }
      HideInfo();
      ShowLoading(LanguageHelper.Resources["Loading"]);
      await GenerateControlsList();
      HideLoading();
    }
    private async Task GenerateControlsList()
    {
      IEnumerable<ControlExtendedModel> controls = null;

      // Chooses the source: a non-empty FormDataID loads an existing form instance. Otherwise an
      // empty VisitDataID loads the form by VisitID. Otherwise the form is loaded through the
      // visit instance. For example, FormDataID = Guid.Empty with a non-empty VisitDataID takes
      // the third branch.
      if (_listItemData.FormDataID != null && _listItemData.FormDataID != Guid.Empty)
      {
        var form = await _lornebexClient.GetAsync<FormExtendedModel>($"api/v1.0/formInstances/{_listItemData.FormDataID}");
        if (form != null)
        {
          controls = form.Controls;
          // Header text is shown only for the Mobile and Both visibility states; any other state
          // leaves IsVisibleHeader as it was.
          if (form.f_header_visibility_state == VisibilityState.Mobile || form.f_header_visibility_state == VisibilityState.Both)
          {
            IsVisibleHeader = true;
            // Removes <br> tags in any letter case, with or without a slash and one optional
            // whitespace character, and adds nothing in their place, so "A<br/>B" becomes "AB". A
            // null text becomes an empty string.
            Header = System.Text.RegularExpressions.Regex.Replace(form.f_header_text ?? "", @"<br\s?/?>", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            RaisePropertyChanged(nameof(Header));
            RaisePropertyChanged(nameof(IsVisibleHeader));
          }
          if (form.f_footer_visibility_state == VisibilityState.Mobile || form.f_footer_visibility_state == VisibilityState.Both)
          {
            IsVisibleFooter = true;
            Footer = System.Text.RegularExpressions.Regex.Replace(form.f_footer_text ?? "", @"<br\s?/?>", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            RaisePropertyChanged(nameof(Footer));
            RaisePropertyChanged(nameof(IsVisibleFooter));
          }
          VisitId = form.Visit.f_uid;
          // In this branch the occurrence numbers come from the form's and the visit's Data
          // objects; the other two branches read them from fields on the form itself.
          FormOccurrence = form.Data.f_occurrence;
          VisitOccurrence = form.Visit.Data.f_occurrence;
          var studyId = form.f_study_uid;
          // Questions and list items are keyed by study and answers by subject; the three requests
          // run one after another.
          var questions = await _lornebexClient.GetAsync<IEnumerable<QuestionExtendedModel>>($"api/v1.0/questions/{studyId}");
          var listItems = await _lornebexClient.GetAsync<IEnumerable<ListItemModel>>($"api/v1.0/listItems/{studyId}");
          QuestionDatas = await _lornebexClient.GetAsync<List<QuestionDataExtendedModel>>($"api/v1.0/questionData/{_listItemData.SubjectID}");
          Processor = new LogicStatementProcessor(questions, listItems, QuestionDatas, form, form.Visit, form.Visit.Subject.Center);
        }
      }
      else if (_listItemData.VisitDataID == null || _listItemData.VisitDataID == Guid.Empty)
      {
        var form = await _lornebexClient.GetAsync<FormExtendedModel>($"api/v1.0/subjects/{_listItemData.SubjectID}/visits/{_listItemData.VisitID}/forms/{_listItemData.FormID}");
        if (form != null)
        {
          controls = form.Controls;
          if (form.f_header_visibility_state == VisibilityState.Mobile || form.f_header_visibility_state == VisibilityState.Both)
          {
            IsVisibleHeader = true;
            Header = System.Text.RegularExpressions.Regex.Replace(form.f_header_text ?? "", @"<br\s?/?>", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            RaisePropertyChanged(nameof(Header));
            RaisePropertyChanged(nameof(IsVisibleHeader));
          }
          if (form.f_footer_visibility_state == VisibilityState.Mobile || form.f_footer_visibility_state == VisibilityState.Both)
          {
            IsVisibleFooter = true;
            Footer = System.Text.RegularExpressions.Regex.Replace(form.f_footer_text ?? "", @"<br\s?/?>", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            RaisePropertyChanged(nameof(Footer));
            RaisePropertyChanged(nameof(IsVisibleFooter));
          }
          VisitId = form.Visit.f_uid;
          FormOccurrence = form.f_form_occurrance;
          VisitOccurrence = form.f_visit_occurrance;
          var studyId = form.f_study_uid;
          var questions = await _lornebexClient.GetAsync<IEnumerable<QuestionExtendedModel>>($"api/v1.0/questions/{studyId}");
          var listItems = await _lornebexClient.GetAsync<IEnumerable<ListItemModel>>($"api/v1.0/listItems/{studyId}");
          QuestionDatas = await _lornebexClient.GetAsync<List<QuestionDataExtendedModel>>($"api/v1.0/questionData/{_listItemData.SubjectID}");
          Processor = new LogicStatementProcessor(questions, listItems, QuestionDatas, form, form.Visit, form.Visit.Subject.Center);
        }
      }
      else
      {
        var form = await _lornebexClient.GetAsync<FormExtendedModel>($"api/v1.0/subjects/{_listItemData.SubjectID}/visitInstances/{_listItemData.VisitDataID}/forms/{_listItemData.FormID}");
        if (form != null)
        {
          controls = form.Controls;
          if (form.f_header_visibility_state == VisibilityState.Mobile || form.f_header_visibility_state == VisibilityState.Both)
          {
            IsVisibleHeader = true;
            Header = System.Text.RegularExpressions.Regex.Replace(form.f_header_text ?? "", @"<br\s?/?>", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            RaisePropertyChanged(nameof(Header));
            RaisePropertyChanged(nameof(IsVisibleHeader));
          }
          if (form.f_footer_visibility_state == VisibilityState.Mobile || form.f_footer_visibility_state == VisibilityState.Both)
          {
            IsVisibleFooter = true;
            Footer = System.Text.RegularExpressions.Regex.Replace(form.f_footer_text ?? "", @"<br\s?/?>", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            RaisePropertyChanged(nameof(Footer));
            RaisePropertyChanged(nameof(IsVisibleFooter));
          }
          VisitId = form.Visit.f_uid;
          FormOccurrence = form.f_form_occurrance;
          VisitOccurrence = form.f_visit_occurrance;
          var studyId = form.f_study_uid;
          var questions = await _lornebexClient.GetAsync<IEnumerable<QuestionExtendedModel>>($"api/v1.0/questions/{studyId}");
          var listItems = await _lornebexClient.GetAsync<IEnumerable<ListItemModel>>($"api/v1.0/listItems/{studyId}");
          QuestionDatas = await _lornebexClient.GetAsync<List<QuestionDataExtendedModel>>($"api/v1.0/questionData/{_listItemData.SubjectID}");
          Processor = new LogicStatementProcessor(questions, listItems, QuestionDatas, form, form.Visit, form.Visit.Subject.Center);
        }
      }

      // The lists are replaced rather than cleared, so a reload starts from zero and the three
      // stay aligned. If no form was returned, they remain empty.
      Controls = new List<IControlBuilderModel>();
      OriginControlTypes = new List<ControlType>();
      OriginControlsEditing = new List<bool>();

      if (controls == null) return;

      // Only controls bound to a question and not of type Label become models. Uploader and Image
      // controls that pass this filter are still added, just without a value.
      foreach (var control in controls.Where(item => item.f_question_uid.HasValue && item.f_type != ControlType.Label))
      {
        var controlModel = new ControlBuilderModel();
        var items = new List<ListItem>();

        // The answer id and status come from the answer attached to the question. They are null
        // when the question has no Data, and Save then sends Guid.Empty for that control.
        controlModel.QuestionDataID = control.f_question_uid != null ? control.Question?.Data?.f_uid : null;
        controlModel.QuestionID = control.f_question_uid;
        controlModel.SectionID = control.f_section_uid;
        controlModel.ReasonChange = "";
        controlModel.QuestionDataStatus = control.f_question_uid != null ? control.Question?.Data?.f_status : null;
        controlModel.Question = control.Question;
        controlModel.Layout = control.f_layout;
        controlModel.Aligment = control.f_align;
        controlModel.DisplayType = control.f_display_type;

        if (control.f_question_uid != null)
        {
          // Controls are disabled on forms in New status, which matches Save refusing to run for
          // New forms.
          controlModel.IsEnabled = _listItemData.FormStatus != FormDataStatus.New;
        }

        // RowSpan is copied only when positive; zero or a negative value leaves the model's
        // default.
        if (control.f_rowspan > 0)
        {
          controlModel.RowSpan = control.f_rowspan;
        }

        controlModel.Type = control.f_type;

        controlModel.LabelText = control.Question.f_html;

        switch (control.f_type)
        {
          case ControlType.Editbox:
            controlModel.ValueText = control.f_value;
            controlModel.Format = control.Question?.f_format;
            break;
          case ControlType.RadioList:
            // Items from every list of the question are merged into one flat list. An item is
            // selected when control.Values holds its id as a string: Values ["3"] selects the item
            // whose f_item_id is 3. The match is exact string equality, so "03" would not match.
            foreach (var item in (control.Question?.Lists ?? new List<ListExtendedModel>()))
            {
              foreach (var li in item.Items)
              {
                items.Add(new ListItem()
                {
                  IsSelected = control.Values != null && control.Values.Any(cvi => cvi == li.f_item_id.ToString()),
                  Label = li.f_sdes,
                  Key = li.f_item_id
                });
              }
            }
            controlModel.ListItems = items;
            controlModel.ValueText = control.f_value;
            break;
          case ControlType.DropDownList:
            foreach (var item in (control.Question?.Lists ?? new List<ListExtendedModel>()))
            {
              foreach (var li in item.Items)
              {
                items.Add(new ListItem()
                {
                  IsSelected = control.Values != null && control.Values.Any(cvi => cvi == li.f_item_id.ToString()),
                  Label = li.f_sdes,
                  Key = li.f_item_id
                });
              }
            }
            controlModel.ListItems = items;
            controlModel.ValueText = control.f_value;
            break;
          case ControlType.CheckboxList:
            foreach (var item in (control.Question?.Lists ?? new List<ListExtendedModel>()))
            {
              foreach (var li in item.Items)
              {
                items.Add(new ListItem()
                {
                  IsSelected = control.Values != null && control.Values.Any(cvi => cvi == li.f_item_id.ToString()),
                  Label = li.f_sdes,
                  Key = li.f_item_id
                });
              }
            }
            controlModel.ListItems = items;
            controlModel.ValueText = control.f_value;
            break;
          // Both types keep the raw stored text as their value.
          case ControlType.MultilineEditbox:
          case ControlType.Slider:
            controlModel.ValueText = control.f_value;
            break;
          // These types get neither value text nor list items.
          case ControlType.Uploader:
            break;
          case ControlType.Image:
            break;
          case ControlType.Label:
            break;
        }

        // All three lists are appended in the same pass, so their indices keep matching.
        Controls.Add(controlModel);
        OriginControlTypes.Add(controlModel.Type);
        OriginControlsEditing.Add(controlModel.IsEnabled);
      }
    }

    public async Task Save()
    {
      if (InProgress) return;

      // Returns without any message for New forms or list items marked not editable.
      if (_listItemData.FormStatus == FormDataStatus.New || !_listItemData.Editable) return;

      if (Connectivity.NetworkAccess != NetworkAccess.Internet)
      {
        ShowInfo(LanguageHelper.Resources["InternetConnectionMissing"], true);
        return;
      }
      HideInfo();
      ShowLoading(LanguageHelper.Resources["Saving"]);

      var questionDatas = new List<QuestionDataExtendedModel>();

      // Builds one answer per control. Values holds the keys of the selected list items and is
      // null for controls without ListItems. A null QuestionID, SectionID or QuestionDataID is
      // sent as Guid.Empty.
      foreach (var item in Controls)
      {
        var questionData = new QuestionDataExtendedModel()
        {
          Values = item.ListItems?.Where(l => l.IsSelected).Select(l => l.Key.ToString()).ToList(),
          f_value = item.ValueText,
          f_question_uid = item.QuestionID != null ? (Guid)item.QuestionID : Guid.Empty,
          f_section_uid = item.SectionID != null ? (Guid)item.SectionID : Guid.Empty,
          f_uid = item.QuestionDataID != null ? (Guid)item.QuestionDataID : Guid.Empty,
          f_status = item.QuestionDataStatus
        };
        questionDatas.Add(questionData);
      }

      using (var request = new HttpRequestMessage())
      {
        // The whole answer list goes as one UTF-8 JSON array serialized with Newtonsoft.Json.
        request.Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(questionDatas.AsEnumerable()), System.Text.Encoding.UTF8, "application/json");
        // Uses the same three-way choice as GenerateControlsList: a PUT replaces an existing form
        // instance, and the two POSTs create one under the visit or under the visit instance. All
        // URIs are relative.
        if (_listItemData.FormDataID != null && _listItemData.FormDataID != Guid.Empty)
        {
          request.RequestUri = new Uri($"api/v1.0/formInstances/{_listItemData.FormDataID}", UriKind.Relative);
          request.Method = HttpMethod.Put;
          // The returned FormExtendedModel is not used; the view model does not reload after
          // saving.
          await _lornebexClient.SendAsync<FormExtendedModel>(request);
        }
        else if (_listItemData.VisitDataID == null || _listItemData.VisitDataID == Guid.Empty)
        {
          request.RequestUri = new Uri($"api/v1.0/subjects/{_listItemData.SubjectID}/visit/{_listItemData.VisitID}/forms/{_listItemData.FormID}/formInstances", UriKind.Relative);
          request.Method = HttpMethod.Post;
          await _lornebexClient.SendAsync<FormExtendedModel>(request);
        }
        else
        {
          request.RequestUri = new Uri($"api/v1.0/subjects/{_listItemData.SubjectID}/visitInstances/{_listItemData.VisitDataID}/forms/{_listItemData.FormID}/formInstances", UriKind.Relative);
          request.Method = HttpMethod.Post;
          await _lornebexClient.SendAsync<FormExtendedModel>(request);
        }
      }

      HideLoading();
      // Leaves the page without animation once saving is done. This requires the app's MainPage to
      // be a MasterDetailPage whose Detail is a NavigationPage.
      await ((((Xamarin.Forms.Application.Current.MainPage as MasterDetailPage).Detail) as NavigationPage).Navigation.PopAsync(false));
    }
  }
}
