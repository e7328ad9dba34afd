/*
 * Input and output of converting one statement: type strings, an id and attribute name, the
 * original Text and the NewStatement, a Uid, a validation message, and the same action,
 * notification and form targets as FormEvent.
 */
using System;

namespace Lornebex.Models.Statements
{
    public class ConvertStatementModel
    {
        public string Type { get; set; }

        public string StatementType { get; set; }

        public string Id { get; set; }

        public string AttributeName { get; set; }

        public string Text { get; set; }

        public string NewStatement { get; set; }

        public Guid Uid { get; set; }

        public string ValidationMesage { get; set; }

        public Guid? NotificationUid { get; set; }
        
        public Guid? FormUid { get; set; }
        
        public int? Action { get; set; }
    }
}
