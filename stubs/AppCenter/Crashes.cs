// Stand-in for the AppCenter SDK's Crashes service (package Microsoft.AppCenter.Crashes); the app
// only names the type when starting AppCenter.
namespace Microsoft.AppCenter.Crashes
{
    public class Crashes
    {
    }
}
