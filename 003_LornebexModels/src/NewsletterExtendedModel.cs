/*
 * Adds a list of newsletter groups as string key/value pairs.
 */
using System.Collections.Generic;

namespace Lornebex.Models
{
    public class NewsletterExtendedModel: NewsletterModel
    {
        public List<KeyValuePair<string,string>> NewsletterGroups { get; set; }
    }
}
