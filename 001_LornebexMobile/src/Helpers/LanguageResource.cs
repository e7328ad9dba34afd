/*
 * Holds the app's English interface texts as string constants. LanguageHelper reads every public
 * static field of this class by reflection into its Resources dictionary, and const fields count
 * as such fields. Each constant's name therefore becomes a key and its literal the text. Renaming
 * a constant also renames the key that views and view models look up, and a lookup of the old name
 * then fails.
 */
namespace Lornebex.Mobile.Helpers
{
    /// <summary>
    /// English texts of the app; each field name is the translation key looked up through
    /// LanguageHelper.Resources.
    /// </summary>
    public static class LanguageResource
    {
        /// <summary>
        /// Field names are unique within a class, so LanguageHelper's ToDictionary call never meets
        /// a duplicate key.
        /// </summary>
        public const string AccountBlocked = "Your account is blocked. Please contact support.";
        public const string Authentication = "Signing in...";
        public const string BackToStart = "Back to start";
        public const string Close = "Close";
        public const string Contact = "Contact";
        public const string DateFormat = "Date format";
        public const string DecimalSeparator = "Decimal separator";
        public const string Email = "E-mail";
        public const string EmailEmpty = "Please enter your e-mail address.";
        public const string EmailNotValid = "The e-mail address is not valid.";
        public const string InternetConnectionMissing = "No internet connection. Please check your connection and try again.";
        public const string Intro = "About this app";
        /// <summary>
        /// The ellipsis in Loading, PleaseWait, Saving and Sending is part of the stored text
        /// itself.
        /// </summary>
        public const string Loading = "Loading...";
        public const string Login = "Sign in";
        public const string LoginText = "Sign in with your organisation account to see your studies.";
        public const string LoginTitle = "Sign in";
        public const string LoginWelcome = "Welcome";
        public const string Logout = "Sign out";
        public const string MessageSent = "Your message has been sent.";
        public const string NewVersion = "A new version is available";
        public const string NewVersionDescription = "Please update the app to keep using it.";
        public const string Next = "Next";
        public const string NotAPatient = "This account is not a patient of the study.";
        /// <summary>
        /// The key is lowercase "of", and the dictionary uses the default case-sensitive comparer,
        /// so Resources["Of"] would not find it.
        /// </summary>
        public const string of = "of";
        public const string OperationNotCompleted = "The operation could not be completed. Please try again.";
        public const string PatientWithoutAccess = "This patient has no access to the study.";
        public const string PleaseWait = "Please wait...";
        public const string Previous = "Previous";
        public const string QuestionEmpty = "Please enter your question.";
        public const string Save = "Save";
        public const string Saving = "Saving...";
        public const string SelectForm = "Select a form";
        public const string Send = "Send";
        public const string Sending = "Sending...";
        public const string Settings = "Settings";
        public const string Share = "Share";
        /// <summary>
        /// Studies, Settings, Contact and Logout give the side menu's titles in
        /// MainPageMasterViewModel; the dictionary indexer there throws KeyNotFoundException if any
        /// of these keys is removed.
        /// </summary>
        public const string Studies = "Studies";
        public const string Study = "Study";
        public const string SubjectNotInStudy = "The subject is not in this study.";
        public const string Success = "Saved successfully.";
        public const string TapToHide = "Tap to hide";
        public const string TimeFormat = "Time format";
        public const string TimeZone = "Time zone";
        public const string UpdateNow = "Update now";
        public const string UpdatePassword = "Your password has expired. Please update it.";
        public const string ValueIsRequired = "A value is required.";
        public const string WrongCredentials = "Wrong user name or password.";
        public const string YourQuestion = "Your question";
    }
}
