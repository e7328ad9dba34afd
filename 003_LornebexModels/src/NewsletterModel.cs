/*
 * Describes a newsletter file in a group, with a title, file name, optional position date and a
 * dashboard flag.
 */
using System;

namespace Lornebex.Models
{
    public class NewsletterModel: BaseModel
    {
        public Guid f_newsletter_group_uid { get; set; }      
        public string f_title { get; set; }
        public string f_file_name { get; set; }
        public DateTime? f_position_date { get; set; }
        public bool f_show_on_dashboard { get; set; }
    }
}
