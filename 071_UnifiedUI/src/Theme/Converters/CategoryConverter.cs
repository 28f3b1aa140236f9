/*
 * Maps an int to a category label and a label string to a themed brush, so one converter can drive
 * both a text binding and a colour binding.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using UnifiedUI.Theme.Palettes;

namespace UnifiedUI.Theme.Converters
{
	public class CategoryConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			switch (value) {
				case int i:
					// Arms are tried in order, so 15 fails < 10 and matches < 21, giving "Teen";
					// negative values fall into "Child".
					return i switch {
						0 => string.Empty,
						< 10 => "Child",
						< 21 => "Teen",
						< 60 => "Adult",
						_ => "Senior",
					};

				case string str:
					// Any unmatched string falls through to the danger brush; a missing resource,
					// or one that is not a SolidColorBrush, yields null.
					return str switch {
						"" => Brushes.Transparent,
						"Child" => Application.Current.TryFindResource(UnifiedUIBrushes.StatusSuccessSubLevel1Brush) as SolidColorBrush,
						"Teen" => Application.Current.TryFindResource(UnifiedUIBrushes.StatusInfoSubLevel1Brush) as SolidColorBrush,
						"Adult" => Application.Current.TryFindResource(UnifiedUIBrushes.StatusWarningSubLevel1Brush) as SolidColorBrush,
						_ => Application.Current.TryFindResource(UnifiedUIBrushes.StatusDangerSubLevel1Brush) as SolidColorBrush
					};

				default:
					return string.Empty;
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			return Binding.DoNothing;
		}
	}
}
