/*
 * Contract for handling back-button presses, which return a bool, and appearing and disappearing
 * events.
 */
namespace Credits
{
    public interface IViewActionsHandler
    {
        bool OnBackButtonPressed();
        void OnAppearing();
        void OnDisappearing();
    }

}
