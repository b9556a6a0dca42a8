/*
 * Empty common base for view models; all behavior comes from ObservableObject.
 */
using Prism.Mvvm;

namespace Credits.ViewModels
{
    public class BaseViewModel : ObservableObject
    {

    }
}
