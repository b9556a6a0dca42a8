/*
 * An Editor with two extra bindable properties, HasBorder (default false) and BorderColor (default
 * Color.Default), which the platform renderer reads to draw a rounded border. The control only
 * stores them and does not react to their changes.
 */
using Xamarin.Forms;

namespace Credits.Controls
{
    /// <summary>
    /// Editor whose renderer draws a rounded border in BorderColor when HasBorder is set.
    /// </summary>
    public class ExtendedBorderEditor : Editor
    {
        public static readonly BindableProperty HasBorderProperty =
            BindableProperty.Create(nameof(HasBorder), typeof(bool), typeof(ExtendedBorderEditor), false);

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(ExtendedBorderEditor), Color.Default);

        public bool HasBorder
        {
            get { return (bool)GetValue(HasBorderProperty); }
            set { SetValue(HasBorderProperty, value); }
        }

        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }
    }
}
