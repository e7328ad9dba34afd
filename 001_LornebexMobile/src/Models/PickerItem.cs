namespace Lornebex.Mobile.Models
{
    /// <summary>
    /// One picker option: the text shown and the value stored.
    /// </summary>
    public class PickerItem
    {
        public string Title { get; set; }
        public string Value { get; set; }
    }
}
