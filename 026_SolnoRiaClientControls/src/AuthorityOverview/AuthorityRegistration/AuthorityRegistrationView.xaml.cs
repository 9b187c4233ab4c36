/*
 * Edits one authority row's registration type and, for badge pre-registration, reads the badge
 * number from a card reader. Setting Authority copies the row's type and number into a new
 * AuthorityRegistrationModel, and the view never writes to Authority itself; results leave through
 * bubbling Closing or NextStep events whose args carry Registration and NextCell. Checking the
 * badge radio button connects a lazily created MifareHelper, whose card events set or clear the
 * number. Close, Next, the Return key and the row's close trigger share one rule: the badge type
 * needs a number, and the helper is closed before the event is raised.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SolnoRia.ClientControls.AuthorityOverview.Model;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Helpers;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace SolnoRia.ClientControls.AuthorityOverview.AuthorityRegistration
{
  public partial class AuthorityRegistrationView : INotifyPropertyChanged
  {
    /// <summary>
    /// Null until first read through MifareHelperObject, which creates it; DisconnectWithMifare
    /// sets it back to null, so the next read builds a fresh helper.
    /// </summary>
    private MifareHelper _MifareHelperObject;
    public MifareHelper MifareHelperObject
    {
      get
      {
        return _MifareHelperObject ??
          (_MifareHelperObject = new MifareHelper());
      }
    }

    private ObservableCollection<string> _Readers;
    public ObservableCollection<string> Readers
    {
      get
      {
        return _Readers;
      }
      set
      {
        _Readers = value;
        RaisePropertyChanged("Readers");
      }
    }

    private string _SelectedReader;
    /// <summary>
    /// Forwards the choice to the helper; going through the property creates a helper if none
    /// exists.
    /// </summary>
    public string SelectedReader
    {
      get
      {
        return _SelectedReader;
      }
      set
      {
        _SelectedReader = value;
        RaisePropertyChanged("SelectedReader");

        MifareHelperObject.SelectedReader = _SelectedReader;
      }
    }

    #region INotifyPropertyChanged implementation
    public event PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this,
          new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }
    #endregion INotifyPropertyChanged implementation

    public AuthorityRegistrationView()
    {
      InitializeComponent();

      // Subscribes to the row's close request only while the view is visible, so a hidden view
      // never reacts to another row's trigger. If Authority changes while the view is visible, the
      // subscription moves to the new row.
      IsVisibleChanged += (sender, e) =>
      {
        bool isVisible;
        if (!Boolean.TryParse(e.NewValue.ToString(), out isVisible))
        {
          return;
        }

        if (IsVisible)
        {
          if (Authority != null)
          {
            Authority.TriggerClosingEvent += CloseWithSaving;
          }
        }
        else
        {
          if (Authority != null)
          {
            Authority.TriggerClosingEvent -= CloseWithSaving;
          }
        }
      };
    }

    public static readonly DependencyProperty AuthorityProperty = DependencyProperty.Register(
      "Authority", typeof(AuthorityModel), typeof(AuthorityRegistrationView), new PropertyMetadata((d, e) =>
      {
        var view = d as AuthorityRegistrationView;

        if (view == null)
        {
          return;
        }

        if (view.IsVisible)
        {
          var oldAuthority = e.OldValue as AuthorityModel;
          if (oldAuthority != null)
          {
            oldAuthority.TriggerClosingEvent -= view.CloseWithSaving;
          }
          if (view.Authority != null)
          {
            view.Authority.TriggerClosingEvent += view.CloseWithSaving;
          }
        }

        // A null Authority keeps the previous Registration.
        if (view.Authority != null)
        {
          // RegistrationType is assigned first, so its clearing runs before the number is copied;
          // a PreRegistration row holding number "A1" therefore yields a model that still holds
          // "A1".
          view.Registration = new AuthorityRegistrationModel
          {
            RegistrationType = view.Authority.RegistrationType,
            AuthorityBadgeNumber = view.Authority.AuthorityBadgeNumber
          };
        }
      }));

    public AuthorityModel Authority
    {
      get
      {
        return (AuthorityModel)GetValue(AuthorityProperty);
      }
      set
      {
        SetValue(AuthorityProperty, value);
      }
    }

    /// <summary>
    /// Closing and NextStep bubble, so an ancestor element can handle them; their args are
    /// RegistrationSelectedRoutedEventArgs.
    /// </summary>
    public event RoutedEventHandler Closing
    {
      add
      {
        AddHandler(ClosingEvent, value);
      }
      remove
      {
        RemoveHandler(ClosingEvent, value);
      }
    }

    public event RoutedEventHandler NextStep
    {
      add
      {
        AddHandler(NextStepEvent, value);
      }
      remove
      {
        RemoveHandler(NextStepEvent, value);
      }
    }

    public static readonly RoutedEvent ClosingEvent =
      EventManager.RegisterRoutedEvent("Closing", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AuthorityRegistrationView));

    public static readonly RoutedEvent NextStepEvent =
      EventManager.RegisterRoutedEvent("NextStep", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AuthorityRegistrationView));

    public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(
      "ViewModel", typeof(ClientViewModel), typeof(AuthorityRegistrationView));

    public ClientViewModel ViewModel
    {
      get
      {
        return (ClientViewModel)GetValue(ViewModelProperty);
      }
      set
      {
        SetValue(ViewModelProperty, value);
      }
    }

    /// <summary>
    /// NextCell is only passed along in the event args; the view reads it nowhere else.
    /// </summary>
    public static readonly DependencyProperty NextCellProperty = DependencyProperty.Register(
      "NextCell", typeof(GridViewCell), typeof(AuthorityRegistrationView));

    public GridViewCell NextCell
    {
      get
      {
        return (GridViewCell)GetValue(NextCellProperty);
      }
      set
      {
        SetValue(NextCellProperty, value);
      }
    }

    private AuthorityRegistrationModel _Registration;
    public AuthorityRegistrationModel Registration
    {
      get
      {
        return _Registration;
      }
      set
      {
        _Registration = value;
        RaisePropertyChanged("Registration");
      }
    }

    /// <summary>
    /// Adapts the row's plain EventHandler to Close_Click, so a trigger on a badge row without a
    /// number shows the prompt and the view stays open.
    /// </summary>
    private void CloseWithSaving(object sender, EventArgs e)
    {
      Close_Click(this, null);
    }

    private void Close_Click(object sender, RoutedEventArgs e)
    {
      if (Registration.RegistrationType == AuthorityRegistrationType.PreRegistrationViaAuthorityBadge
        && string.IsNullOrEmpty(Registration.AuthorityBadgeNumber))
      {
        CoCosMessageBox.Show(LocalTextHelper.GetLocText("PutCardOnReader"), "", MessageButtonOption.OK, MessageType.Info, "");

        return;
      }

      // Closing the helper first detaches the card handlers, so later card events no longer reach
      // Registration once listeners have it.
      DisconnectWithMifare();

      RaiseEvent(new RegistrationSelectedRoutedEventArgs(ClosingEvent, Registration, NextCell));
    }

    private void Next_Click(object sender, RoutedEventArgs e)
    {
      if (Registration.RegistrationType == AuthorityRegistrationType.PreRegistrationViaAuthorityBadge
        && string.IsNullOrEmpty(Registration.AuthorityBadgeNumber))
      {
        CoCosMessageBox.Show(LocalTextHelper.GetLocText("PutCardOnReader"), "", MessageButtonOption.OK, MessageType.Info, "");

        return;
      }

      DisconnectWithMifare();

      RaiseEvent(new RegistrationSelectedRoutedEventArgs(NextStepEvent, Registration, NextCell));
    }

    /// <summary>
    /// Registration is null until Authority is first set, so a check before then starts no reader.
    /// </summary>
    private void RbPreRegistrationWithBadge_Checked(object sender, RoutedEventArgs e)
    {
      if (Registration != null)
      {
        ConnectWithMifare();
      }
    }

    /// <summary>
    /// Removing the card clears the number, so for the badge type Close and Next are refused again
    /// until a card is read; a false result from RetrieveCardUId leaves the number as it was.
    /// </summary>
    private void MifareHelperObject_CardInserted(object sender, bool inserted)
    {
      if (inserted)
      {
        try
        {
          string uid;

          if (MifareHelperObject.RetrieveCardUId(out uid))
          {
            Registration.AuthorityBadgeNumber = uid;
          }
        }
        catch
        {
          MessageBox.Show("Error while reading the card!");
        }
      }
      else
      {
        Registration.AuthorityBadgeNumber = string.Empty;
      }
    }

    private void MifareHelperObject_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "Readers")
      {
        // The list is copied, so Readers changes only when the helper reports "Readers".
        Readers = new ObservableCollection<string>(MifareHelperObject.Readers);
      }
    }

    /// <summary>
    /// Disconnecting drops the helper, so the reconnect builds a new one, lists its readers afresh
    /// and selects the first.
    /// </summary>
    private void RefreshReaders_Click(object sender, RoutedEventArgs e)
    {
      DisconnectWithMifare();
      ConnectWithMifare();
    }

    private void ConnectWithMifare()
    {
      // Readers are listed and the first one is selected on the helper before detection starts; an
      // empty list selects null.
      Readers = new ObservableCollection<string>(MifareHelperObject.Readers);
      SelectedReader = Readers.FirstOrDefault();

      MifareHelperObject.StartAutoDetectionProcess();

      MifareHelperObject.CardInserted += MifareHelperObject_CardInserted;
      MifareHelperObject.PropertyChanged += MifareHelperObject_PropertyChanged;
    }

    private void DisconnectWithMifare()
    {
      // Reading MifareHelperObject here would create a helper just to close it, so the field is
      // checked instead.
      if (_MifareHelperObject == null)
      {
        return;
      }

      MifareHelperObject.PropertyChanged -= MifareHelperObject_PropertyChanged;
      MifareHelperObject.CardInserted -= MifareHelperObject_CardInserted;
      MifareHelperObject.Close();
      _MifareHelperObject = null;
    }

    private void UserControl_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      // Return anywhere in the view acts as Next, since PreviewKeyDown sees the key before child
      // controls; the key is not marked handled.
      if (e.Key == Key.Return)
      {
        Next_Click(this, null);
      }
    }
  }
}
