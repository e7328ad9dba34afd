/*
 * Holds the minimal Android and iOS version strings.
 */
namespace Lornebex.Models
{
    public class MobileVersionModel : BaseModel
    {
        public string f_minimal_android_version { get; set; }
        public string f_minimal_ios_version { get; set; }
    }
}
