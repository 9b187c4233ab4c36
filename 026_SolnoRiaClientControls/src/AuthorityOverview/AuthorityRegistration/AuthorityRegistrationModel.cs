/*
 * Holds the registration type and badge number edited in the registration view, raising
 * PropertyChanged on each set; any type other than PreRegistrationViaAuthorityBadge clears the
 * badge number.
 */
using System.ComponentModel;
using SolnoRia.ClientControls.AuthorityOverview.Model;

namespace SolnoRia.ClientControls.AuthorityOverview.AuthorityRegistration
{
  public class AuthorityRegistrationModel : INotifyPropertyChanged
  {
    private AuthorityRegistrationType _RegistrationType;
    private string _AuthorityBadgeNumber;

    public event PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this,
          new PropertyChangedEventArgs(propertyName));
      }
    }

    public AuthorityRegistrationType RegistrationType
    {
      get
      {
        return _RegistrationType;
      }
      set
      {
        _RegistrationType = value;
        RaisePropertyChanged("RegistrationType");

        // The type notification goes out before the clearing, so listeners see the new type while
        // the old number is still set; e.g. switching to PreRegistration with number "A1" raises
        // RegistrationType, then AuthorityBadgeNumber with "".
        if (_RegistrationType != AuthorityRegistrationType.PreRegistrationViaAuthorityBadge)
        {
          AuthorityBadgeNumber = string.Empty;
        }
      }
    }

    public string AuthorityBadgeNumber
    {
      get
      {
        return _AuthorityBadgeNumber;
      }
      set
      {
        _AuthorityBadgeNumber = value;
        RaisePropertyChanged("AuthorityBadgeNumber");
      }
    }
  }
}
