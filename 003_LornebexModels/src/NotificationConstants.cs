/*
 * Supplies the built-in email templates as one static list, with exactly one entry for each of the
 * thirteen MailType values listed, so a search by Type finds at most one match. Each Subject and
 * Body carries bracketed placeholders such as [studyid], [receivername] or [followuptable], which
 * appear here as literal text; their names match properties of NotificationModelExtended. Most
 * bodies are HTML built from paragraph tags. The push notification body is plain text lines, and
 * the download and upload bodies use "\n" with indented lines instead of the private CRLF
 * constant.
 */
using System;
using System.Collections.Generic;


namespace Lornebex.Models
{
    /// <summary>
    /// The class itself is not static: its public member is the static template list, and its
    /// newline constant is private and used only inside the list's initializer.
    /// </summary>
    public class NotificationConstants
    {
        //[receivername] [receiverid] [subjecturl] [centerid] [centerdes] [subjectid] [followuptable] [studyid] [studydes] [queryinfo]  [updaterid] [updatername] [subjectcreatedate] [currentdate]
        private const string newline = "\r\n";

        /// <summary>
        /// A public static mutable field, built once when the type initializes. Every caller shares
        /// the same List instance for the life of the process, so adding, removing or editing an
        /// entry changes the templates everyone sees. The three follow-up reminder entries share
        /// one subject and differ only in their body sentence and Description. NewAccount and
        /// SubjectNewAccount also share a subject, so Type, not Subject, tells them apart.
        /// </summary>
        public static List<DefaultMessage> defaultMesssages = new List<DefaultMessage>(){     
            new DefaultMessage(){
                    // Doubled braces in these interpolated strings escape to single ones, so
                    // {{url}} and {{token}} produce the literal text {url} and {token}. This is a
                    // second, brace-style placeholder set next to the bracketed ones. { "click
                    // here"} is an interpolation hole holding a string literal, so it inserts
                    // click here unchanged. Each line is prefixed with the CRLF constant, so the
                    // body begins "<div>\r\n<p>[receivername]</p>\r\n<p>A user account has been
                    // created</p>".
                    Type = MailType.NewAccount,
                    Body = "<div>"+
                    $"{newline}<p>[receivername]</p>"+
                    $"{newline}<p>A user account has been created</p>"+
                    $"{newline}<p>Login: [receiverid]</p>"+
                    $"{newline}<p>To activate account and set up password <a href='{{url}}Account/CreatePassword?token={{token}}'>{ "click here"}</a></p>" +
                    $"{newline}<p>If you have any questions, feel free to contact support@helpdesk.example any time.</p>" +
                    $"{newline}</div>",
                    Subject ="lornebex account created",
                    Description = "NewAccount"
                },
            new DefaultMessage(){
                    Type = MailType.StudyEnrollmentNotification,
                    /***Email after enrollment ****/
                    Body =  "<div>" +
                            $"{newline}<p>[receivername] ([receiverid])</p>"+
                            $"{newline}<p>The subject [subjectid] has been enrolled by [updatername] ([updaterid]) on [subjectcreatedate] </p>" +
                            $"{newline}<p>Please click [subjecturl] to open the navigator</p>" +
                            $"{newline}<p><b>Study Information:</b></p>" +
                            $"{newline}<p>ID: [studyid]</p>" +
                            $"{newline}<p>Title: [studydes]</p>" +
                            $"{newline}<p><b>Center Information:</b></p>" +
                            $"{newline}<p>ID: [centerid]</p>" +
                            $"{newline}<p>Description: [centerdes]</p>" +
                            $"{newline}<p>Country: [centercountry]</p>" +
                            $"{newline}<p><b>Subject Information:</b></p>" +
                            $"{newline}<p>ID: [subjectid]</p>" +
                            $"{newline}<p><b>Enrollment Information:</b></p>" +
                            $"{newline}<p>Enrollment date: [subjectcreatedate]</p>" +
                        $"{newline}</div>",
                    Subject = "[studyid]: Subject enrolled at [subjectcreatedate] by [updaterid]",
                    Description = "Enrollment"
                },
            new DefaultMessage(){
                    Type = MailType.FollowUpReminderBeginWindow,
                    /**********Email after a visit is release *****************/
                    Body = "<div>" +
                            $"{newline}<p> [receivername] ([receiverid]) </p>" +
                            $"{newline}<p>Please be reminded that the visit window for the following subject(s) will start </p>" +
                            $"{newline}[followuptable]" +
                            $"{newline}<p>Study Information: </p>" +
                            $"{newline}<p>ID: [studyid] </p>" +
                            $"{newline}<p>Title: [studydes]</p>" +
                        $"{newline}</div>",
                    Subject = "lornebex - [studyid] - Follow up reminder",
                    Description = "FU Reminder Begin"
                },
            new DefaultMessage(){
                    Type = MailType.FollowUpReminderMiddleWindow,
                    /**********Email after a visit is release *****************/
                    Body = "<div>" +
                            $"{newline}<p> [receivername] ([receiverid]) </p>" +
                            $"{newline}<p>Please be reminded that the visit window for the following subject(s) is halfway down</p>" +
                            $"{newline}[followuptable]" +
                            $"{newline}<p>Study Information: </p>" +
                            $"{newline}<p>ID: [studyid] </p>" +
                            $"{newline}<p>Title: [studydes]</p>" +
                        $"{newline}</div>",
                    Subject = "lornebex - [studyid] - Follow up reminder",
                    Description = "FU Reminder Middle"
                },
            new DefaultMessage(){
                    Type = MailType.FollowUpReminderEndWindow,
                    /**********Email after a visit is release *****************/
                    Body = "<div>" +
                            $"{newline}<p> [receivername] ([receiverid]) </p>" +
                            $"{newline}<p>Please be reminded that the visit window for the following subject(s) will end</p>" +
                            $"{newline}[followuptable]" +
                            $"{newline}<p>Study Information: </p>" +
                            $"{newline}<p>ID: [studyid] </p>" +
                            $"{newline}<p>Title: [studydes]</p>" +
                        $"{newline}</div>",
                    Subject = "lornebex - [studyid] - Follow up reminder",
                    Description = "FU Reminder End"
                },
            new DefaultMessage(){
                    Type = MailType.PushNotification,
                    /**********Push Notification mail *****************/
                    Body = $"{newline} [receivername] ([receiverid])" +
                            $"{newline}Please be informed that these form(s) is (are) ready for you to complete" +
                            $"{newline}Study Information: " +
                            $"{newline}Study: [studydes]" +
                            $"{newline}Forms: [formdes]" +
                            $"{newline}[followuptable]" +
                        $"{newline}",
                    Subject = "lornebex - [studyid] - Push Notification",
                    Description = "Push Notification"
                },
            new DefaultMessage(){
                    Type = MailType.QueryReminder,
                    /**********Email after a new query *****************/
                    Body = "<div>" +
                            $"{newline}<p> [receivername] ([receiverid]) </p>" +
                            $"{newline}<p>Study Information: </p>" +
                            $"{newline}<p>Id: [studyid] </p>" +
                            $"{newline}<p>Title: [studydes]</p>" +
                            $"{newline}[queryinfo]" +
                            $"{newline}<p>This mail was generated on [currentdate] so keep in mind that these details could be outdated</p>" +
                            $"{newline}</div>",
                    Subject = "lornebex  - [studyid] - Query reminder",
                    Description = "Query Reminder"
                },
            new DefaultMessage(){
                    Type = MailType.MailOnFormNote,
                    /*********Email after a new Note on Form****************/
                    Body = "<div>" +
                            $"{newline}<p>New note on form '[formid]' by [updatername] ([updaterid]) on [currentdate].</p>" +
                            $"{newline}<p>Please click [subjecturl] to open the navigator</p>" +
                            $"{newline}<p><b>Study Information:</b></p>" +
                            $"{newline}<p>ID: [studyid]</p>" +
                            $"{newline}<p>Title: [studydes]</p>" +
                            $"{newline}<p><b>Center Information:</b></p>" +
                            $"{newline}<p>ID: [centerid]</p>" +
                            $"{newline}<p>Description: [centerdes] </p>" +
                            $"{newline}<p>Country: [centercountry] </p>" +
                            $"{newline}<p><b>Subject Information:</b></p>" +
                            $"{newline}<p>ID: [subjectid] </p>" +
                            $"{newline}<p><b>Visit Information:</b></p>" +
                            $"{newline}<p>VisitID: [visitid] </p>" +
                            $"{newline}<p>Visit Occurence: [visitoccurrence]</p>" +
                            $"{newline}<p><b>Form Information:</b></p>" +
                            $"{newline}<p>FormID: [formid] </p>" +
                            $"{newline}<p>Form Occurence: [formoccurrence] </p>" +                        
                        $"{newline}</div>",
                    Subject = "[studydes]: New form note on [subjectid] at [currentdate] by [updaterid]",
                    Description = "MailOnFormNote"
                },
            new DefaultMessage(){
                    Type = MailType.DownloadQuestion,
                    Body = "\n" +
                            "                                        <div>\n" +
                            "                                        <p>New note on form '[formid]' by [updatername] ([updaterid]) on [currentdate].</p>\n" +
                            "                                        <p>Please click [subjecturl] to open the navigator</p>\n" +
                            "                                        <p><b>Study Information:</b></p>\n" +
                            "                                        <p>ID: [studyid]</p>\n" +
                            "                                        <p>Title: [studydes]</p>\n" +
                            "                                        <p><b>Center Information:</b></p>\n" +
                            "                                        <p>ID: [centerid]</p>\n" +
                            "                                        <p>Description: [centerdes] </p>\n" +
                            "                                        <p>Country: [centercountry] </p>\n" +
                            "                                        <p><b>Subject Information:</b></p>\n" +
                            "                                        <p>ID: [subjectid] </p>\n" +
                            "                                        <p><b>Visit Information:</b></p>\n" +
                            "                                        <p>VisitID: [visitid] </p>\n" +
                            "                                        <p><b>Form Information:</b></p>\n" +
                            "                                        <p>FormID: [formid] </p>\n" +
                            "                                        </div>\n" +
                            "                                        ",
                    Subject = "Start [questionId] download at [currentdate] by [updaterid]",
                    Description = "DownloadQuestion"
                },
            new DefaultMessage(){
                    Type = MailType.UploadQuestion,
                    Body = "\n" +
                            "                                        <div>\n" +
                            "                                        <p>New note on form '[formid]' by [updatername] ([updaterid]) on [currentdate].</p>\n" +
                            "                                        <p>Please click [subjecturl] to open the navigator</p>\n" +
                            "                                        <p><b>Study Information:</b></p>\n" +
                            "                                        <p>ID: [studyid]</p>\n" +
                            "                                        <p>Title: [studydes]</p>\n" +
                            "                                        <p><b>Center Information:</b></p>\n" +
                            "                                        <p>ID: [centerid]</p>\n" +
                            "                                        <p>Description: [centerdes] </p>\n" +
                            "                                        <p>Country: [centercountry] </p>\n" +
                            "                                        <p><b>Subject Information:</b></p>\n" +
                            "                                        <p>ID: [subjectid] </p>\n" +
                            "                                        <p><b>Visit Information:</b></p>\n" +
                            "                                        <p>VisitID: [visitid] </p>\n" +
                            "                                        <p><b>Form Information:</b></p>\n" +
                            "                                        <p>FormID: [formid] </p>\n" +
                            "                                        </div>\n" +
                            "                                        ",
                    Subject = "Complete [questionId] upload at [currentdate] by [updaterid]",
                    Description = "UploadQuestion"
                },
            new DefaultMessage(){
                    Type = MailType.NewType,
                    Body = "",
                    Subject = "",
                    Description = ""
                },
           new DefaultMessage(){
                    Type = MailType.Support,
                    Body =  "<div>" +
                            $"{newline}<p>Study: [studyname]</p>"+
                            $"{newline}<p>Question: [questionmessage]</p>"+
                            $"{newline}</div>",
                    Subject = "Contact Support",
                    Description = ""
                },
            new DefaultMessage(){
                    Type = MailType.SubjectNewAccount,
                    Body = "<div>"+
                    $"{newline}<p>Hi there, [receivername]</p>"+
                    $"{newline}<p>Your account was successfully created, please use the mobile app to enter the study.</p>"+
                    $"{newline}<p>If you do not yet have the lornebex mobile app, please use below links to download it from the applicable App store.</p>"+
                    "<p>Download lornebex mobile from Google Store <a href='https://store.example/apps/android' >here</a> </p>"+
                    "<p>Download lornebex mobile from Apple Store: <a href='https://store.example/apps/ios' >here</a> </p>"+
                    $"{newline}</div>",
                    Subject ="lornebex account created",
                    Description = "SubjectNewAccount"
                }
            };
    }//end of NotificationConstants


}//End of namespace
