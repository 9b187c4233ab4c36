/*
 * Wraps one seat and its units as a bindable node whose setters raise change notifications so
 * bound views refresh. The constructor copies the seat's id, priority and capability types and
 * takes the units and sensitivity offset as given. Status is derived on demand from the units, so
 * ChangeConnectionStatus changes a unit and then announces Status by name. Assigning or clearing
 * SynopticNode also announces IsAssociatedWithSynopticNode, which is computed from it.
 */
using Caliburn.Micro;
using CoCon.Client.Framework.Services.Discussion;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomInitialization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CoCon.RoomConfiguration.RoomSynoptic.RoomSynoptic
{
  public class RoomNodeViewModel : PropertyChangedBase
  {
    private MicrophoneState _audioInputState;
    public MicrophoneState AudioInputState
    {
      get { return _audioInputState; }
      set
      {
        _audioInputState = value;
        NotifyOfPropertyChange(() => AudioInputState);
      }
    }

    public IEnumerable<Capability> Capabilities { get; private set; }

    public bool IsAssociatedWithSynopticNode
    {
      get { return SynopticNode != null; }
    }

    private int _nodeId;
    public int NodeId
    {
      get
      {
        return _nodeId;
      }
      set
      {
        _nodeId = value;
        NotifyOfPropertyChange(() => NodeId);
      }
    }
    
    private int _sensitivityOffset;
    public int SensitivityOffset
    {
      get { return _sensitivityOffset; }
      set 
      { 
        _sensitivityOffset = value;
        NotifyOfPropertyChange(() => SensitivityOffset);
      }
    }

    private SeatPriority? _priority;
    public SeatPriority? Priority
    {
      get 
      {
        return _priority; 
      }
      set
      {
        _priority = value;
        NotifyOfPropertyChange(() => Priority);
      }
    }

    public ConnectionStatus Status
    {
      get
      {
        // Online as soon as one unit is online; with no units, Any is false and the node reports
        // Offline.
        if (Units.Any(o => o.ConnectionStatus == ConnectionStatus.Online))
          return ConnectionStatus.Online;

        return ConnectionStatus.Offline;
      }
    }

    private SynopticNodeViewModel _synopticNode;
    public SynopticNodeViewModel SynopticNode
    {
      get { return _synopticNode; }
      set
      {
        _synopticNode = value;
        NotifyOfPropertyChange(() => SynopticNode);
        NotifyOfPropertyChange(() => IsAssociatedWithSynopticNode);
      }
    }

    public IEnumerable<Unit> Units { get; }

    public RoomNodeViewModel(Client.Framework.Services.RoomConfiguration.RoomConfiguration.Seat seat,
      IEnumerable<Unit> units, int sensitivityOffset)
    {
      NodeId = seat.Id;
      // Priority is written to its field directly, so construction raises no Priority
      // notification, while the other members go through their setters.
      _priority = seat.Priority;
      // ToList copies the seat's capabilities once; the Select stays deferred and maps each entry
      // to its Type every time Capabilities is enumerated.
      Capabilities = seat.Capabilities.ToList().Select(x => x.Type);
      Units = units;
      AudioInputState = MicrophoneState.Off;
      SensitivityOffset = sensitivityOffset;
    }

    public bool CanDiscussion
    {
      get { return Capabilities != null && Capabilities.Contains(Capability.AudioRouting); }
    }

    public void ChangeAudioInputState(MicrophoneState state)
    {
      AudioInputState = state;
    }

    public void ChangeConnectionStatus(int unitId, ConnectionStatus status)
    {
      // SingleOrDefault throws if two units share the id; an unknown id yields null and the call
      // changes nothing.
      var units = Units.SingleOrDefault(o => o.Id == unitId);

      if (units != null)
      {
        units.ConnectionStatus = status;
        // Status has no setter, so its change is announced by name only after a matching unit was
        // updated.
        NotifyOfPropertyChange("Status");
      }
    }

    public void ChangePriority(SeatPriority priority)
    {
      Priority = priority;
    }

    public void DeassignSynopticNode()
    {
      SynopticNode = null;
    }
  }
}
