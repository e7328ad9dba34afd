using System.ComponentModel;

namespace Lornebex.Mobile.Controls
{
    /// <summary>
    /// One row of a select list: the option's index and text, and whether it is chosen.
    /// </summary>
    public class SelectListItem : INotifyPropertyChanged
    {
        private bool _isSelected;

        public SelectListItem(int index, string value, bool isSelected)
        {
            Index = index;
            Value = value;
            _isSelected = isSelected;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public int Index { get; }
        public string Value { get; }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected == value) return;
                _isSelected = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsSelected)));
            }
        }
    }
}
