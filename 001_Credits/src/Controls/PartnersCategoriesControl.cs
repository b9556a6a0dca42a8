/*
 * Shows partner categories as a wrapping row of rounded, tappable pills and tracks one selected
 * category name as a bindable string. Setting the category list rebuilds the pills and resets the
 * selection to Strings.None. Tapping a pill runs SelectedCategoryCommand with that pill's name,
 * which toggles the selection. Each pill's background and border colors are bound to
 * SelectedCategoryItem through converters given the pill's name, and OnPropertyChanged also
 * repaints borders directly whenever the selection changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Credits.Converters;
using Credits.Enums;
using Credits.Helpers;
using Credits.Models;
using Credits.Resources.Strings;
using NControl.Controls;
using Xamarin.Forms;

namespace Credits.Controls
{
    public class PartnersCategoriesControl : ContentView
    {
        #region Private fields

        private const int CATEGORY_CONTROL_WIDTH = 620;

        /// <summary>
        /// Holds one pill per non-None category, in source order; OnPropertyChanged indexes into
        /// its children.
        /// </summary>
        private WrapLayoutOld _wrapLayout;

        /// <summary>
        /// Created on the first read of SelectedCategoryCommand and reused afterwards.
        /// </summary>
        private ICommand _SelectedCategoryCommand;

        #endregion

        #region Public properties

        /// <summary>
        /// Assigning a non-null list rebuilds every pill; entries whose ECategory is None get no
        /// pill.
        /// </summary>
        public IList<PartnerCategoryModel> ItemsSourceForCategories
        {
            get { return (IList<PartnerCategoryModel>) GetValue(ItemsSourceForCategoriesProperty); }
            set { SetValue(ItemsSourceForCategoriesProperty, value); }
        }

        /// <summary>
        /// Holds the selected category's Name, or Strings.None when nothing is selected, which is
        /// also the default value.
        /// </summary>
        public string SelectedCategoryItem
        {
            get { return (string) GetValue(SelectedCategoryItemProperty); }
            set { SetValue(SelectedCategoryItemProperty, value); }
        }

        public ICommand SelectedCategoryCommand
        {
            get
            {
                return _SelectedCategoryCommand ??
                       (_SelectedCategoryCommand = new Command<string>(OnSelectedCategoryCommand));
            }
        }

        #endregion

        #region Constructor

        public PartnersCategoriesControl()
        {
            Padding = new Thickness(16, 5);
            _wrapLayout = new WrapLayoutOld { Spacing = 10, Orientation = StackOrientation.Horizontal };
            Content = _wrapLayout;
        }

        #endregion

        #region Events / Delegates

        public static readonly BindableProperty
            ItemsSourceForCategoriesProperty = BindableProperty.Create("ItemsSourceForCategories",
            typeof(IList<PartnerCategoryModel>),
            typeof(PartnersCategoriesControl),
            default(IList<PartnerCategoryModel>),
            BindingMode.OneWay,
            propertyChanged: ItemsSourceForCategoriesChanged);

        public static readonly BindableProperty SelectedCategoryItemProperty =
            BindableProperty.Create("SelectedCategoryItem",
                typeof(string),
                typeof(PartnersCategoriesControl),
                Strings.None);

        #endregion

        #region Events / Handlers

        /// <summary>
        /// Toggles the selection: tapping the selected pill again clears it to Strings.None, and
        /// tapping any other pill selects its name. For example, with "Food" selected, tapping
        /// "Food" gives None and tapping "Travel" gives "Travel".
        /// </summary>
        private void OnSelectedCategoryCommand(string categoryName)
        {
            if (SelectedCategoryItem == categoryName)
            {
                SelectedCategoryItem = Strings.None;
            }
            else
            {
                SelectedCategoryItem = categoryName;
            }
        }

        #endregion

        #region Private helpers

        private static void ItemsSourceForCategoriesChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // A null list leaves the existing pills and selection untouched.
            if (newValue == null)
            {
                return;
            }

            var control = (PartnersCategoriesControl) bindable;
            // Pills are built before the selection is reset, so the border refresh in
            // OnPropertyChanged finds a child for each category.
            control.CreateItemsMenu();
            control.SelectedCategoryItem = Strings.None;
        }

        private void CreateItemsMenu()
        {
            // A new source replaces the earlier pills, so the border refresh indexes the new ones.
            _wrapLayout.Children.Clear();
            foreach (PartnerCategoryModel item in ItemsSourceForCategories)
            {
                if (item.ECategory == EPartnerCategory.None)
                {
                    continue;
                }

                // BindingContext is the control itself, so the command binding below resolves
                // SelectedCategoryCommand on it.
                var contentView = new ClickableContentView
                {
                    HeightRequest = 40,
                    BackgroundColor = Color.Transparent,
                    BindingContext = this
                };

                var gridLayout = new Grid();

                var roundView = new RoundCornerView
                {
                    BorderWidth = 1,
                    VerticalOptions = LayoutOptions.Fill,
                    HorizontalOptions = LayoutOptions.Fill,
                    CornerRadius = 20,
                    BindingContext = this
                };

                var contentLayout = new ContentView
                {
                    Padding = new Thickness(21, 0),
                    VerticalOptions = LayoutOptions.Fill,
                    HorizontalOptions = LayoutOptions.Fill,
                    BackgroundColor = Color.Transparent
                };

                // InputTransparent lets taps on the text reach the clickable container.
                var labelTitle = new Label
                {
                    Text = item.Name,
                    TextColor = StyleManager.GetAppResource<Color>("darkGray"),
                    InputTransparent = true,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    FontSize = 14
                };

                contentLayout.Content = labelTitle;

                // The round view is added first because OnPropertyChanged reads it back with
                // First().
                gridLayout.Children.Add(roundView);
                gridLayout.Children.Add(contentLayout);

                contentView.Content = gridLayout;

                // The converter gets the pill's own name as its parameter, so each pill compares
                // that name against the shared selection to pick its colors.
                roundView.SetBinding(VisualElement.BackgroundColorProperty, new Binding("SelectedCategoryItem",
                    BindingMode.OneWay, new SelectedCategoryItemToBgColorConverter(), item.Name));

                roundView.SetBinding(RoundCornerView.BorderColorProperty, new Binding("SelectedCategoryItem",
                    BindingMode.OneWay, new SelectedCategoryItemToBorderColorConverter(), item.Name));

                contentView.SetBinding(ClickableContentView.CommandProperty, "SelectedCategoryCommand");
                // The parameter is the category name, which becomes the argument of
                // OnSelectedCategoryCommand.
                contentView.CommandParameter = item.Name;

                _wrapLayout.Children.Add(contentView);
            }
        }

        #endregion

        #region Lifecycle

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // Repaints each pill's border on every selection change: navBarColor for the selected
            // name, darkGray for the rest.
            if (propertyName == "SelectedCategoryItem")
            {
                if (ItemsSourceForCategories == null)
                {
                    return;
                }

                foreach (PartnerCategoryModel item in ItemsSourceForCategories)
                {
                    if (item.ECategory == EPartnerCategory.None)
                    {
                        continue;
                    }

                    // The child index is the source index minus one, which matches a source whose
                    // only None entry comes first. For example, source [None, A, B] builds pills
                    // [A, B], and B at index 2 maps to child 1.
                    int index = ItemsSourceForCategories.IndexOf(item);
                    var contentView = (ClickableContentView) _wrapLayout.Children[index - 1];
                    var gridLayout = (Grid) contentView.Content;
                    var roundView = (RoundCornerView) gridLayout.Children.First();

                    if (item.Name == SelectedCategoryItem)
                    {
                        roundView.BorderColor = StyleManager.GetAppResource<Color>("navBarColor");
                    }
                    else
                    {
                        roundView.BorderColor = StyleManager.GetAppResource<Color>("darkGray");
                    }
                }
            }
        }

        #endregion
    }
}
