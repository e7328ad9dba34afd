using System;

namespace Lornebex.Mobile.Pages
{
    /// <summary>
    /// One entry of the side menu. TargetType is the page MainPage opens; it has no default, so an
    /// entry without one (a link) stays null.
    /// </summary>
    public class MainPageMenuItem
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public Type TargetType { get; set; }
    }
}
