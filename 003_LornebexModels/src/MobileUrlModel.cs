/*
 * Pairs a title with a URL string.
 */
namespace Lornebex.Models
{
    public class MobileUrlModel : BaseModel
    {
        public string Title { get; set; }
        public string Url { get; set; }
    }
}
