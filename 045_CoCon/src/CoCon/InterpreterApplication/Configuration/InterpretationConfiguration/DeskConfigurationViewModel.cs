/*
 * Holds one interpreter desk's settings: booth and desk numbers, six relay channel presets, output
 * presets A, B and C, and the language channels the desk may output. It is filled from an
 * InterpretationDeskConfiguration and turned back into one by GetInterpretationDeskConfiguration.
 * Its channel lists come from the parent's Channels, so the parent must already hold its channels
 * when the constructor runs. Output preset A defaults to the Booths-routed channel holding this
 * desk's booth, and B and C fall back to A.
 */
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using CoCon.Client.Framework.Services.Interpretation;
using CoCon.InterpreterApplication.Configuration.InterpretationConfiguration.DeskConfiguration;

namespace CoCon.InterpreterApplication.Configuration.InterpretationConfiguration
{
  public class DeskConfigurationViewModel : PropertyChangedBase
  {
    private readonly InterpretationConfigurationViewModel _parent;
    private int _relay1;
    private int _relay2;
    private int _relay3;
    private int _relay4;
    private int _relay5;
    private int _relay6;
    private int _channelA;
    private int _channelB;
    private int _channelC;

    public DeskConfigurationViewModel(InterpretationConfigurationViewModel parent, InterpretationDeskConfiguration deskConfiguration)
    {
      _parent = parent;
      BoothNumber = deskConfiguration.Booth;
      DeskNumber = deskConfiguration.Desk;
      MapRelays(deskConfiguration.RelayChannelPresets);
      MapOutputChannelPresets(deskConfiguration.OutputChannelPresets);
      // OutputChannels is built only here, from the parent's channels as they stand at
      // construction.
      LoadOutputChannels(deskConfiguration);
    }

    private void LoadOutputChannels(InterpretationDeskConfiguration deskConfiguration)
    {
      OutputChannels = new BindableCollection<AllowedOutputChannelViewModel>();

      // Channels that are Disabled or routed to Interpreter are left out. A null
      // AllowedOutputChannels in the stored configuration marks every remaining channel allowed.
      OutputChannels.AddRange(_parent.Channels.Where(c => c.RoutingMode != LanguageChannelAudioRoutingMode.Disabled && c.RoutingMode != LanguageChannelAudioRoutingMode.Interpreter)
        .Select(c => new AllowedOutputChannelViewModel(c.GetLanguageChannel()) { IsSelected = deskConfiguration.AllowedOutputChannels == null || deskConfiguration.AllowedOutputChannels.Contains(c.Order) }));
    }

    public IObservableCollection<AllowedOutputChannelViewModel> OutputChannels { get; set; }

    /// <summary>
    /// ChannelC and ChannelB raise no change notification; ChangeOutputChannelSelection refreshes
    /// all bindings instead.
    /// </summary>
    public int ChannelC
    {
      get { return _channelC; }
      set { _channelC = value; }
    }

    public int ChannelB
    {
      get { return _channelB; }
      set { _channelB = value; }
    }

    public int Relay6
    {
      get { return _relay6; }
      set
      {
        _relay6 = value;
        NotifyOfPropertyChange(() => Relay6);
      }
    }

    public int Relay5
    {
      get { return _relay5; }
      set
      {
        _relay5 = value;
        NotifyOfPropertyChange(() => Relay5);
      }
    }

    public int Relay4
    {
      get { return _relay4; }
      set
      {
        _relay4 = value;
        NotifyOfPropertyChange(() => Relay4);
      }
    }

    public int Relay3
    {
      get { return _relay3; }
      set
      {
        _relay3 = value;
        NotifyOfPropertyChange(() => Relay3);
      }
    }

    public int Relay2
    {
      get { return _relay2; }
      set
      {
        _relay2 = value;
        NotifyOfPropertyChange(() => Relay2);
      }
    }

    public int Relay1
    {
      get { return _relay1; }
      set
      {
        _relay1 = value;
        NotifyOfPropertyChange(() => Relay1);
      }
    }

    public int BoothNumber { get; set; }
    public string Booth => $"Booth {BoothNumber}";

    public int DeskNumber { get; set; }

    public void ChangeOutputChannelSelection(ICollection<object> selected)
    {
      foreach (var c in OutputChannels)
      {
        // Channel A's order is always kept selected. The && binds tighter than the ||.
        c.IsSelected = selected != null && selected.OfType<AllowedOutputChannelViewModel>().Contains(c) || c.Order == _channelA;

        // A B or C preset that points at a now-disallowed channel falls back to A. For example,
        // with A=1 and B=3, deselecting channel 3 sets B to 1.
        if(c.Order == _channelB && !c.IsSelected)
          _channelB = _channelA;

        if(c.Order == _channelC && !c.IsSelected)
          _channelC = _channelA;
      }

      // The empty name refreshes all bindings, including B and C, whose setters don't notify.
      NotifyOfPropertyChange("");
    }

    public void MapOutputChannelPresets(int[] outputPresets)
    {
      // Indexes 0 to 2 are read, so the array needs at least three entries; a 0 entry counts as
      // unset.
      var boothAChannel = GetBoothAChannel();

      // Worked example: presets {0, 4, 0} with a booth channel of order 2 give A=2, B=4, C=2. When
      // no booth channel exists, A becomes 0.
      _channelA = outputPresets[0] != 0 ? outputPresets[0] : boothAChannel?.Order ?? 0;
      _channelB = outputPresets[1] != 0 ? outputPresets[1] : _channelA;
      _channelC = outputPresets[2] != 0 ? outputPresets[2] : _channelA;
    }

    public void MapRelays(int[] relayPresets)
    {
      // The array needs at least six entries; the values are copied as they are.
      Relay1 = relayPresets[0];
      Relay2 = relayPresets[1];
      Relay3 = relayPresets[2];
      Relay4 = relayPresets[3];
      Relay5 = relayPresets[4];
      Relay6 = relayPresets[5];
    }

    public void OnChannelRemoved(int order, int count)
    {
      // Worked example with order=2 and count=4: a relay set to 2, or to 4 or more, becomes 0,
      // while a relay set to 3 stays 3. Surviving values are not shifted down.
      Relay1 = Relay1 == order || Relay1 >= count ? 0 : Relay1;
      Relay2 = Relay2 == order || Relay2 >= count ? 0 : Relay2;
      Relay3 = Relay3 == order || Relay3 >= count ? 0 : Relay3;
      Relay4 = Relay4 == order || Relay4 >= count ? 0 : Relay4;
      Relay5 = Relay5 == order || Relay5 >= count ? 0 : Relay5;
      Relay6 = Relay6 == order || Relay6 >= count ? 0 : Relay6;
    }

    /// <summary>
    /// Every non-disabled channel is listed, plus the channel with order 0 even when it is
    /// disabled.
    /// </summary>
    public IEnumerable<ChannelViewModel> SelectableChannels => _parent.Channels.Where(c => c.RoutingMode != LanguageChannelAudioRoutingMode.Disabled || c.Order == 0);

    public IEnumerable<AllowedOutputChannelViewModel> SelectableOutputChannels => OutputChannels.Where(c => c.IsSelected);

    internal InterpretationDeskConfiguration GetInterpretationDeskConfiguration()
    {
      return new InterpretationDeskConfiguration
      {
        Booth = BoothNumber,
        Desk = DeskNumber,
        RelayChannelPresets = new[] {Relay1, Relay2, Relay3, Relay4, Relay5, Relay6},
        AllowedOutputChannels = OutputChannels.Where(c => c.IsSelected).Select(c => c.Order).ToArray(),
        OutputChannelPresets = new[] {_channelA, ChannelB, ChannelC}
      };
    }

    private ChannelViewModel GetBoothAChannel()
    {
      // SingleOrDefault throws if more than one Booths-routed channel holds this booth, and
      // returns null when none does.
      return _parent.Channels.SingleOrDefault(c => c.RoutingMode == LanguageChannelAudioRoutingMode.Booths && c.IsAllocated(BoothNumber));
    }

    public void Clone(DeskConfigurationViewModel desk)
    {
      // Copies the relays and output presets B and C only. Preset A, the booth and desk numbers,
      // and the allowed output channels stay unchanged.
      Relay1 = desk.Relay1;
      Relay2 = desk.Relay2;
      Relay3 = desk.Relay3;
      Relay4 = desk.Relay4;
      Relay5 = desk.Relay5;
      Relay6 = desk.Relay6;
      ChannelB = desk.ChannelB;
      ChannelC = desk.ChannelC;
    }
  }
}
