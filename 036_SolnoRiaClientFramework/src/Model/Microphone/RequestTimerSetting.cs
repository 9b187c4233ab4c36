/*
 * Counts speaking time for one speaker-list request. A System.Timers.Timer ticks once per second
 * and adds one second to UsedTime, then recomputes LeftTime from TotalTime, until the total is
 * used up. Start and Stop only switch the timer and never reset UsedTime or LeftTime. Ticks raise
 * PropertyChanged on a thread-pool thread.
 */
using System;
using System.ComponentModel;
using System.Timers;

namespace SolnoRia.ClientFramework.Model.Microphone
{
  /// <summary>
  ///   Helps managing and displaying speaker list countdowns
  /// </summary>
  public class RequestTimerSetting : INotifyPropertyChanged
  {
    private TimeSpan _TotalTime;

    public TimeSpan TotalTime
    {
      get { return _TotalTime; }
      set
      {
        if (this._TotalTime.Equals(value))
          return;
        this._TotalTime = value;
        RaisePropertyChanged("TotalTime");
      }
    }

    private TimeSpan _WarningTime;

    public TimeSpan WarningTime
    {
      get { return _WarningTime; }
      set
      {
        if (this._WarningTime.Equals(value))
          return;
        this._WarningTime = value;
        RaisePropertyChanged("WarningTime");
      }
    }

    private TimeSpan _UsedTime;

    public TimeSpan UsedTime
    {
      get { return _UsedTime; }
      set
      {
        if (this._UsedTime.Equals(value))
          return;
        this._UsedTime = value;
        RaisePropertyChanged("UsedTime");
      }
    }

    private TimeSpan _LeftTime;

    public TimeSpan LeftTime
    {
      get { return _LeftTime; }
      set
      {
        if (this._LeftTime.Equals(value))
          return;
        this._LeftTime = value;
        RaisePropertyChanged("LeftTime");
      }
    }

    #region INotifyPropertyChanged
    public event PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName)
    {
      PropertyChangedEventHandler handler = this.PropertyChanged;
      if (handler != null)
        handler(this, new PropertyChangedEventArgs(propertyName));
    }
    #endregion

    /// <summary>
    /// Fires Elapsed every 1000 ms while started, and AutoReset keeps its default, so it repeats
    /// until Stop is called.
    /// </summary>
    private readonly Timer Timer = new Timer(1000); // 1000 ms = Every second

    /// <summary>
    ///   Determines if the timer starts from the bottom ("True" - default) or starts from the top ("False")
    /// </summary>
    public bool CountDown = true;

    /// <summary>
    /// Public so callers can lock the same object as Timer_Elapsed while they read or reset
    /// UsedTime and LeftTime together.
    /// </summary>
    public object lockObject = new object();

    public RequestTimerSetting()
    {
      this.TotalTime = new TimeSpan(0, 1, 0); //Default only 1 minute
      this.LeftTime = new TimeSpan(0, 1, 0); //= TotalTime since the UsedTime is zero
      this.WarningTime = new TimeSpan(0, 0, 10); // Warns when the last 10 seconds are there.
      this.UsedTime = new TimeSpan(0, 0, 0);
      this.Timer.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
    }

    public void Start()
    {
      this.Timer.Start();
    }

    public void Stop()
    {
      this.Timer.Stop();
    }

    /// <summary>
    /// A tick is skipped when one more second would pass TotalTime. With the default one minute, at
    /// UsedTime 59 s the test is 60 &gt; 60, which is false, so UsedTime becomes 60 s and LeftTime
    /// 0. The next tick tests 61 &gt; 60 and returns, so the timer keeps running but the values
    /// stay fixed.
    /// </summary>
    private void Timer_Elapsed(object sender, ElapsedEventArgs e)
    {
      lock (lockObject)
      {
        if (this.UsedTime.Ticks + (1 * TimeSpan.TicksPerSecond) > this.TotalTime.Ticks)
        {
          //Countdown over
          return;
        }
        this.UsedTime = new TimeSpan(this.UsedTime.Ticks + (1 * TimeSpan.TicksPerSecond));
        this.LeftTime = new TimeSpan(this.TotalTime.Ticks - this.UsedTime.Ticks);
      }
    }
  }
}
