/*
 * Holds one language's description for an item; the extended type adds an integer Index.
 */
using System;

namespace Lornebex.Models
{
    public class ItemLanguageModel : BaseModel
    {
        public Guid f_item_uid { get; set; }
        public Guid f_language_uid { get; set; }
        public string f_des { get; set; }
    }

    public class ItemLanguageExtendedModel: ItemLanguageModel
    {
        public int Index { get; set; }
    }
}
