/*
 * Holds one duration's type and optional From and To dates, raising PropertyChanged with the
 * property's name on every set of Type, From or To, even when the value is unchanged; MeetingId
 * and MeetingTitle are plain auto-properties that raise nothing.
 */
using System;
using System.ComponentModel;

namespace SolnoRia.ClientControls.AuthorityOverview.AuthorityDuration
{
  public class AuthorityDurationModel : INotifyPropertyChanged
  {
    private AuthorityDurationType _Type;
    private DateTime? _From;
    private DateTime? _To;

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// With no subscribers the event is null and nothing is raised.
    /// </summary>
    protected void RaisePropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this,
          new PropertyChangedEventArgs(propertyName));
      }
    }

    public AuthorityDurationType Type
    {
      get
      {
        return _Type;
      }
      set
      {
        _Type = value;
        RaisePropertyChanged("Type");
      }
    }

    public DateTime? From
    {
      get
      {
        return _From;
      }
      set
      {
        _From = value;
        RaisePropertyChanged("From");
      }
    }

    public DateTime? To
    {
      get
      {
        return _To;
      }
      set
      {
        _To = value;
        RaisePropertyChanged("To");
      }
    }

    public string MeetingId { get; set; }
    public string MeetingTitle { get; set; }
  }
}
