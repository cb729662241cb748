/*
 * Produces a background brush from the phone theme alone: the bound value, parameter and culture
 * are ignored, and a new brush is made on each call.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Data;

namespace CallMeNow.Converters
{
	public class AnswerBackgroundThemeConverter : IValueConverter
	{
		object IValueConverter.Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// The dark theme gets an opaque near-black grey (33,33,33), and the light theme an
			// opaque near-white grey (239,239,239).
			if (IsDarkTheme())
				return new SolidColorBrush(new Color() { A = 255, R = 33, G = 33, B = 33, });
			else
				return new SolidColorBrush(new Color() { A = 255, R = 239, G = 239, B = 239, });
		}

		object IValueConverter.ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		public bool IsDarkTheme()
		{
			return Visibility.Visible == (Visibility)Application.Current.Resources["PhoneDarkThemeVisibility"];
		}
	}
}
