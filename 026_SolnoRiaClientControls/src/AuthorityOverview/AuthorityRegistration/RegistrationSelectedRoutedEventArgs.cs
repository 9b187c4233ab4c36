/*
 * Carries the edited registration model and the grid cell to move to with the registration view's
 * Closing and NextStep events; both are fixed at construction and exposed read-only.
 */
using System.Windows;
using Telerik.Windows.Controls.GridView;

namespace SolnoRia.ClientControls.AuthorityOverview.AuthorityRegistration
{
  public class RegistrationSelectedRoutedEventArgs : RoutedEventArgs
  {
    private readonly AuthorityRegistrationModel _Registration;
    private readonly GridViewCell _NextCell;

    public RegistrationSelectedRoutedEventArgs(RoutedEvent routedEvent, AuthorityRegistrationModel registration, GridViewCell nextCell)
      : base(routedEvent)
    {
      // Stores the reference, so handlers get the same model instance the view holds.
      _Registration = registration;
      _NextCell = nextCell;
    }

    public AuthorityRegistrationModel Registration
    {
      get
      {
        return _Registration;
      }
    }

    public GridViewCell NextCell
    {
      get
      {
        return _NextCell;
      }
    }
  }
}
