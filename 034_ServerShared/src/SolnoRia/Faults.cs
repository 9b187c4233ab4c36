/*
 * Defines serializable fault records. Fault gives each record a fresh Guid, the local occurrence
 * time, the Other type and the Active state. Resolve later switches the state and stamps the
 * resolve time. ConferenceUnitFault sets the ConferenceSystem type and a base description built
 * from the unit type and system unit id. Each unit-specific subclass then adds serial-number and
 * unit-type text to that description in its constructor. The subclasses without members are told
 * apart only by their class.
 */
using System;
using System.Runtime.Serialization;

namespace SolnoRia
{
    /// <summary>
    /// The KnownType list lets DataContractSerializer send and receive any listed subclass where a
    /// Fault is declared. A new subclass must be added here or it cannot cross a Fault-typed
    /// contract.
    /// </summary>
    [KnownType(typeof(LinguaUnitFault))]
    [KnownType(typeof(MicUnitFault))]
    [KnownType(typeof(ChannelSelectorUnitFault))]
    [KnownType(typeof(VideoInBoxUnitFault))]
    [KnownType(typeof(VideoOutBoxUnitFault))]
    [KnownType(typeof(ConferenceUnitFault))]
    [KnownType(typeof(ConferenceSystemConnectionFault))]
    [KnownType(typeof(DatabaseConnectionFault))]
    [KnownType(typeof(ServerConnectionFault))]
    [KnownType(typeof(TcastConnectionFault))]
    [KnownType(typeof(TcastStartFault))]
    [KnownType(typeof(TcastStopFault))]
    [KnownType(typeof(TestRackConnectionFault))]
    [KnownType(typeof(NetworkExtensionUnitFault))]
    [DataContract]
    public class Fault
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public String Description { get; set; }

        [DataMember]
        public FaultType Type { get; set; }

        [DataMember]
        public DateTime DateTimeOccurred { get; set; }

        /// <summary>
        /// Stays at default(DateTime), DateTime.MinValue, until Resolve is called.
        /// </summary>
        [DataMember]
        public DateTime DateTimeResolved { get; set; }

        [DataMember]
        public FaultState State { get; set; }

        public Fault()
        {
            Id = Guid.NewGuid();
            Type = FaultType.Other;
            // Local time, not UTC, so times recorded on different machines may not line up.
            DateTimeOccurred = DateTime.Now;
            State = FaultState.Active;
        }

        /// <summary>
        /// Calling Resolve again overwrites the resolve time. Nothing checks whether the fault was
        /// already resolved.
        /// </summary>
        public void Resolve()
        {
            State = FaultState.Resolved;
            DateTimeResolved = DateTime.Now;
        }
        
    }

    [DataContract]
    public class ConferenceUnitFault : Fault
    {
        [DataMember]
        public Guid UnitId { get; set; }

        [DataMember]
        public int SystemUnitId { get; set; }

        [DataMember]
        public UnitType unitType  {get; set;}

        /// <summary>
        /// The parameterless form is used by code that fills the properties afterwards. It leaves
        /// Description null and SystemUnitId 0.
        /// </summary>
        public ConferenceUnitFault()
        {
            Type = FaultType.ConferenceSystem;
            unitType = UnitType.MicUnit;
        }

        /// <summary>
        /// Chains to this() first, so Type is ConferenceSystem before the description is built. For
        /// system unit id 12 the text ends "12 has been reported as broken!".
        /// </summary>
        public ConferenceUnitFault(int systemUnitId, UnitType unitType)
            : this()
        {
            this.unitType = unitType;
            SystemUnitId = systemUnitId;
            Description = String.Format("{0} {1} has been reported as broken!",unitType, systemUnitId);
        }
    }

    [DataContract]
    public class MicUnitFault : ConferenceUnitFault
    {
        /// <summary>
        /// Not a data member, so after deserialization it is null. Only the already-built
        /// Description keeps this text.
        /// </summary>
        private string unitTypeInfo;

        public MicUnitFault()
        {}

        /// <summary>
        /// The properties are assigned before FormatDescription because that method reads them.
        /// seatNumber defaults to 0, which leaves out the seat part.
        /// </summary>
        public MicUnitFault( string unitTypeInfo, bool isChairman, string serialNumber, int systemUnitId, int seatNumber = 0)
            : base(systemUnitId, UnitType.MicUnit)
        {
            SeatNumber = seatNumber;
            IsChairman = isChairman;
            SerialNumber = serialNumber;
            this.unitTypeInfo = unitTypeInfo;
            FormatDescription();
        }

        [DataMember]
        public int SeatNumber { get; set; }

        [DataMember]
        public bool IsChairman { get; set; }

        [DataMember]
        public string SerialNumber { get; set; }

        /// <summary>
        /// Appends to the text set by the base constructor, so every extra call adds the seat, type
        /// and serial details again.
        /// </summary>
        public void FormatDescription()
        {
            if (SeatNumber > 0)
            {
                Description += "Seat number"+ SeatNumber+".";
            }

            Description += " UnitType: "+unitTypeInfo+"\n IsChairman: "+IsChairman+" SerialNumber: "+SerialNumber;
        }

        /// <summary>
        /// Rebuilds the text from unitType and SystemUnitId instead of reading Description, so the
        /// serial number and chairman flag are left out.
        /// </summary>
        public override string ToString()
        {
            String info = String.Format("{0} {1} has been reported as broken!", unitType, SystemUnitId);
            if (SeatNumber > 0)
            { 
                info += "Seat number: "+SeatNumber+".";
            }
            return info;
        }

    }

    [DataContract]
    public class LinguaUnitFault : ConferenceUnitFault
    {
        private string unitTypeInfo;

        public LinguaUnitFault()
        { }

        [DataMember]
        public int BoothOrder { get; set; }

        [DataMember]
        public int DeskOrder { get; set; }

        [DataMember]
        public string SerialNumber { get; set; }


        /// <summary>
        /// boothOrder and deskOrder default to 0. The booth and desk part is then left out, because
        /// FormatDescription needs both to be positive.
        /// </summary>
        public LinguaUnitFault( string unitTypeInfo, string serialNumber, int systemUnitId, int boothOrder = 0, int deskOrder = 0)
            : base(systemUnitId, UnitType.LinguaUnit)
        {
            unitType = UnitType.LinguaUnit;
            BoothOrder = boothOrder;
            DeskOrder = deskOrder;
            SerialNumber = serialNumber;
            this.unitTypeInfo = unitTypeInfo;
            FormatDescription();
        }
        
        public void FormatDescription()
        {
            // Booth and desk are reported together or not at all. Booth 3 with desk 0 adds
            // nothing.
            if (DeskOrder > 0 && BoothOrder > 0)
            {
                Description += String.Format("This unit belongs to booth {0}, Desk {1}", BoothOrder, DeskOrder);
            }

            Description += "\n UnitType: "+unitTypeInfo+" SerialNumber: "+SerialNumber;
        }

        /// <summary>
        /// Follows the same both-positive rule as FormatDescription but leaves out the serial and
        /// unit-type details.
        /// </summary>
        public override string ToString()
        {
            String info = String.Format("{0} {1} has been reported as broken!", unitType, SystemUnitId);
            if (DeskOrder > 0 && BoothOrder > 0)
            {
                info += String.Format("This unit belongs to booth {0}, Desk {1}", BoothOrder, DeskOrder);
            }

            return info;

        }
    }

    [DataContract]
    public class ChannelSelectorUnitFault : ConferenceUnitFault
    {
        [DataMember]
        public string SerialNumber { get; set; }

        public ChannelSelectorUnitFault()
        { }

        /// <summary>
        /// unitType is assigned after the base constructor has built Description, so the new value
        /// affects ToString and the serialized unitType, not the text already in Description.
        /// </summary>
        public ChannelSelectorUnitFault(string unitTypeInfo, string serialNumber, int systemUnitId ):base(systemUnitId, UnitType.MicUnit)
        {
            unitType = UnitType.ChannelSelectorUnit;
            SerialNumber = serialNumber;
            Description += "\n UnitType: " + unitTypeInfo + " SerialNumber: " + SerialNumber;
        }

        /// <summary>
        /// Reports only the unit type and system unit id; the serial number appears only in
        /// Description.
        /// </summary>
        public override string ToString()
        {
            return 
                String.Format("{0} {1} has been reported as broken!", unitType, SystemUnitId);
        }
    }

    [DataContract]
    public class VideoInBoxUnitFault : ConferenceUnitFault
    {
        [DataMember]
        public string SerialNumber { get; set; }

        public VideoInBoxUnitFault()
        { }

        /// <summary>
        /// Description receives the type and serial suffix here directly instead of through a
        /// separate formatting method.
        /// </summary>
        public VideoInBoxUnitFault(string unitTypeInfo, string serialNumber, int systemUnitId)
            : base(systemUnitId, UnitType.MicUnit)
        {
            unitType = UnitType.VideoInBoxUnit;
            SerialNumber = serialNumber;
            Description += "\n UnitType:" + unitTypeInfo + " SerialNumber:" + SerialNumber;
        }

        public override string ToString()
        {
            return
                string.Format("{0} {1} has been reported as broken!", unitType, SystemUnitId);
        }
    }

    [DataContract]
    public class VideoOutBoxUnitFault : ConferenceUnitFault
    {

        [DataMember]
        public string SerialNumber { get; set; }

        public VideoOutBoxUnitFault()
        { }

        public VideoOutBoxUnitFault(string unitTypeInfo, string serialNumber, int systemUnitId)
            : base(systemUnitId, UnitType.MicUnit)
        {
            unitType = UnitType.VideoOutBoxUnit;
            SerialNumber = serialNumber;
            Description += "\nUnitType: " + unitTypeInfo + " SerialNumber: " + SerialNumber;
        }

        public override string ToString()
        {
            return
                string.Format("{0} {1} has been reported as broken!", unitType, SystemUnitId);
        }
    }

    [DataContract]
    public class NetworkExtensionUnitFault : ConferenceUnitFault
    {

        [DataMember]
        public string SerialNumber { get; set; }

        public NetworkExtensionUnitFault()
        { }

        /// <summary>
        /// Unlike the video-box faults, the base constructor gets the same unit type that is
        /// assigned afterwards.
        /// </summary>
        public NetworkExtensionUnitFault(string unitTypeInfo, string serialNumber, int systemUnitId)
            : base(systemUnitId, UnitType.NetworkExtensionUnit)
        {
            unitType = UnitType.NetworkExtensionUnit;
            SerialNumber = serialNumber;
            Description += "\n UnitType: " + unitTypeInfo + " SerialNumber: " + SerialNumber;
        }

        public override string ToString()
        {
            return
                string.Format("{0} {1} has been reported as broken!", unitType, SystemUnitId);
        }

    }

    /// <summary>
    /// This and the following subclasses keep Type as Other from Fault's constructor and leave
    /// Description null. Callers tell them apart by their class.
    /// </summary>
    [DataContract]
    public class ConferenceSystemConnectionFault : Fault
    {
        public ConferenceSystemConnectionFault()
        { }
    }

    [DataContract]
    public class DatabaseConnectionFault : Fault
    {
        public DatabaseConnectionFault()
        { }
    }

    [DataContract]
    public class ServerConnectionFault : Fault
    {
        public ServerConnectionFault()
        { }
    }

    [DataContract]
    public class TcastConnectionFault : Fault
    {
        public TcastConnectionFault()
        { }
    }

    [DataContract]
    public class TcastStartFault : Fault
    {
        public TcastStartFault()
        { }
    }

    [DataContract]
    public class TcastStopFault : Fault
    {
        public TcastStopFault()
        { }
    }

    [DataContract]
    public class TestRackConnectionFault : Fault
    {
        public TestRackConnectionFault()
        { }
    }
}
