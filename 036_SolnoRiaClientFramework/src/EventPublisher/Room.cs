using SolnoRia.DataAccess;
using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace SolnoRia.ClientFramework.EventPublisher
{
	[System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="Room", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[Serializable()]
	public class Room : EntityObject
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

		#region Name
		[System.Runtime.Serialization.OptionalField()]
		private string NameField;
		
		[System.Runtime.Serialization.DataMemberAttribute()]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=3)]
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

		#region Number
		[System.Runtime.Serialization.OptionalField()]
		private string NumberField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=4)]
		public string Number
		{
			get
			{
				return this.NumberField;
			}
			set
			{
				if ((object.ReferenceEquals(this.NumberField, value) != true))
				{
					this.NumberField = value;
					this.RaisePropertyChanged("Number");
				}
			}
		}
		#endregion

		#region LocationDescription
		[System.Runtime.Serialization.OptionalField()]
		private string LocationDescriptionField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=5)]
		public string LocationDescription
		{
			get
			{
				return this.LocationDescriptionField;
			}
			set
			{
				if ((object.ReferenceEquals(this.LocationDescriptionField, value) != true))
				{
					this.LocationDescriptionField = value;
					this.RaisePropertyChanged("LocationDescription");
				}
			}
		}
		#endregion

		#region State
		[System.Runtime.Serialization.OptionalField()]
		private string StateField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=6)]
		public string State
		{
			get
			{
				return this.StateField;
			}
			set
			{
				if ((object.ReferenceEquals(this.StateField, value) != true))
				{
					this.StateField = value;
					this.RaisePropertyChanged("State");
				}
			}
		}
		#endregion

		#region Settings
		[System.Runtime.Serialization.OptionalField()]
		private string SettingsField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=7)]
		public string Settings
		{
			get
			{
				return this.SettingsField;
			}
			set
			{
				if ((object.ReferenceEquals(this.SettingsField, value) != true))
				{
					this.SettingsField = value;
					this.RaisePropertyChanged("Settings");
				}
			}
		}
		#endregion

		#region Crudstamps
		[System.Runtime.Serialization.OptionalField()]
		private string CrudstampsField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=8)]
		public string Crudstamps
		{
			get
			{
				return this.CrudstampsField;
			}
			set
			{
				if ((object.ReferenceEquals(this.CrudstampsField, value) != true))
				{
					this.CrudstampsField = value;
					this.RaisePropertyChanged("Crudstamps");
				}
			}
		}
		#endregion

		#region Settings_CPU
		[System.Runtime.Serialization.OptionalField()]
		private string Settings_CPUField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=9)]
		public string Settings_CPU
		{
			get
			{
				return this.Settings_CPUField;
			}
			set
			{
				if ((object.ReferenceEquals(this.Settings_CPUField, value) != true))
				{
					this.Settings_CPUField = value;
					this.RaisePropertyChanged("Settings_CPU");
				}
			}
		}
		#endregion

		#region AccessPoints
		[System.Runtime.Serialization.OptionalField()]
		private string AccessPointsField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=10)]
		public string AccessPoints
		{
			get
			{
				return this.AccessPointsField;
			}
			set
			{
				if ((object.ReferenceEquals(this.AccessPointsField, value) != true))
				{
					this.AccessPointsField = value;
					this.RaisePropertyChanged("AccessPoints");
				}
			}
		}
		#endregion

		#region ServerGUID
		[System.Runtime.Serialization.OptionalField()]
		private Nullable<System.Guid> ServerGUIDField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=11)]
		public Nullable<System.Guid> ServerGUID
		{
			get
			{
				return this.ServerGUIDField;
			}
			set
			{
				if ((this.ServerGUIDField.Equals(value) != true))
				{
					this.ServerGUIDField = value;
					this.RaisePropertyChanged("ServerGUID");
				}
			}
		}
		#endregion

		#region UserName
		[System.Runtime.Serialization.OptionalField()]
		private string UserNameField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=12)]
		public string UserName
		{
			get
			{
				return this.UserNameField;
			}
			set
			{
				if ((object.ReferenceEquals(this.UserNameField, value) != true))
				{
					this.UserNameField = value;
					this.RaisePropertyChanged("UserName");
				}
			}
		}
		#endregion

		#region Password
		[System.Runtime.Serialization.OptionalField()]
		private string PasswordField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=13)]
		public string Password
		{
			get
			{
				return this.PasswordField;
			}
			set
			{
				if ((object.ReferenceEquals(this.PasswordField, value) != true))
				{
					this.PasswordField = value;
					this.RaisePropertyChanged("Password");
				}
			}
		}
		#endregion

		#region CustomerCode
		[System.Runtime.Serialization.OptionalField()]
		private string CustomerCodeField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=14)]
		public string CustomerCode
		{
			get
			{
				return this.CustomerCodeField;
			}
			set
			{
				if ((object.ReferenceEquals(this.CustomerCodeField, value) != true))
				{
					this.CustomerCodeField = value;
					this.RaisePropertyChanged("CustomerCode");
				}
			}
		}
		#endregion

		#region DefaultBadgeWriter
		[System.Runtime.Serialization.OptionalField()]
		private Nullable<int> DefaultBadgeWriterField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=15)]
		public Nullable<int> DefaultBadgeWriter
		{
			get
			{
				return this.DefaultBadgeWriterField;
			}
			set
			{
				if ((this.DefaultBadgeWriterField.Equals(value) != true))
				{
					this.DefaultBadgeWriterField = value;
					this.RaisePropertyChanged("DefaultBadgeWriter");
				}
			}
		}
		#endregion

		#region DelegateShowSpeakerList
		[System.Runtime.Serialization.OptionalField()]
		private bool DelegateShowSpeakerListField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=16)]
		public bool DelegateShowSpeakerList
		{
			get
			{
				return this.DelegateShowSpeakerListField;
			}
			set
			{
				if ((this.DelegateShowSpeakerListField.Equals(value) != true))
				{
					this.DelegateShowSpeakerListField = value;
					this.RaisePropertyChanged("DelegateShowSpeakerList");
				}
			}
		}
		#endregion

		#region DelegateShowRequestList
		[System.Runtime.Serialization.OptionalField()]
		private bool DelegateShowRequestListField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=17)]
		public bool DelegateShowRequestList
		{
			get
			{
				return this.DelegateShowRequestListField;
			}
			set
			{
				if ((this.DelegateShowRequestListField.Equals(value) != true))
				{
					this.DelegateShowRequestListField = value;
					this.RaisePropertyChanged("DelegateShowRequestList");
				}
			}
		}
		#endregion

		#region DelegateShowReplyList
		[System.Runtime.Serialization.OptionalField()]
		private bool DelegateShowReplyListField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=18)]
		public bool DelegateShowReplyList
		{
			get
			{
				return this.DelegateShowReplyListField;
			}
			set
			{
				if ((this.DelegateShowReplyListField.Equals(value) != true))
				{
					this.DelegateShowReplyListField = value;
					this.RaisePropertyChanged("DelegateShowReplyList");
				}
			}
		}
		#endregion

		#region ChairpersonShowSpeakerList
		[System.Runtime.Serialization.OptionalField()]
		private bool ChairpersonShowSpeakerListField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=19)]
		public bool ChairpersonShowSpeakerList
		{
			get
			{
				return this.ChairpersonShowSpeakerListField;
			}
			set
			{
				if ((this.ChairpersonShowSpeakerListField.Equals(value) != true))
				{
					this.ChairpersonShowSpeakerListField = value;
					this.RaisePropertyChanged("ChairpersonShowSpeakerList");
				}
			}
		}
		#endregion

		#region ChairpersonShowRequestList
		[System.Runtime.Serialization.OptionalField()]
		private bool ChairpersonShowRequestListField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=20)]
		public bool ChairpersonShowRequestList
		{
			get
			{
				return this.ChairpersonShowRequestListField;
			}
			set
			{
				if ((this.ChairpersonShowRequestListField.Equals(value) != true))
				{
					this.ChairpersonShowRequestListField = value;
					this.RaisePropertyChanged("ChairpersonShowRequestList");
				}
			}
		}
		#endregion

		#region ChairpersonShowReplyList
		[System.Runtime.Serialization.OptionalField()]
		private bool ChairpersonShowReplyListField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=21)]
		public bool ChairpersonShowReplyList
		{
			get
			{
				return this.ChairpersonShowReplyListField;
			}
			set
			{
				if ((this.ChairpersonShowReplyListField.Equals(value) != true))
				{
					this.ChairpersonShowReplyListField = value;
					this.RaisePropertyChanged("ChairpersonShowReplyList");
				}
			}
		}
		#endregion

		#region RoomSynoptics
		[System.Runtime.Serialization.OptionalField()]
		private ObservableCollection<RoomSynoptic> RoomSynopticsField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=22)]
		public ObservableCollection<RoomSynoptic> RoomSynoptics
		{
			get
			{
				return this.RoomSynopticsField;
			}
			set
			{
				if ((object.ReferenceEquals(this.RoomSynopticsField, value) != true))
				{
					this.RoomSynopticsField = value;
					this.RaisePropertyChanged("RoomSynoptics");
				}
			}
		}
		#endregion

		#region Units
		[System.Runtime.Serialization.OptionalField()]
		private ObservableCollection<Unit> UnitsField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=23)]
		public ObservableCollection<Unit> Units
		{
			get
			{
				return this.UnitsField;
			}
			set
			{
				if ((object.ReferenceEquals(this.UnitsField, value) != true))
				{
					this.UnitsField = value;
					this.RaisePropertyChanged("Units");
				}
			}
		}
		#endregion

		#region MeetingRooms
		[System.Runtime.Serialization.OptionalField()]
		private ObservableCollection<MeetingRoom> MeetingRoomsField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=24)]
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

		#region AdvancedSpeechTimerTemplates
		[System.Runtime.Serialization.OptionalField()]
		private ObservableCollection<AdvancedSpeechTimerTemplate> AdvancedSpeechTimerTemplatesField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=25)]
		public ObservableCollection<AdvancedSpeechTimerTemplate> AdvancedSpeechTimerTemplates
		{
			get
			{
				return this.AdvancedSpeechTimerTemplatesField;
			}
			set
			{
				if ((object.ReferenceEquals(this.AdvancedSpeechTimerTemplatesField, value) != true))
				{
					this.AdvancedSpeechTimerTemplatesField = value;
					this.RaisePropertyChanged("AdvancedSpeechTimerTemplates");
				}
			}
		}
		#endregion

		#region CustomButtons
		[System.Runtime.Serialization.OptionalField()]
		private ObservableCollection<CustomButton> CustomButtonsField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=26)]
		public ObservableCollection<CustomButton> CustomButtons
		{
			get
			{
				return this.CustomButtonsField;
			}
			set
			{
				if ((object.ReferenceEquals(this.CustomButtonsField, value) != true))
				{
					this.CustomButtonsField = value;
					this.RaisePropertyChanged("CustomButtons");
				}
			}
		}
		#endregion

		#region CustomLabels
		[System.Runtime.Serialization.OptionalField()]
		private ObservableCollection<CustomLabel> CustomLabelsField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=27)]
		public ObservableCollection<CustomLabel> CustomLabels
		{
			get
			{
				return this.CustomLabelsField;
			}
			set
			{
				if ((object.ReferenceEquals(this.CustomLabelsField, value) != true))
				{
					this.CustomLabelsField = value;
					this.RaisePropertyChanged("CustomLabels");
				}
			}
		}
		#endregion

		#region DefaultNameplate
		[System.Runtime.Serialization.OptionalField()]
		private BinaryData DefaultNameplateField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=28)]
		public BinaryData DefaultNameplate
		{
			get
			{
				return this.DefaultNameplateField;
			}
			set
			{
				if ((object.ReferenceEquals(this.DefaultNameplateField, value) != true))
				{
					this.DefaultNameplateField = value;
					this.RaisePropertyChanged("DefaultNameplate");
				}
			}
		}
		#endregion
	}
}
