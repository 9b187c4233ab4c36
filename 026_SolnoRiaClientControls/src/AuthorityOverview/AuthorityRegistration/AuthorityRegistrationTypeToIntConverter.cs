using SolnoRia.ClientFramework.Extensions;
using System;
using System.Globalization;
using System.Windows.Data;
using SolnoRia.ClientControls.AuthorityOverview.Model;

namespace SolnoRia.ClientControls.AuthorityOverview.AuthorityRegistration
{
  /// <summary>
  /// Drives the radio-button group. IsChecked is true only when the bound type matches the
  /// ConverterParameter name, for example PreRegistration against "PreRegistration".
  /// </summary>
  public class AuthorityRegistrationTypeToIntConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // A null value or parameter throws on ToString. The catch turns that into false, so the
      // radio button stays unchecked.
      try
      {
        AuthorityRegistrationType authorityRegistrationType = EnumExtensions.Parse(value.ToString(), AuthorityRegistrationType.VoteDuplication);
        AuthorityRegistrationType parameterAuthorityRegistrationType = EnumExtensions.Parse(parameter.ToString(), AuthorityRegistrationType.VoteDuplication);

        return authorityRegistrationType == parameterAuthorityRegistrationType;
      }
      catch
      { }

      return false;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // When a radio button becomes checked, its parameter name is written back as the new type.
      // The button the group unchecks writes nothing, so the type just chosen stays.
      return Equals(value, true) ? parameter : Binding.DoNothing;
    }
  }
}
