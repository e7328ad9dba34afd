// Stand-in for the AppCenter SDK's Analytics service (package Microsoft.AppCenter.Analytics); the
// app only names the type when starting AppCenter.
namespace Microsoft.AppCenter.Analytics
{
    public class Analytics
    {
    }
}
