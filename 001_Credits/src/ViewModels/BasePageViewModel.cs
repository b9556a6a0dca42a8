/*
 * Default lifecycle hooks for page view models: appearing and disappearing do nothing, and back
 * presses return false.
 */
using Prism.Navigation;

namespace Credits.ViewModels
{
  public class BasePageViewModel : BaseViewModel, IViewActionsHandler
  {
    public virtual async void OnAppearing()
    {

    }

    public virtual bool OnBackButtonPressed()
    {
      return false;
    }

    public virtual void OnDisappearing()
    {
    }
  }
}
