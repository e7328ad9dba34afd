using System;
using System.Collections.Generic;
using System.Linq;

namespace Lornebex.Models
{
    /// <summary>
    /// Notification plus every value the template tokens need. Each lowercase property name matches
    /// the token of the same name in square brackets.
    /// </summary>
    public class NotificationModelExtended: NotificationModel
    {
        public IEnumerable<ProfileNotificationModel> ProfileNotification { get; set; }
        public UserExtendedModel Reciver { get; set; }
        public object Data { get; set; }

        public Guid? formDataId { get; set; }

        /// <summary>
        /// Computed on every read, so two reads while building one mail can give different times;
        /// it is UTC, not local time.
        /// </summary>
        public System.DateTime currentdate { get { return DateTime.UtcNow; } }

        //// Data to build the url needed to confirm an email
        public string mailToken { get; set; }

        //// Data to build the url
        public string token { get; set; }
        public string receivername { get; set; }
        public string receiverid { get; set; }

        //// Question conversation data
        public string questionId { get; set; }
        public string studyid { get; set; }
        public string studydes { get; set; }
        public string centerid { get; set; }
        public string centerdes { get; set; }
        public string centercountry { get; set; }
        public string updatername { get; set; }
        public string updaterid { get; set; }
        /// <summary>
        /// A nullable DateTime, unlike the string fields; how null appears in [subjectcreatedate]
        /// is up to the code that formats the mail.
        /// </summary>
        public DateTime? subjectcreatedate { get; set; }
        public string subjectid { get; set; }
        public string subjecturl { get; set; }
        public string subjectuid { get; set; }
        //Query
        public string queryinfo { get; set; }
        //Follow up
        public string followuptable { get; set; }
        //Form
        public string formid { get; set; }
        /// <summary>
        /// Identifiers are kept as strings here, not Guid, so they can go straight into URLs or
        /// text.
        /// </summary>
        public string formuid { get; set; }
        public string formdes { get; set; }
        public string formoccurrence { get; set; }
        //Visit
        public string visitid { get; set; }
        public string visituid { get; set; }
        public string visitdes { get; set; }
        public string visitoccurrence { get; set; }
        //Form signature
        public string formsignid { get; set; }
        public string formsigndes { get; set; }
        public string formsignby { get; set; }
        public string formsigndate { get; set; }



        /** Prebuild the following strings in order to not call data from mail builder 
         *  to call the service on each mail sent
         * subjectid
         * subjecttable
         */
        public Dictionary<string,string> preBuildDataBody { get; set; }

        /// <summary>
        /// Token values worked out ahead of time for the subject line, apart from preBuildDataBody;
        /// both can be null.
        /// </summary>
        public Dictionary<string, string> preBuildDataSubject { get; set; }
    }
}
