/*
 * Holds one authority row's state for the overview grid: selection, delegates from and to,
 * registration type, duration, badge number, warning flag, and an open flag for each of four edit
 * popups. Each settable property except Id raises PropertyChanged; the popup flags and
 * ShowWarningIndication raise it only on a real change, the rest on every set. IsPopupOpen is
 * computed from the four flags and raises nothing itself. TriggerClosingEvent lets other code ask
 * a subscribed view, such as the registration view while visible, to close through its save path.
 */
using System;
using System.ComponentModel;
using NLog;

namespace SolnoRia.ClientControls.AuthorityOverview.Model
{
  public class AuthorityModel : INotifyPropertyChanged
  {
    private bool _IsSelected;
    private AuthorityDelegateModel _DelegateFrom;
    private bool _IsDelegateFromPopupOpen;
    private AuthorityDelegateModel _DelegateTo;
    private bool _IsDelegateToPopupOpen;
    private AuthorityRegistrationType _RegistrationType;
    private bool _IsRegistrationTypePopupOpen;
    private Duration _Duration;
    private bool _IsDurationPopupOpen;
    private string _AuthorityBadgeNumber;
    private bool _ShowWarningIndication;

    /// <summary>
    /// True when any flag is set, e.g. only IsDurationPopupOpen open gives true; listeners must
    /// re-read it after a flag's notification.
    /// </summary>
    public bool IsPopupOpen
    {
      get
      {
        return IsDelegateFromPopupOpen || IsDelegateToPopupOpen || IsRegistrationTypePopupOpen || IsDurationPopupOpen;
      }
    }

    public bool IsSelected
    {
      get
      {
        return _IsSelected;
      }
      set
      {
        _IsSelected = value;
        RaisePropertyChanged("IsSelected");
      }
    }

    public string Id { get; set; }

    public AuthorityDelegateModel DelegateFrom
    {
      get
      {
        return _DelegateFrom;
      }
      set
      {
        _DelegateFrom = value;
        RaisePropertyChanged("DelegateFrom");
      }
    }

    public bool IsDelegateFromPopupOpen
    {
      get
      {
        return _IsDelegateFromPopupOpen;
      }
      set
      {
        // Setting the current value returns early, so no notification is raised.
        if (_IsDelegateFromPopupOpen == value)
        {
          return;
        }

        _IsDelegateFromPopupOpen = value;
        RaisePropertyChanged("IsDelegateFromPopupOpen");
      }
    }

    public AuthorityDelegateModel DelegateTo
    {
      get
      {
        return _DelegateTo;
      }
      set
      {
        _DelegateTo = value;
        RaisePropertyChanged("DelegateTo");
      }
    }

    public bool IsDelegateToPopupOpen
    {
      get
      {
        return _IsDelegateToPopupOpen;
      }
      set
      {
        if (_IsDelegateToPopupOpen == value)
        {
          return;
        }

        _IsDelegateToPopupOpen = value;
        RaisePropertyChanged("IsDelegateToPopupOpen");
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
        // Unlike AuthorityRegistrationModel, changing the type here leaves AuthorityBadgeNumber as
        // it is.
        _RegistrationType = value;
        RaisePropertyChanged("RegistrationType");
      }
    }

    public bool IsRegistrationTypePopupOpen
    {
      get
      {
        return _IsRegistrationTypePopupOpen;
      }
      set
      {
        if (_IsRegistrationTypePopupOpen == value)
        {
          return;
        }

        _IsRegistrationTypePopupOpen = value;
        RaisePropertyChanged("IsRegistrationTypePopupOpen");
      }
    }

    public Duration Duration
    {
      get
      {
        return _Duration;
      }
      set
      {
        _Duration = value;
        RaisePropertyChanged("Duration");
      }
    }

    public bool IsDurationPopupOpen
    {
      get
      {
        return _IsDurationPopupOpen;
      }
      set
      {
        if (_IsDurationPopupOpen == value)
        {
          return;
        }

        _IsDurationPopupOpen = value;
        RaisePropertyChanged("IsDurationPopupOpen");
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

    public bool ShowWarningIndication
    {
      get
      {
        return _ShowWarningIndication;
      }
      set
      {
        if (_ShowWarningIndication == value)
        {
          return;
        }

        _ShowWarningIndication = value;
        RaisePropertyChanged("ShowWarningIndication");
      }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this,
          new PropertyChangedEventArgs(propertyName));
      }
    }

    /// <summary>
    /// Each flag raises only if it was open, so with just the registration popup open this raises
    /// one notification, and with none open it raises none.
    /// </summary>
    public void ResetPopup()
    {
      IsDelegateFromPopupOpen = false;
      IsDelegateToPopupOpen = false;
      IsRegistrationTypePopupOpen = false;
      IsDurationPopupOpen = false;
    }

    /// <summary>
    /// The registration view subscribes CloseWithSaving while visible, so raising this can be
    /// refused there if the badge number is missing.
    /// </summary>
    public event EventHandler TriggerClosingEvent;
    /// <summary>
    /// Passes null for sender and args, so handlers must not use them; with no subscriber nothing
    /// happens.
    /// </summary>
    public void RaiseTriggerClosingEvent()
    {
      if (TriggerClosingEvent != null)
      {
        TriggerClosingEvent(null, null);
      }
    }
  }
}
