/*
 * String labels for the kinds of object an export can hold, covering the study, arms, forms,
 * controls, sections, questions, lists, notifications, profiles, random tables, signatures,
 * visits, statements and their language and link tables.
 */
using System;
using System.Collections.Generic;

namespace Lornebex.Models.Jobber
{
	/// <summary>
	/// A sealed class of const strings rather than an enum, so each value is the display text
	/// itself and may contain spaces. Const values are copied into calling code when it is
	/// compiled, so changing one needs those callers rebuilt.
	/// </summary>
	public sealed class ExportObjectEnum
	{
		public const string Study = "Study";
		public const string Arms = "Arms";
		public const string ArmArms = "Arm Arms";
		public const string Forms = "Forms";
		public const string Controls = "Controls";
		/// <summary>
		/// FormForms has no space, unlike the other compound labels such as Form Sections, and code
		/// comparing these strings must match that exactly.
		/// </summary>
		public const string FormForms = "FormForms";
		public const string FormLanguages = "Form Languages";
		public const string FormSections = "Form Sections";
		public const string FormSectionArms = "Form Section Arms";
		public const string ItemLanguages = "Item Languages";
		public const string Lists = "Lists";
		public const string ListItems = "List Items";
		public const string Notifications = "Notifications";
		public const string ProfileNotifications = "Profile Notifications";
		public const string Profiles = "Profiles";
		public const string ProfileFormSettings = "Profile Form Settings";
		/// <summary>
		/// The member name ProfilesQuestionSettings differs from its value, Profile Question
		/// Settings; any stored or compared text uses the value.
		/// </summary>
		public const string ProfilesQuestionSettings = "Profile Question Settings";
		public const string Questions = "Questions";
		public const string QuestionLanguages = "Question Languages";
		public const string RandomTables = "Random Tables";
		public const string RandomTableItems = "Random Table Items";
		public const string Sections = "Sections";
		public const string SectionQuestions = "Section Questions";
		public const string SectionQuestionArms = "Section Question Arms";
		public const string Signatues = "Signatures";
		public const string StudyLanguages = "Study Languages";
		public const string Visits = "Visits";
		public const string VisitForms = "Visit Forms";
		public const string VisitFormArms = "Visit Form Arms";
		public const string VisitLanguages = "Visit Languages";
		public const string VisitPayments = "Visit Payments";
		public const string Statements = "Statements";
		public const string ExportData = "Export Data";
		public const string NotificationLanguages = "Notification Languages";
		public const string ControlLanguages = "Control Languages";
	}
}
