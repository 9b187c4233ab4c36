using SolnoRia.DataAccess;
using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Windows.Media.Imaging;

namespace SolnoRia.ClientFramework.Service
{
  [Serializable]
  [DebuggerStepThrough]
  [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
  [DataContract(Name = "Room", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
  public class Room : EntityObject
  {
    private bool _HasBeenSaved;

    private BitmapSource _RoomIcon;

    [OptionalField]
    private ObjectState CoCoSEditStateField;
    [OptionalField]
    private int IdField;
    [OptionalField]
    private string NameField;
    [OptionalField]
    private string DescriptionField;
    [OptionalField]
    private string NumberField;
    [OptionalField]
    private string LocationDescriptionField;
    [OptionalField]
    private string StateField;
    [OptionalField]
    private string SettingsField;
    [OptionalField]
    private string CrudstampsField;
    [OptionalField]
    private string Settings_CPUField;
    [OptionalField]
    private string AccessPointsField;
    [OptionalField]
    private Guid? ServerGUIDField;
    [OptionalField]
    private string UserNameField;
    [OptionalField]
    private string PasswordField;
    [OptionalField]
    private string CustomerCodeField;
    [OptionalField]
    private int? DefaultBadgeWriterField;
    [OptionalField]
    private bool DelegateShowSpeakerListField;
    [OptionalField]
    private bool DelegateShowRequestListField;
    [OptionalField]
    private bool DelegateShowReplyListField;
    [OptionalField]
    private bool ChairpersonShowSpeakerListField;
    [OptionalField]
    private bool ChairpersonShowRequestListField;
    [OptionalField]
    private bool ChairpersonShowReplyListField;
    [OptionalField]
    private ObservableCollection<RoomSynoptic> RoomSynopticsField;
    [OptionalField]
    private ObservableCollection<Unit> UnitsField;
    [OptionalField]
    private ObservableCollection<MeetingRoom> MeetingRoomsField;
    [OptionalField]
    private ObservableCollection<AdvancedSpeechTimerTemplate> AdvancedSpeechTimerTemplatesField;
    [OptionalField]
    private ObservableCollection<CustomButton> CustomButtonsField;
    [OptionalField]
    private ObservableCollection<CustomLabel> CustomLabelsField;
    [OptionalField]
    private BinaryData DefaultNameplateField;

    public bool HasBeenSaved
    {
      get { return _HasBeenSaved; }
      set
      {
        if (_HasBeenSaved == value) return;
        _HasBeenSaved = value;
        RaisePropertyChanged("HasBeenSaved");
      }
    }


    [OnDeserialized]
    public void OnDeserialized(StreamingContext context)
    {
      HasBeenSaved = true;
    }

    private void UpdateImageData(BitmapSource source, out string path, out BinaryData binaryData)
    {
      binaryData = null;

      path = CoCoSImageHelper.BuildImagePath(CoCoSImageHelper.ImageDataType.None);

      if (source != null)
      {
        path = CoCoSImageHelper.BuildImagePath(CoCoSImageHelper.ImageDataType.Blob);

        CoCoSImageHelper.BuildImageData(out var data, out var type, source);

        if (binaryData == null)
        {
          binaryData = new BinaryData();
        }

        binaryData.Data = data;
        binaryData.Type = type;
      }
    }

    public BitmapSource RoomIcon
    {
      get { return _RoomIcon; }
      set
      {
        if ((_RoomIcon != null) && _RoomIcon.Equals(value)) return;
        _RoomIcon = value;
        UpdateImageData(_RoomIcon, out var _, out var _);
        RaisePropertyChanged("RoomIcon");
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
    public int Id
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
    public string Number
    {
      get { return NumberField; }
      set
      {
        if (!ReferenceEquals(NumberField, value))
        {
          NumberField = value;
          RaisePropertyChanged("Number");
        }
      }
    }

    [DataMember(Order = 5)]
    public string LocationDescription
    {
      get { return LocationDescriptionField; }
      set
      {
        if (!ReferenceEquals(LocationDescriptionField, value))
        {
          LocationDescriptionField = value;
          RaisePropertyChanged("LocationDescription");
        }
      }
    }

    [DataMember(Order = 6)]
    public string State
    {
      get { return StateField; }
      set
      {
        if (!ReferenceEquals(StateField, value))
        {
          StateField = value;
          RaisePropertyChanged("State");
        }
      }
    }

    [DataMember(Order = 7)]
    public string Settings
    {
      get { return SettingsField; }
      set
      {
        if (!ReferenceEquals(SettingsField, value))
        {
          SettingsField = value;
          RaisePropertyChanged("Settings");
        }
      }
    }

    [DataMember(Order = 8)]
    public string Crudstamps
    {
      get { return CrudstampsField; }
      set
      {
        if (!ReferenceEquals(CrudstampsField, value))
        {
          CrudstampsField = value;
          RaisePropertyChanged("Crudstamps");
        }
      }
    }

    [DataMember(Order = 9)]
    public string Settings_CPU
    {
      get { return Settings_CPUField; }
      set
      {
        if (!ReferenceEquals(Settings_CPUField, value))
        {
          Settings_CPUField = value;
          RaisePropertyChanged("Settings_CPU");
        }
      }
    }

    [DataMember(Order = 10)]
    public string AccessPoints
    {
      get { return AccessPointsField; }
      set
      {
        if (!ReferenceEquals(AccessPointsField, value))
        {
          AccessPointsField = value;
          RaisePropertyChanged("AccessPoints");
        }
      }
    }

    [DataMember(Order = 11)]
    public Guid? ServerGUID
    {
      get { return ServerGUIDField; }
      set
      {
        if (!ServerGUIDField.Equals(value))
        {
          ServerGUIDField = value;
          RaisePropertyChanged("ServerGUID");
        }
      }
    }

    [DataMember(Order = 12)]
    public string UserName
    {
      get { return UserNameField; }
      set
      {
        if (!ReferenceEquals(UserNameField, value))
        {
          UserNameField = value;
          RaisePropertyChanged("UserName");
        }
      }
    }

    [DataMember(Order = 13)]
    public string Password
    {
      get { return PasswordField; }
      set
      {
        if (!ReferenceEquals(PasswordField, value))
        {
          PasswordField = value;
          RaisePropertyChanged("Password");
        }
      }
    }

    [DataMember(Order = 14)]
    public string CustomerCode
    {
      get { return CustomerCodeField; }
      set
      {
        if (!ReferenceEquals(CustomerCodeField, value))
        {
          CustomerCodeField = value;
          RaisePropertyChanged("CustomerCode");
        }
      }
    }

    [DataMember(Order = 15)]
    public int? DefaultBadgeWriter
    {
      get { return DefaultBadgeWriterField; }
      set
      {
        if (!DefaultBadgeWriterField.Equals(value))
        {
          DefaultBadgeWriterField = value;
          RaisePropertyChanged("DefaultBadgeWriter");
        }
      }
    }

    [DataMember(Order = 16)]
    public bool DelegateShowSpeakerList
    {
      get { return DelegateShowSpeakerListField; }
      set
      {
        if (!DelegateShowSpeakerListField.Equals(value))
        {
          DelegateShowSpeakerListField = value;
          RaisePropertyChanged("DelegateShowSpeakerList");
        }
      }
    }

    [DataMember(Order = 17)]
    public bool DelegateShowRequestList
    {
      get { return DelegateShowRequestListField; }
      set
      {
        if (!DelegateShowRequestListField.Equals(value))
        {
          DelegateShowRequestListField = value;
          RaisePropertyChanged("DelegateShowRequestList");
        }
      }
    }

    [DataMember(Order = 18)]
    public bool DelegateShowReplyList
    {
      get { return DelegateShowReplyListField; }
      set
      {
        if (!DelegateShowReplyListField.Equals(value))
        {
          DelegateShowReplyListField = value;
          RaisePropertyChanged("DelegateShowReplyList");
        }
      }
    }

    [DataMember(Order = 19)]
    public bool ChairpersonShowSpeakerList
    {
      get { return ChairpersonShowSpeakerListField; }
      set
      {
        if (!ChairpersonShowSpeakerListField.Equals(value))
        {
          ChairpersonShowSpeakerListField = value;
          RaisePropertyChanged("ChairpersonShowSpeakerList");
        }
      }
    }

    [DataMember(Order = 20)]
    public bool ChairpersonShowRequestList
    {
      get { return ChairpersonShowRequestListField; }
      set
      {
        if (!ChairpersonShowRequestListField.Equals(value))
        {
          ChairpersonShowRequestListField = value;
          RaisePropertyChanged("ChairpersonShowRequestList");
        }
      }
    }

    [DataMember(Order = 21)]
    public bool ChairpersonShowReplyList
    {
      get { return ChairpersonShowReplyListField; }
      set
      {
        if (!ChairpersonShowReplyListField.Equals(value))
        {
          ChairpersonShowReplyListField = value;
          RaisePropertyChanged("ChairpersonShowReplyList");
        }
      }
    }

    [DataMember(Order = 22)]
    public ObservableCollection<RoomSynoptic> RoomSynoptics
    {
      get { return RoomSynopticsField; }
      set
      {
        if (!ReferenceEquals(RoomSynopticsField, value))
        {
          RoomSynopticsField = value;
          RaisePropertyChanged("RoomSynoptics");
        }
      }
    }

    [DataMember(Order = 23)]
    public ObservableCollection<Unit> Units
    {
      get { return UnitsField; }
      set
      {
        if (!ReferenceEquals(UnitsField, value))
        {
          UnitsField = value;
          RaisePropertyChanged("Units");
        }
      }
    }

    [DataMember(Order = 24)]
    public ObservableCollection<MeetingRoom> MeetingRooms
    {
      get { return MeetingRoomsField; }
      set
      {
        if (!ReferenceEquals(MeetingRoomsField, value))
        {
          MeetingRoomsField = value;
          RaisePropertyChanged("MeetingRooms");
        }
      }
    }

    [DataMember(Order = 25)]
    public ObservableCollection<AdvancedSpeechTimerTemplate> AdvancedSpeechTimerTemplates
    {
      get { return AdvancedSpeechTimerTemplatesField; }
      set
      {
        if (!ReferenceEquals(AdvancedSpeechTimerTemplatesField, value))
        {
          AdvancedSpeechTimerTemplatesField = value;
          RaisePropertyChanged("AdvancedSpeechTimerTemplates");
        }
      }
    }

    [DataMember(Order = 26)]
    public ObservableCollection<CustomButton> CustomButtons
    {
      get { return CustomButtonsField; }
      set
      {
        if (!ReferenceEquals(CustomButtonsField, value))
        {
          CustomButtonsField = value;
          RaisePropertyChanged("CustomButtons");
        }
      }
    }

    [DataMember(Order = 27)]
    public ObservableCollection<CustomLabel> CustomLabels
    {
      get { return CustomLabelsField; }
      set
      {
        if (!ReferenceEquals(CustomLabelsField, value))
        {
          CustomLabelsField = value;
          RaisePropertyChanged("CustomLabels");
        }
      }
    }

    [DataMember(Order = 28)]
    public BinaryData DefaultNameplate
    {
      get { return DefaultNameplateField; }
      set
      {
        if (!ReferenceEquals(DefaultNameplateField, value))
        {
          DefaultNameplateField = value;
          RaisePropertyChanged("DefaultNameplate");
        }
      }
    }
  }
}
