/*
 * Renders the label's description as Android HTML, choosing it by binding context: a
 * TopProductModel first, then a PartnerDetailsViewModel, then an OfferDetailsViewModel. UpdateText
 * runs when the element is attached and on every Text change. It writes a font-tagged string back
 * to the shared Text and parses it with Html.FromHtml into the native view.
 */
using System;
using System.ComponentModel;
using Android.Text;
using Android.Widget;
using Java.Lang;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Credits.Controls;
using Credits.Droid.Renderers;
using Credits.Models;
using Credits.ViewModels;
using Styles = Credits.Styles;

[assembly: ExportRenderer(typeof(HtmlFormattedLabel), typeof(HtmlFormattedLabelRenderer))]
namespace Credits.Droid.Renderers
{
	public class HtmlFormattedLabelRenderer : LabelRenderer
	{
		#region Methods
        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);
            UpdateText();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == Label.TextProperty.PropertyName)
            {
                UpdateText();
            }
        }

        void UpdateText() {
            try
            {
                var view = (HtmlFormattedLabel)Element;

                if (view == null)
                {
                    return;
                }

                // Each as-cast gives null for other context types, so at most one branch runs;
                // when none matches, the current Text is parsed unchanged.
                TopProductModel topProductModel = view.BindingContext as TopProductModel;
                OfferDetailsViewModel offerDetailsViewModel = view.BindingContext as OfferDetailsViewModel;
                PartnerDetailsViewModel partnerDetailsViewModel = view.BindingContext as PartnerDetailsViewModel;

                view.FontSize = 16;

                if (topProductModel != null) {
                    // The string is rebuilt from the model, not from Text, so when this assignment
                    // brings UpdateText back through the Text change the font prefix is not added
                    // twice. A null Description leaves just the prefix.
                    view.Text = string.Format("<font face='{0}' size='{1}'>", Styles.FontAvenirBook, view.FontSize) + topProductModel.Description;
                }
                else if (partnerDetailsViewModel != null)
                {
                    // Falls back from LongDescription to Description to an empty string, so
                    // Regex.Replace below never gets null; only CRLF pairs are converted, not a
                    // lone line feed.
                    var description = partnerDetailsViewModel.PartnerModel.LongDescription ?? partnerDetailsViewModel.PartnerModel.Description ?? string.Empty;
                    // FromHtml reads line breaks as spaces, so each "\r\n" becomes "<br/>"; the
                    // description's own "<br/>" tags reach FromHtml as they are.
                    view.Text = string.Format("<font face='{0}' size='{1}'>", Styles.FontAvenirBook, view.FontSize) + System.Text.RegularExpressions.Regex.Replace(description, "\r\n", "<br/>");
                }
                else if (offerDetailsViewModel != null) {
                    var description = offerDetailsViewModel.OfferModel.Description ?? string.Empty;
                    view.Text = string.Format("<font face='{0}' size='{1}'>", Styles.FontAvenirBook, view.FontSize) + System.Text.RegularExpressions.Regex.Replace(description, "\r\n", "<br/>");
                }
                // Any exception, such as a null Text reaching ToString, is swallowed and leaves
                // the native text as it was.
                Control.SetText(Html.FromHtml(view.Text.ToString()), TextView.BufferType.Spannable);
            } catch (System.Exception) {
            }
           }
		#endregion
	}
}
