/*
 * Ties one numbered booth to a language channel. Setting Channel moves the booth's allocation: the
 * parent channel that currently holds the booth drops it, and the newly chosen channel adds it.
 */
using System.Linq;
using Caliburn.Micro;
using CoCon.Client.Framework.Services.Interpretation;

namespace CoCon.InterpreterApplication.Configuration.InterpretationConfiguration
{
  public class BoothChannelViewModel : PropertyChangedBase
  {
    private readonly int _booth;
    private readonly InterpretationConfigurationViewModel _parent;
    private ChannelViewModel _channel;

    public BoothChannelViewModel(InterpretationConfigurationViewModel parent, int booth, ChannelViewModel channel)
    {
      _parent = parent;
      _booth = booth;
      _channel = channel;
    }

    public string BoothName => $"Booth {_booth}";

    public ChannelViewModel Channel
    {
      get { return _channel; }
      set
      {
        if (!ReferenceEquals(_channel, value))
        {
          _channel = value;
          // This runs after _channel is reassigned but before the new channel holds the booth.
          // SingleOrDefault therefore finds the previous holder, and it throws if more than one
          // parent channel claims this booth.
          var oldBoothChannel = _parent.Channels.SingleOrDefault(c => c.IsAllocated(_booth));
          oldBoothChannel?.RemoveBooth(_booth);
          _channel?.CombineBooth(_booth);
        }
      }
    }

    public bool IsLocked => Channel != null && Channel.IsLocked;
  }
}
