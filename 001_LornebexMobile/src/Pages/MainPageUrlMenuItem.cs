namespace Lornebex.Mobile.Pages
{
    /// <summary>
    /// A menu link; its TargetType stays null, which makes MainPage open Url in the browser.
    /// </summary>
    public class MainPageUrlMenuItem : MainPageMenuItem
    {
        public string Url { get; set; }
    }
}
