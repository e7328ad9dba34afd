/*
 * Loads one subject from the server, turns its visits' editable forms into a sorted list, and
 * opens or creates form instances on request. Init fetches the subject and, given a study and
 * center, rebuilds the side menu; RefreshItems repeats the fetch for the id Init stored.
 * GetSubject hands each visit to RenderForm, which fills Forms. Commands push a FormPage onto the
 * detail navigation page, and the shared InProgress flag makes a second load or open return at
 * once.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;
using Autofac;
using Lornebex.Models;
using Lornebex.Mobile.Helpers;
using Lornebex.Mobile.Models;
using Lornebex.Mobile.Pages;
using Xamarin.Essentials;
using Xamarin.Forms;
using MainPage = Lornebex.Mobile.Pages.MainPage;

namespace Lornebex.Mobile.ViewModels
{
	public class SubjectsPageViewModel : BaseViewModel
	{
		/// <summary>
		/// Built in the constructor with the stored token; every server read and write here goes
		/// through it.
		/// </summary>
		private readonly LornebexClient _lornebexClient;

		/// <summary>
		/// Subject's display identifier from f_subject_id, set by GetSubject, which raises the
		/// change itself because this setter does not.
		/// </summary>
		public string SubjectId { get; set; }

		/// <summary>
		/// Id passed to Init and reused by RefreshItems; null makes GetSubject show the
		/// not-in-study message.
		/// </summary>
		private Guid? _subjectId;

		public ICommand AddNewCommand { get; set; }
		public ICommand OpenFormCommand { get; set; }
		public ICommand OpenMainFormCommand { get; set; }
		public ICommand RefreshCommand { get; set; }

		/// <summary>
		/// Raised once a refresh reload completes, before InProgress is cleared.
		/// </summary>
		public event EventHandler RefreshingFinished;

		public ObservableCollection<FormListItem> Forms { get; set; } = new ObservableCollection<FormListItem>();

		public SubjectsPageViewModel()
		{
			AddNewCommand = new Command<FormListItemData>(AddNewItem);
			OpenFormCommand = new Command<FormExtendedModel>(OpenForm);
			OpenMainFormCommand = new Command<FormListItemData>(OpenMainForm);
			RefreshCommand = new Command(RefreshItems);

			// Resolved from the Autofac container, passing AppConfig.Token as the constructor
			// parameter named token.
			_lornebexClient = App.Container.Resolve<LornebexClient>(new NamedParameter("token", AppConfig.Token));
		}

		private async void RefreshItems()
		{
			if (InProgress) {
				return;
			}

			InProgress = true;

			// Cleared first because GetSubject only appends to Forms before re-sorting them.
			Forms.Clear();
			await GetSubject(_subjectId);
			RefreshingFinished?.Invoke(this, null);

			InProgress = false;
		}

		private async void OpenMainForm(FormListItemData listItemData)
		{
			// A repetitive group has no single instance to open; its instances carry their own
			// FormExtendedModel for OpenForm.
			if (listItemData.IsRepetitive) {
				return;
			}

			if (InProgress) {
				return;
			}
			InProgress = true;

			// Assumes the main page is a MasterDetailPage whose Detail is a NavigationPage;
			// InProgress stays set until the push finishes, so repeated taps are dropped.
			await ((Application.Current.MainPage as MasterDetailPage).Detail as NavigationPage).Navigation.PushAsync(new FormPage(listItemData));

			InProgress = false;
		}

		private async void OpenForm(FormExtendedModel formModel)
		{
			if (InProgress) {
				return;
			}
			InProgress = true;

			// Reads visit, visit data and subject ids through formModel.Visit, so Visit and
			// Visit.Subject must be set; RenderForm sets them for repetitive instances.
			var listItemData = new FormListItemData
			{
				Title = formModel.DisplayTitle,

				FormID = formModel.f_uid,
				FormDataID = formModel.Data.f_uid,

				VisitID = formModel.Visit.f_uid,
				VisitDataID = formModel.Visit.Data?.f_uid,

				SubjectID = formModel.Visit.Subject.f_uid,

				FormStatus = formModel.Data?.f_status,

				Editable = formModel.Editable
			};

			await ((Application.Current.MainPage as MasterDetailPage).Detail as NavigationPage).Navigation.PushAsync(new FormPage(listItemData));

			InProgress = false;
		}

		private async void AddNewItem(FormListItemData listItemData)
		{
			if (InProgress) {
				return;
			}

			// Without a form and a visit there is nothing to create, so the call ends before the
			// loading indicator appears.
			if (listItemData.FormID == null || listItemData.VisitID == null) {
				return;
			}

			ShowLoading(LanguageHelper.Resources["PleaseWait"]);

			var subjectId = listItemData.SubjectID ?? Guid.Empty;
			var visitId = listItemData.VisitID ?? Guid.Empty;
			var visitDataId = listItemData.VisitDataID;
			var formId = listItemData.FormID ?? Guid.Empty;

			// Sent as form fields; a missing visit data id goes as the empty Guid, and missing
			// subject, visit or form ids fall back to it above.
			var arguments = new Dictionary<string, string>
			{
				{"subjectId", subjectId.ToString()},
				{"visitId", visitId.ToString()},
				{"visitDataId", visitDataId != null ? visitDataId.ToString() : Guid.Empty.ToString()},
				{"formId", formId.ToString()}
			};

			using (var content = new FormUrlEncodedContent(arguments)) {
				// Creates the instance, then fetches its extended model by the returned f_uid so
				// OpenForm gets the visit and subject data it reads.
				var formData = await _lornebexClient.PostAsync<FormDataModel>(content, "api/v1.0/formInstances/");
				var form = await _lornebexClient.GetAsync<FormExtendedModel>($"api/v1.0/formInstances/{formData.f_uid}");

				HideLoading();

				// Loading is hidden first; if the fetch gave null, nothing opens.
				if (form != null) {
					OpenForm(form);
				}
			}
		}

		/// <summary>
		/// Appends one FormListItem per editable form of the visit, tagging each with the given
		/// subject id.
		/// </summary>
		private void RenderForm(VisitExtendedModel visitModel, Guid subjectId)
		{
			if (visitModel?.Forms == null) {
				return;
			}

			foreach (var form in visitModel.Forms) {
				if (!form.Editable) {
					continue;
				}

				// A repetitive form becomes a group: its ListItemData describes the form itself,
				// and its instances are added beneath it.
				if (form._is_repetitive == true) {
					var item = new FormListItem
					{
						FormTitle = form.DisplayTitle,
						IsRepetitive = true,
						ShowBelow = form.f_show_form_below ?? false,
						ListItemData = new FormListItemData
						{
							Title = form.DisplayTitle,

							FormID = form.f_uid,
							FormDataID = form.Data?.f_uid,

							VisitID = visitModel.f_uid,
							VisitDataID = visitModel.Data?.f_uid,

							SubjectID = subjectId,

							StudyID = form.f_study_uid,

							FormStatus = form.Data?.f_status,
							IsRepetitive = true,
							Editable = form.Editable
						}
					};

					if (form.RepetitiveForms != null) {
						foreach (var repetitiveForm in form.RepetitiveForms) {
							// Each instance gets a minimal Visit with the visit id, subject id
							// and, if present, visit data id, which is what OpenForm reads.
							repetitiveForm.Visit = new VisitExtendedModel
							{
								f_uid = visitModel.f_uid,
								Subject = new SubjectExtendedModel
								{
									f_uid = subjectId
								}
							};

							if (visitModel.Data != null) {
								repetitiveForm.Visit.Data = new VisitDataExtendedModel
								{
									f_uid = visitModel.Data.f_uid
								};
							}

							// Instances still in New status are left out, but the group is added
							// even when none remain.
							if (repetitiveForm.Data.f_status != FormDataStatus.New) {
								item.Add(repetitiveForm);
							}
						}
					}
					Forms.Add(item);
				} else {
					var item = new FormListItem
					{
						FormTitle = form.DisplayTitle,
						ShowBelow = form.f_show_form_below ?? false,
						ListItemData = new FormListItemData
						{
							Title = form.DisplayTitle,

							FormID = form.f_uid,
							FormDataID = form.Data?.f_uid,

							VisitID = visitModel.f_uid,
							VisitDataID = visitModel.Data?.f_uid,

							SubjectID = subjectId,

							StudyID = form.f_study_uid,

							FormStatus = form.Data?.f_status,

							Editable = form.Editable
						}
					};

					// A form whose data is New is hidden; one with null Data compares null to New,
					// which is false, so it is listed.
					if (form.Data?.f_status == FormDataStatus.New) {
						continue;
					}

					Forms.Add(item);
				}
			}
		}

		/// <summary>
		/// Loads the page for one subject; when the study id is non-empty and a center is given it
		/// also rebuilds the side menu.
		/// </summary>
		public async Task Init(StudyExtendedModel study, Guid? subjectId, Guid? centerId)
		{
			if (InProgress) {
				return;
			}

			// Without internet the method stops before showing loading, so Forms keeps its
			// previous contents.
			if (Connectivity.NetworkAccess != NetworkAccess.Internet) {
				ShowInfo(LanguageHelper.Resources["InternetConnectionMissing"], true);
				return;
			}

			HideInfo();

			ShowLoading(LanguageHelper.Resources["Loading"]);

			if (study.f_uid != Guid.Empty && centerId != null) {

				// direct forms
				var directForms = await _lornebexClient.GetAsync<IEnumerable<FormDataExtendedModel>>("api/v1.0/study/" + study.f_uid.ToString() + "/center/" + centerId.ToString() + "/directForms");

				// menu
				var listView = (Application.Current.MainPage as MainPage).masterPage.menuItemsListView;

				// The menu list comes from the main page, which must be a MainPage. Fixed entries
				// take ids 0 to 2; later ids are the list count when added.
				var menuItems = new List<MainPageMenuItem>
				{
					new MainPageMenuItem {Id = 0, Title = LanguageHelper.Resources["Studies"], TargetType = typeof(StudiesPage)},
					new MainPageMenuItem {Id = 1, Title = LanguageHelper.Resources["Settings"], TargetType = typeof(SettingsPage)},
					new MainPageMenuItem {Id = 2, Title = LanguageHelper.Resources["Contact"], TargetType = typeof(ContactPage)},
				};

				// Direct forms replace the web links; links are only fetched when there are no
				// direct forms, or they could not be loaded.
				if (directForms?.Any() == true) {
					var menuPageItems = directForms.Select(item => new MainPageDirectFormMenuItem
					{
						Id = menuItems.Count,
						Title = item.f_form_des,
						TargetType = typeof(DirectFormPage),
						study = study,
						subjectId = subjectId ?? Guid.Empty,
						centerId = (Guid)centerId,
						directForms = new FormDataExtendedModel[] { item }
					});
					menuItems.AddRange(menuPageItems);
				} else {
					var urlItems = await _lornebexClient.GetAsync<IEnumerable<MobileUrlModel>>("api/v1.0/menu");

					if (urlItems != null) {
						if (urlItems.Any()) {
							// Added one at a time, so ids follow on: two links get 3 and 4, and
							// Logout then gets 5.
							foreach (var item in urlItems) {
								menuItems.Add(new MainPageUrlMenuItem
								{
									Id = menuItems.Count,
									Title = item.Title,
									Url = item.Url
								});
							}
						}
					}
				}
				
				menuItems.Add(new MainPageMenuItem {Id = menuItems.Count, Title = LanguageHelper.Resources["Logout"], TargetType = typeof(LoginPage)});

				// A new collection replaces the menu's ItemsSource each time Init runs.
				listView.ItemsSource = new ObservableCollection<MainPageMenuItem>(menuItems);
			}

			Forms.Clear();
			// Stored for RefreshItems, which reloads this same subject.
			_subjectId = subjectId;

			await GetSubject(_subjectId);

			HideLoading();
		}

		/// <summary>
		/// Fetches the subject and renders its visits; each failure case shows a message and leaves
		/// Forms as it was.
		/// </summary>
		private async Task GetSubject(Guid? subjectId)
		{
			if (subjectId == null) {
				ShowInfo(LanguageHelper.Resources["SubjectNotInStudy"]);
				return;
			}

			var subject = await _lornebexClient.GetAsync<SubjectExtendedModel>($"api/v1.0/subjects/{subjectId}");

			if (subject == null) {
				ShowInfo(LanguageHelper.Resources["NotAPatient"]);
				return;
			}

			// A subject returned with an empty f_uid is treated as one the user may not access.
			if (subject.f_uid == Guid.Empty) {
				ShowInfo(LanguageHelper.Resources["PatientWithoutAccess"]);
				return;
			}

			SubjectId = subject.f_subject_id;
			
			RaisePropertyChanged(nameof(SubjectId));

			// A repetitive visit is rendered through its RepetitiveVisits instances; the container
			// visit itself adds nothing.
			foreach (var visit in subject.Visits) {
				if (visit.f_type == FormRepetitive.Repetitive) {
					if (visit.RepetitiveVisits != null) {
						foreach (var item in visit.RepetitiveVisits) {
							RenderForm(item, subject.f_uid);
						}
					}
				} else {
					RenderForm(visit, subject.f_uid);
				}
			}
			
			// OrderBy is stable, so ties keep render order: (ShowBelow false, repetitive), (false,
			// single), (true, single) come out single, repetitive, then below. Forms becomes a new
			// instance, so the change must be raised for bindings to follow.
			Forms = new ObservableCollection<FormListItem>(Forms.OrderBy(f => f.ShowBelow).ThenBy(f => f.IsRepetitive));
			RaisePropertyChanged(nameof(Forms));
		}
	}
}
