/*
 * Stores a language's id and description.
 */
namespace Lornebex.Models
{
    public class LanguageModel : BaseModel
    {
        public string f_language_id { get; set; }
        public string f_des { get; set; }
    }
}
