/*
 * Defines the integer and string codes that the model layer uses for statuses, types, audit
 * actions, profile access settings and the parts of statements. Every enum member has an explicit
 * number, so reordering members changes no values, but renumbering one changes the meaning of any
 * integer cast to or from that type. Several enums assign nothing to 0, so their default value has
 * no named member. Some enums share numbering, so their members map to each other by integer. One
 * static class holds two-letter string codes instead of an enum.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lornebex.Models
{
    /// <summary>
    /// String is -1 and no member uses 2, so values are not contiguous. The default value (0) is
    /// Date, not String, and a cast from 2 yields an unnamed Format.
    /// </summary>
    public enum Format
    {
        String = -1,
        Date = 0,
        Time = 1,
        Numeric = 3,
        StringNumber = 4,
        DateTime = 5,
        SimpleNumeric = 6
    }

    public enum ConversationType
    {
        System = 0,
        Manual = 1
    }

    /// <summary>
    /// These five values match CandidateQuery through OverruledQuery (0–4) in FormDataAuditStatus
    /// and QuestionDataAuditStatus, so an integer cast between these three types keeps the same
    /// query state.
    /// </summary>
    public enum ConversationStatus
    {
        Candidate = 0,
        Opened = 1,
        Answered = 2,
        Closed = 3,
        Overruled = 4
    }

    public enum DeleteRequestStatus
    {
        Untouched = 0,
        Deny = 1,
        Accept = 2,
        Restored = 3,
        Updated = 4
    }

    public enum ErrorType
    {
        ParseError = 0,
        ExecuteError = 1
    }

    /// <summary>
    /// Query actions 0–5 match QuestionDataAuditStatus, but the question actions are 10 higher here
    /// because form actions take 6–15. For example, InsertQuestion is 16 here and 6 there, so
    /// casting a question action by integer between the two enums gives a different member.
    /// </summary>
    public enum FormDataAuditStatus
    {
        CandidateQuery = 0,
        OpenedQuery = 1,
        AnsweredQuery = 2,
        ClosedQuery = 3,
        OverruledQuery = 4,
        DeletedQuery = 5,
        InsertForm = 6,
        UpdateForm = 7,
        ClearForm = 8,
        LockForm = 9,
        UnlockForm = 10,
        FreezeForm = 11,
        UnfreezeForm = 12,
        UpdateSdvForm = 13,
        DeletedForm = 14,
        RestoreForm = 15,
        InsertQuestion = 16,
        UpdateQuestion = 17,
        ClearQuestion = 18,
        SetMissingQuestion = 19,
        UnsetMissingQuestion = 20,
        SetSdvQuestion = 21,
        UnsetSdvQuestion = 22,
        DeletedQuestion = 23
    }

    public enum FormDataStatus
    {
        Filled = 0,
        New = 1
    }

    /// <summary>
    /// Only the query members 0–5 keep the same numbers as FormDataAuditStatus. The question
    /// members start at 6 because this enum has no form actions.
    /// </summary>
    public enum QuestionDataAuditStatus
    {
        CandidateQuery = 0,
        OpenedQuery = 1,
        AnsweredQuery = 2,
        ClosedQuery = 3,
        OverruledQuery = 4,
        DeletedQuery = 5,
        InsertQuestion = 6,
        UpdateQuestion = 7,
        ClearQuestion = 8,
        SetMissingQuestion = 9,
        UnsetMissingQuestion = 10,
        SetSdvQuestion = 11,
        UnsetSdvQuestion = 12,
        DeletedQuestion = 13
    }

    /// <summary>
    /// Filled is the only member, so any value other than 0 has no name.
    /// </summary>
    public enum QuestionDataStatus
    {
        Filled = 0
    }

    public enum FormDataDisplayAuditAction
    {
        Insert = 0,
        Clear = 1,
        Update = 2,
        Delete = 3,
        Restore = 4,
        ChangeSDV = 5,
        Freeze = 6,
        Unfreeze = 7,
        Lock = 8,
        Unlock = 9
    }

    /// <summary>
    /// Numbering starts at 1, so default(VisibilityState) is 0, which names no member and is
    /// distinct from None.
    /// </summary>
    public enum VisibilityState
    {
        None = 1,
        Web = 2,
        Mobile = 3,
        Both = 4
    }
    public enum FormOpenType
    {
        Normal = 0,
        Carousel = 1,
        IncompleteForms = 2,
        BarcodeSearch = 3,
        BarcodeCollection = 4,
        SelfEnrollment = 5,
        Consent = 6
    }
    public enum DefaultView
    {
        CDISC = 0,
        Collections = 1,
        Barcode = 2,
        Caroussel = 3,
        IncompleteForms = 4,
        SelfEnrollment = 5
    }
    public enum SelfenrollmentType
    {
        ViaCode = 0,
        ViaStudyCenter = 1
    }
    /// <summary>
    /// Yes is the only member, and it is 1, so the default value 0 has no name.
    /// </summary>
    public enum RevalidationAction
    {
        Yes = 1
    }
    public enum ListType
    {
        Normal = 0,
        System = 1
    }

    public enum LevelList
    {
        None = 0,
        Visit = 1,
        Subject = 2
    }

    public enum QuestionListType
    {
        Normal = 0,
        Cascading = 1
    }
    public enum FormType
    {
        Normal = 0,
        Subform = 1,
        Linked = 2,
        Directform = 3
    }

    public enum FormRepetitive
    {
        Normal = 0,
        Repetitive = 1
    }

    public enum ModelStatus
    {
        Updated = 0,
        New = 1,
        Removed = 2
    }
    /// <summary>
    /// The member name Admistrator must be used exactly as spelled wherever it is referenced by
    /// name.
    /// </summary>
    public enum UserType
    {
        User = 0,
        Admistrator = 1,
        Subject = 2
    }

    public enum UserStatus
    {
        Active = 0,
        Locked = 1,
        Disabled = 2
    }

    public enum ProfileType
    {
        Subject = 0
    }

    public enum VisibilityAction
    {
        Hide = 0,
        Disable = 1
    }
    public enum NodeLinkType
    {
        Tracker = 0,
        Notification = 1,
        PaymentTrigger = 2,
        QuestionList = 3,
        FlowStepVisit = 4,
        CollectionToCollection = 5,
        FlowStepCollection = 6,
        NodeDirectForm = 7,
        IdentifierScopeTarget = 8,
        IdentifierTargetAction = 9,
        GridFilterStudy = 10,
        EventGroupItemEvent = 11,
        NodePrivacyPolicyDirectForm = 12
    }
    public enum NodeNodeInstanceLinkType
    {
        NodeInstanceVersionForm = 0,
        NodeInstanceEulaDirectForm = 1
    }
    public enum ReportType
    {
        TableDataWarehouse = 0,
        PivotDataWarehouse = 1
    }
    public enum crfEnum
    {
        Visit = 0,
        VisitOccurrence = 1,
        Form = 2,
        FormOccurrence = 3,
        Section = 4,
        Question = 5,
        Property = 6,
        Today = 7,
        SubformLvl1 = 8,
        SubformOccurrenceLvl1 = 9,
        Study = 10,
        Version = 11
    }
    public enum NotificationLevel
    {
        Profile = 0,
        Notification = 1,
        Study = 2
    }

    public enum SubjectAction
    {
        Created = 0,
        Updated = 1,
        Deleted = 2
    }

    /// <summary>
    /// System.Runtime.Serialization is imported for EnumMember. Serializers that honor EnumMember,
    /// such as DataContractSerializer, write these Value strings instead of the member names.
    /// </summary>
    public enum SubjectStatus
    {
        [EnumMember(Value = "")]
        Default = 0,
        /// <summary>
        /// The serialized text differs from the name here: Prequalified is written and read as
        /// "Pre-qualified", so text using the bare member name will not match this mapping.
        /// </summary>
        [EnumMember(Value = "Pre-qualified")]
        Prequalified = 1,
        [EnumMember(Value = "Appointed")]
        Appointed = 2,
        [EnumMember(Value = "Shared")]
        Shared = 3,
        [EnumMember(Value = "Reject")]
        Reject = 4
    }


    /// <summary>
    /// Numbering starts at 1 and skips 2, so neither 0 nor 2 converts to a named MailType.
    /// </summary>
    public enum MailType
    {
        NewAccount = 1,
        NewStudy = 3,
        StudyEnrollmentNotification = 4,
        FollowUpReminderBeginWindow = 5,
        FollowUpReminderMiddleWindow = 6,
        FollowUpReminderEndWindow = 7,
        QueryReminder = 8,
        ManualQueryOpened = 9,
        ManualQueryAnswered = 10,
        ManualQueryClosed = 11,
        AutoQueryOpened = 12,
        AutoQueryAnswered = 13,
        AutoQueryClosed = 14,
        MailOnVisitNote = 15,
        MailOnFormNote = 16,
        NewType = 17,
        DownloadQuestion = 18,
        UploadQuestion = 19,
        Support = 20,
        SubjectNewAccount = 21,
        PushNotification = 22
    }

    public enum MailStatus
    {
        InProcess = 0,
        Sent = 1,
        Failed = 2
    }
    public enum Level
    {
        Center = 0,
        Country = 1,
        Profile = 2
    }

    /// <summary>
    /// Unspecified is 0, so an uninitialized TaskType reads as Unspecified. Members 0–24 are
    /// contiguous.
    /// </summary>
    public enum TaskType
    {
        Unspecified = 0,
        FollowUpReminder = 1,
        UpdateDwh = 2,
        QueryReminder = 3,
        ExportStudy = 4,
        ImportStudyPrepare = 5,
        ImportStudy = 6,
        RevalidateStudy = 7,
        ExportQueryAuditTrail = 8,
        ExportQuestionDataAuditTrail = 9,
        ExportFormDataAuditTrail = 10,
        ExportStudyData = 11,
        ImportOdm = 12,
        UploadQuestion = 13,
        ExportPdf = 14,
        ClearData = 15,
        ZippingQuestion = 16,
        Barcode = 17,
        RandomizeSubjects = 18,
        FitbitNotificationUpdate = 19,
        SynchronizeDeviceData = 20,
        FillVersionsForSubjects = 21,
        AssignToStudy = 22,
        ExportCRF = 23,
        ApplyCRFChanges = 24
    }

    /// <summary>
    /// Pending has the highest number (3), so sorting or comparing by value places it after Failed,
    /// not before InProcess.
    /// </summary>
    public enum JobStatus
    {
        InProcess = 0,
        Finished = 1,
        Failed = 2,
        Pending = 3
    }

    public enum UploaderType
    {
        Normal = 0,
        Advanced = 1
    }

    /// <summary>
    /// No member is 0, so the default value is unnamed.
    /// </summary>
    public enum OnChangeAction
    {
        SendNotification = 1,
        CreateForm = 2,
        Randomization = 3,
        DeviceSelector = 4
    }

    /// <summary>
    /// No member is 0, so the default value is unnamed.
    /// </summary>
    public enum DeleteLevel
    {
        Study = 1,
        Center = 2,
        Subject = 3,
        Visit = 4,
        Form = 5
    }

    /// <summary>
    /// All is 3, which equals On | Off bitwise. None of these settings enums has the Flags
    /// attribute, so only these four values have names and ToString of 3 gives "All".
    /// </summary>
    public enum ProfileActionSetting
    {
        None = 0,
        On = 1,
        Off = 2, 
        All = 3
    }

    public enum ProfileFormSettingsAccess
    {
        None = 0,
        Read = 1,
        Write = 2
    }

    /// <summary>
    /// Same pattern as ProfileActionSetting: All (3) equals Lock | Unlock bitwise, and None is 0.
    /// </summary>
    public enum ProfileFormSettingsLock
    {
        None = 0,
        Lock = 1,
        Unlock = 2,
        All = 3
    }

    public enum ProfileFormSettingsFreeze
    {
        None = 0,
        Freeze = 1,
        Unfreeze = 2,
        All = 3
    }

    public enum ProfileFormSettingsClose
    {
        None = 0,
        CloseReopen = 1,
        ForceCloseReopen = 2
    }

    /// <summary>
    /// All (3) equals OpenedAnsweredClosed | CandidateOverruled bitwise.
    /// </summary>
    public enum ProfileFormSettingsViewStatus
    {
        None = 0,
        OpenedAnsweredClosed = 1,
        CandidateOverruled = 2,
        All = 3
    }

    public enum ReportVisibility
    {
        User = 0,
        Study = 1
    }
    /// <summary>
    /// Failed is the only member, and it is 1, so a default StudyImportStatus (0) is unnamed.
    /// </summary>
    public enum StudyImportStatus
    {
        Failed = 1
    }

    public enum SignStatus
    {
        Unsigned = 0,
        Signed = 1,
        Invalidated = 2
    }

    public enum ReportColumnLevel
    {
        Common = 0,
        Visit = 1,
        Form = 2,
        Question = 3,
        SubjectReference = 4,
        AppointmentReference = 5
    }

    public enum ReportColumnType
    {
        Identifier = 0,
        Status = 1
    }

    public enum ReportColumnDataType
    {
        Text = 0,
        Date = 1,
        Time = 2,
        Number = 3,
        DateTime = 4
    }

    public enum Property
    {
        Value = 0,
        Score = 1,
        Label = 2,
        Id = 3,
        Desc = 4,
        CreateDate = 5,
        Occurrence = 6
    }

    public enum StatementScopeType
    {
        Visit = 0,
        Study = 1
    }

    public enum StatementCategory
    {
        FormActionFlow = 0,
        ArmVisibility = 1,
        VisitTitle = 2,
        VisitVisibility = 3,
        Calculation = 4,
        OnClick = 5,
        QuestionVisibility = 6,
        QuestionValidation = 7,
        OnSave = 8,
        OnSign = 9,
        FormVisibility = 10,
        FormTitle = 11,
        VisitFormVisibility = 12,
        TrackerQuestion = 13,
        Payment = 14,
        Barcode = 15,
        FlowAccessibility = 16,
        View = 17,
        System = 18,
        Accessibility = 19,
        Target = 20,
        ActionTarget = 21,
        Readonly = 22,
        Filter = 23,
        UploaderFileName = 24
    }

    public enum StatementDirection
    {
        Pop = 0,
        Push = 1
    }

    /// <summary>
    /// Members run from 0 to 33 with no gaps, so any integer in that range casts to a named item
    /// kind.
    /// </summary>
    public enum StatementItemType
    {
        LogicOperator = 0,
        CompareOperator = 1,
        MathOperator = 2,
        Value = 3,
        Brackets = 4,
        Question = 5,
        Signature = 6,
        Form = 7,
        Count = 8,
        List = 9,
        Date = 10,
        FunctionWithParameter = 11,
        FunctionWithParameters = 12,
        Occurrence = 13,
        Score = 14,
        Dependency = 15,
        Description = 16,
        Time = 17,
        CenterCountry = 18,
        Country = 19,
        Empty = 20,
        CenterId = 21,
        SubjectId = 22,
        Visit = 23,
        Subject = 24,
        Year = 25,
        Month = 26,
        Day = 27,
        Hour = 28,
        Minute = 29,
        Second = 30,
        Id = 31,
        TimeISO = 32,
        Substring = 33
    }

    public enum StatementTargetCreateMode
    {
        Save = 0,
        Create = 1
    }

    /// <summary>
    /// These are string codes, not enum values, so comparisons against them are ordinal string
    /// comparisons, and the compiler does not check that only these codes are used.
    /// </summary>
    public static class StatementTypeEnum
    {
        /// <summary>
        /// Every code is two uppercase letters, and all 34 are distinct, so a switch over them has
        /// no duplicate case labels. Some codes do not use the first two letters of their name
        /// because those letters are already taken: Minute is "MN" and MinuteDiff is "MF" because
        /// "MI" is Miscellaneous, and Second is "SC" because "SE" is Section. Adding a code
        /// requires checking it against all existing codes.
        /// </summary>
        public const string
            Value = "VA",
            Operators = "OP",
            Brackets = "BR",
            Question = "QA",
            TrackerQuestion = "TQ",
            List = "LI",
            CompleteQuestionCount = "CO",
            CompleteQuestionScore = "CS",
            Dependency = "DE",
            Visit = "VI",
            Form = "FO",
            Sign = "SI",
            Section = "SE",
            Action = "AC",
            Miscellaneous = "MI",
            Year = "YE",
            Month = "MO",
            Day = "DA",
            Hour = "HO",
            Minute = "MN",
            Second = "SC",
            YearDiff = "YD",
            MonthDiff = "MD",
            DayDiff = "DD",
            HourDiff = "HD",
            MinuteDiff = "MF",
            SecondDiff = "SD",
            Center = "CE",
            Country = "CR",
            CenterTemplate = "CT",
            SubjectTemplate = "ST",
            OccurrenceTemplate = "OT",
            Subject = "SU",
            Substring = "SB";
    }

    /// <summary>
    /// Always is 0, so an unset NotificationType behaves as Always.
    /// </summary>
    public enum NotificationType
    {
        Always = 0,
        QuestionChangesOnly = 1
    }
}
