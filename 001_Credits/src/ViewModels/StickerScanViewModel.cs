/*
 * Backs a barcode scanning page: ScanStatus starts as Stop and is switched to Scan each time the
 * page appears. A scanned barcode is sent back to the previous page as the navigation parameter
 * "Code", and the back command returns without parameters.
 */
using System;
using System.Windows.Input;
using System.Threading.Tasks;

using Prism.Navigation;

using Credits.Helpers;
using Credits.Controls;

namespace Credits.ViewModels
{
  public class StickerScanViewModel : BasePageViewModel
  {
    #region Private Fields

    private INavigationService _navigationService;
    private EScanStatus _ScanStatus;

    #endregion Private Fields

    #region Constructors

    public StickerScanViewModel( INavigationService navigationService )
    {
      _navigationService = navigationService;

      ScanStatus = EScanStatus.Stop;
    }

    #endregion Constructors

    #region Public Properties

    /// <summary>
    /// Expression-bodied, so each read builds a new command instance.
    /// </summary>
    public ICommand BarcodeScannedCommand => SingleExecutionCommand.FromFunc<string>( OnBarcodeScannedCommand, 400 );
    public ICommand GoBackCommand => SingleExecutionCommand.FromFunc( OnGoBackCommand, 400 );

    public EScanStatus ScanStatus
    {
      get
      {
        return _ScanStatus;
      }
      set
      {
        SetProperty( ref _ScanStatus, value );
      }
    }

    #endregion Public Properties

    #region Overridden Methods

    public override void OnAppearing()
    {
      base.OnAppearing();

      ScanStatus = EScanStatus.Scan;
    }

    #endregion Overridden Methods

    #region Private Methods

    /// <summary>
    /// The barcode is passed unchanged.
    /// </summary>
    private async Task OnBarcodeScannedCommand ( string barcode )
    {
      var navParams = new NavigationParameters();
      navParams.Add("Code", barcode);

      await _navigationService.GoBackAsync( navParams, null, true );
    }

    private async Task OnGoBackCommand()
    {
      await _navigationService.GoBackAsync( null, null, true );
    }

    #endregion Private Methods
  }
}
