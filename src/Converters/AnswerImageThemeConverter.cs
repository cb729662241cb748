/*
 * Loads a call-button bitmap from either the dark-theme or the light-theme button folder,
 * depending on the phone's current theme. The binding's converter parameter supplies the file
 * name. Conversion works one way only, and ConvertBack throws.
 */
using System;
using System.Windows;
using System.Text;
using System.Windows.Data;
using WankoSoftUtils.Helpers;

namespace CallMeNow.Converters
{
    public class AnswerImageThemeConverter : IValueConverter
    {
        object IValueConverter.Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The parameter must be non-null, because ToString is called on it in both branches.
            if (IsDarkTheme())
            {
                return ResourceHelper.GetBitmap(@"Resources/Buttons/darktheme/" + parameter.ToString(), "CallMeNow");
            }
            else
            {
                return ResourceHelper.GetBitmap(@"Resources/Buttons/lighttheme/" + parameter.ToString(), "CallMeNow");
            }
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The theme is read from the PhoneDarkThemeVisibility application resource, which is
        /// Visible only while the dark theme is active.
        /// </summary>
        private bool IsDarkTheme()
        {
            //Which theme is the user currently using?

            return Visibility.Visible == (Visibility)Application.Current.Resources["PhoneDarkThemeVisibility"];
        }
    }
}
