using SolnoRia.DataAccess;
using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace SolnoRia.ClientFramework.EventPublisher
{
	[System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="RoomSynoptic", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[Serializable()]
	public class RoomSynoptic : EntityObject
	{
		#region CoCoSEditState

		[System.Runtime.Serialization.OptionalField()]
		private ObjectState CoCoSEditStateField;

		[System.Runtime.Serialization.DataMemberAttribute()]
		public ObjectState CoCoSEditState
		{
			get
			{
				return this.CoCoSEditStateField;
			}
			set
			{
				if ((this.CoCoSEditStateField.Equals(value) != true))
				{
					this.CoCoSEditStateField = value;
					this.RaisePropertyChanged("CoCoSEditState");
				}
			}
		}

		#endregion

		#region Id
		[System.Runtime.Serialization.OptionalField()]
		private int IdField;
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public int Id
		{
			get
			{
				return this.IdField;
			}
			set
			{
				if ((this.IdField.Equals(value) != true))
				{
					this.IdField = value;
					this.RaisePropertyChanged("Id");
				}
			}
		}
		#endregion

		#region RoomId
		[System.Runtime.Serialization.OptionalField()]
		private int RoomIdField;
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public int RoomId
		{
			get
			{
				return this.RoomIdField;
			}
			set
			{
				if ((this.RoomIdField.Equals(value) != true))
				{
					this.RoomIdField = value;
					this.RaisePropertyChanged("RoomId");
				}
			}
		}
		#endregion

		#region BackgroundColor
		[System.Runtime.Serialization.OptionalField()]
		private string BackgroundColorField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=3)]
		public string BackgroundColor
		{
			get
			{
				return this.BackgroundColorField;
			}
			set
			{
				if ((object.ReferenceEquals(this.BackgroundColorField, value) != true))
				{
					this.BackgroundColorField = value;
					this.RaisePropertyChanged("BackgroundColor");
				}
			}
		}
		#endregion

		#region BackgroundImagePath
		[System.Runtime.Serialization.OptionalField()]
		private string BackgroundImagePathField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=4)]
		public string BackgroundImagePath
		{
			get
			{
				return this.BackgroundImagePathField;
			}
			set
			{
				if ((object.ReferenceEquals(this.BackgroundImagePathField, value) != true))
				{
					this.BackgroundImagePathField = value;
					this.RaisePropertyChanged("BackgroundImagePath");
				}
			}
		}
		#endregion

		#region BackgroundImageOffsetX
		[System.Runtime.Serialization.OptionalField()]
		private double BackgroundImageOffsetXField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=5)]
		public double BackgroundImageOffsetX
		{
			get
			{
				return this.BackgroundImageOffsetXField;
			}
			set
			{
				if ((this.BackgroundImageOffsetXField.Equals(value) != true))
				{
					this.BackgroundImageOffsetXField = value;
					this.RaisePropertyChanged("BackgroundImageOffsetX");
				}
			}
		}
		#endregion

		#region BackgroundImageOffsetY
		[System.Runtime.Serialization.OptionalField()]
		private double BackgroundImageOffsetYField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=6)]
		public double BackgroundImageOffsetY
		{
			get
			{
				return this.BackgroundImageOffsetYField;
			}
			set
			{
				if ((this.BackgroundImageOffsetYField.Equals(value) != true))
				{
					this.BackgroundImageOffsetYField = value;
					this.RaisePropertyChanged("BackgroundImageOffsetY");
				}
			}
		}
		#endregion

		#region BackgroundImageSizeX
		[System.Runtime.Serialization.OptionalField()]
		private double BackgroundImageSizeXField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=7)]
		public double BackgroundImageSizeX
		{
			get
			{
				return this.BackgroundImageSizeXField;
			}
			set
			{
				if ((this.BackgroundImageSizeXField.Equals(value) != true))
				{
					this.BackgroundImageSizeXField = value;
					this.RaisePropertyChanged("BackgroundImageSizeX");
				}
			}
		}
		#endregion

		#region BackgroundImageSizeY
		[System.Runtime.Serialization.OptionalField()]
		private double BackgroundImageSizeYField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=8)]
		public double BackgroundImageSizeY
		{
			get
			{
				return this.BackgroundImageSizeYField;
			}
			set
			{
				if ((this.BackgroundImageSizeYField.Equals(value) != true))
				{
					this.BackgroundImageSizeYField = value;
					this.RaisePropertyChanged("BackgroundImageSizeY");
				}
			}
		}
		#endregion

		#region SynopticSizeX
		[System.Runtime.Serialization.OptionalField()]
		private Nullable<double> SynopticSizeXField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=9)]
		public Nullable<double> SynopticSizeX
		{
			get
			{
				return this.SynopticSizeXField;
			}
			set
			{
				if ((this.SynopticSizeXField.Equals(value) != true))
				{
					this.SynopticSizeXField = value;
					this.RaisePropertyChanged("SynopticSizeX");
				}
			}
		}
		#endregion

		#region SynopticSizeY
		[System.Runtime.Serialization.OptionalField()]
		private Nullable<double> SynopticSizeYField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=10)]
		public Nullable<double> SynopticSizeY
		{
			get
			{
				return this.SynopticSizeYField;
			}
			set
			{
				if ((this.SynopticSizeYField.Equals(value) != true))
				{
					this.SynopticSizeYField = value;
					this.RaisePropertyChanged("SynopticSizeY");
				}
			}
		}
		#endregion

		#region Name
		[System.Runtime.Serialization.OptionalField()]
		private string NameField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=11)]
		public string Name
		{
			get
			{
				return this.NameField;
			}
			set
			{
				if ((object.ReferenceEquals(this.NameField, value) != true))
				{
					this.NameField = value;
					this.RaisePropertyChanged("Name");
				}
			}
		}
		#endregion

		#region Description
		[System.Runtime.Serialization.OptionalField()]
		private string DescriptionField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=12)]
		public string Description
		{
			get
			{
				return this.DescriptionField;
			}
			set
			{
				if ((object.ReferenceEquals(this.DescriptionField, value) != true))
				{
					this.DescriptionField = value;
					this.RaisePropertyChanged("Description");
				}
			}
		}
		#endregion

		#region IsMasterSynoptic
		[System.Runtime.Serialization.OptionalField()]
		private bool IsMasterSynopticField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=13)]
		public bool IsMasterSynoptic
		{
			get
			{
				return this.IsMasterSynopticField;
			}
			set
			{
				if ((this.IsMasterSynopticField.Equals(value) != true))
				{
					this.IsMasterSynopticField = value;
					this.RaisePropertyChanged("IsMasterSynoptic");
				}
			}
		}
		#endregion

		#region Room
		[System.Runtime.Serialization.OptionalField()]
		private Room RoomField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=14)]
		public Room Room
		{
			get
			{
				return this.RoomField;
			}
			set
			{
				if ((object.ReferenceEquals(this.RoomField, value) != true))
				{
					this.RoomField = value;
					this.RaisePropertyChanged("Room");
				}
			}
		}
		#endregion

		#region MeetingRooms
		[System.Runtime.Serialization.OptionalField()]
		private ObservableCollection<MeetingRoom> MeetingRoomsField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=15)]
		public ObservableCollection<MeetingRoom> MeetingRooms
		{
			get
			{
				return this.MeetingRoomsField;
			}
			set
			{
				if ((object.ReferenceEquals(this.MeetingRoomsField, value) != true))
				{
					this.MeetingRoomsField = value;
					this.RaisePropertyChanged("MeetingRooms");
				}
			}
		}
		#endregion

		#region BackgroundImageData
		[System.Runtime.Serialization.OptionalField()]
		private BinaryData BackgroundImageDataField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=16)]
		public BinaryData BackgroundImageData
		{
			get
			{
				return this.BackgroundImageDataField;
			}
			set
			{
				if ((object.ReferenceEquals(this.BackgroundImageDataField, value) != true))
				{
					this.BackgroundImageDataField = value;
					this.RaisePropertyChanged("BackgroundImageData");
				}
			}
		}
		#endregion

		#region RoomNodes
		[System.Runtime.Serialization.OptionalField()]
		private ObservableCollection<RoomSynopticNode> RoomNodesField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=17)]
		public ObservableCollection<RoomSynopticNode> RoomNodes
		{
			get
			{
				return this.RoomNodesField;
			}
			set
			{
				if ((object.ReferenceEquals(this.RoomNodesField, value) != true))
				{
					this.RoomNodesField = value;
					this.RaisePropertyChanged("RoomNodes");
				}
			}
		}
		#endregion
	}
}
