using System.Collections.ObjectModel;

namespace Credits.Helpers
{
    /// <summary>
    /// Observable collection for the map pins of the detail screens.
    /// </summary>
    public class ObservableRangeCollection<T> : ObservableCollection<T>
    {
    }
}
