/*
 * An observable list of sample Item objects that notifies bound views of changes.
 */
using System.Collections.ObjectModel;

namespace Expression.Blend.SampleData.Text
{
    public class ItemCollection : ObservableCollection<Item>
    {
        public ItemCollection() : base()
        {
        }
    }
}
