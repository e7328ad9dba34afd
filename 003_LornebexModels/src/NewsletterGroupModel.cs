/*
 * Names a newsletter group within a study, with an optional position.
 */
using System;

namespace Lornebex.Models
{
    public class NewsletterGroupModel: BaseModel
    {
        public string f_newsletter_group_id { get; set; }
        public int? f_position { get; set; }
        public Guid f_study_uid { get; set; }
    }
}
