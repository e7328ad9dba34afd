using Android.Content;
using Lornebex.Mobile.Interfaces;

namespace Lornebex.Mobile.Droid.Dependencies
{
    /// <summary>
    /// Shares a link through Android's share sheet: the text as subject and chooser title, the link
    /// as the shared text.
    /// </summary>
    public class Share : IShare
    {
        public void ShareLink(string text, string url)
        {
            var intent = new Intent(Intent.ActionSend);
            intent.SetType("text/plain");
            intent.PutExtra(Intent.ExtraSubject, text);
            intent.PutExtra(Intent.ExtraText, url);

            MainActivity.Instance.StartActivity(Intent.CreateChooser(intent, text));
        }
    }
}
