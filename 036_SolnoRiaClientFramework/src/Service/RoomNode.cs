using SolnoRia.DataAccess;
using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace SolnoRia.ClientFramework.Service
{
  [Serializable]
  [DebuggerStepThrough]
  [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
  [DataContract(Name = "RoomNode", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
  [KnownType(typeof(IBooth))]
  [KnownType(typeof(Seat))]
  public class RoomNode : EntityObject
  {
    private RoomSynopticNode _CurrentRoomSynopticNode;

    [OptionalField]
    private ObjectState CoCoSEditStateField;
    [OptionalField]
    private Guid IdField;
    [OptionalField]
    private string NameField;
    [OptionalField]
    private string DescriptionField;
    [OptionalField]
    private string TypeField;
    [OptionalField]
    private bool IsIntercomField;
    [OptionalField]
    private ObservableCollection<RoomSynopticNode> RoomSynopticNodesField;

    [OnDeserialized]
    public void OnDeserialized(StreamingContext context)
    {
    }

    public RoomNode CloneToSend()
    {
      if (GetType() == typeof(Seat))
      {
        Seat seat = (Seat)MemberwiseClone();
        seat.MeetingUsers = null;
        return seat;
      }
      else
      {
        return null;
      }
    }

    public RoomSynopticNode CurrentRoomSynopticNode
    {
      get { return _CurrentRoomSynopticNode; }
      set
      {
        if ((_CurrentRoomSynopticNode != null) && _CurrentRoomSynopticNode.Equals(value)) return;
        _CurrentRoomSynopticNode = value;
        RaisePropertyChanged("CurrentRoomSynopticNode");
      }
    }

    [DataMember]
    public ObjectState CoCoSEditState
    {
      get { return CoCoSEditStateField; }
      set
      {
        if (!CoCoSEditStateField.Equals(value))
        {
          CoCoSEditStateField = value;
          RaisePropertyChanged("CoCoSEditState");
        }
      }
    }

    [DataMember]
    public Guid Id
    {
      get { return IdField; }
      set
      {
        if (!IdField.Equals(value))
        {
          IdField = value;
          RaisePropertyChanged("Id");
        }
      }
    }

    [DataMember]
    public string Name
    {
      get { return NameField; }
      set
      {
        if (!ReferenceEquals(NameField, value))
        {
          NameField = value;
          RaisePropertyChanged("Name");
        }
      }
    }

    [DataMember(Order = 3)]
    public string Description
    {
      get { return DescriptionField; }
      set
      {
        if (!ReferenceEquals(DescriptionField, value))
        {
          DescriptionField = value;
          RaisePropertyChanged("Description");
        }
      }
    }

    [DataMember(Order = 4)]
    public string Type
    {
      get { return TypeField; }
      set
      {
        if (!ReferenceEquals(TypeField, value))
        {
          TypeField = value;
          RaisePropertyChanged("Type");
        }
      }
    }

    [DataMember(Order = 5)]
    public bool IsIntercom
    {
      get { return IsIntercomField; }
      set
      {
        if (!IsIntercomField.Equals(value))
        {
          IsIntercomField = value;
          RaisePropertyChanged("IsIntercom");
        }
      }
    }

    [DataMember(Order = 6)]
    public ObservableCollection<RoomSynopticNode> RoomSynopticNodes
    {
      get { return RoomSynopticNodesField; }
      set
      {
        if (!ReferenceEquals(RoomSynopticNodesField, value))
        {
          RoomSynopticNodesField = value;
          RaisePropertyChanged("RoomSynopticNodes");
        }
      }
    }
  }
}
