using SolnoRia.DataAccess;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;
using SolnoRia.ClientFramework.Services.RoomConfiguration;

namespace SolnoRia.ClientFramework.Service
{
    [DataContract(Name = "RoomSynopticNode", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true), Serializable()]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThrough]
    public class RoomSynopticNode : EntityObject
    {
        private bool _IsSelected;
        private double _synopticSizeX;
        private bool isHidden;
        private Seat _SeatNode;
        private double _mirrorX;
        private NodeEditType _EditMode;
        private int _SensitivityOffset;

        [OptionalField]
        private ObjectState CoCoSEditStateField;
        [OptionalField]
        private Guid IdField;
        [OptionalField]
        private double XField;
        [OptionalField]
        private double YField;
        [OptionalField]
        private double? ZField;
        [OptionalField]
        private string LabelLocationField;
        [OptionalField]
        private double? LabelFontSizeField;
        [OptionalField]
        private string LabelBackgroundField;
        [OptionalField]
        private double SizeXField;
        [OptionalField]
        private double SizeYField;
        [OptionalField]
        private int RoomSynopticIdField;
        [OptionalField]
        private Guid RoomNodeIdField;
        [OptionalField]
        private int NodeIdFontSizeField;
        [OptionalField]
        private string LabelField;
        [OptionalField]
        private RoomSynoptic RoomSynopticField;
        [OptionalField]
        private RoomNode RoomNodeField;

        /// <summary>
        /// Gets or sets the selected.
        /// </summary>
        /// <value>The selected.</value>
        public bool IsSelected
        {
            get => _IsSelected;
            set
            {
                if (_IsSelected.Equals(value))
                {
                    return;
                }

                _IsSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }

        public double SynopticSizeX
        {
            get => _synopticSizeX;
            set
            {
                if (_synopticSizeX.Equals(value))
                {
                    return;
                }

                _synopticSizeX = value;
                RaisePropertyChanged("SynopticSizeX");
            }
        }

        public bool IsHidden
        {
            get => isHidden;
            set
            {
                if (isHidden.Equals(value))
                {
                    return;
                }

                isHidden = value;
                RaisePropertyChanged("IsHidden");
            }
        }

        /// <summary>
        /// Wird verwendet wenn der Knoten ein Sitz ist
        /// </summary>
        public Seat SeatNode
        {
            get => _SeatNode;
            set
            {
                if (_SeatNode != null && _SeatNode.Equals(value))
                {
                    return;
                }

                _SeatNode = value;
                RaisePropertyChanged("SeatNode");
            }
        }

        /// <summary>
        /// Gets or sets the mirrorX.
        /// </summary>
        /// <value>The mirrorX.</value>
        public double MirrorX
        {
            get => _mirrorX;
            set
            {
                if (_mirrorX.Equals(value))
                {
                    return;
                }

                _mirrorX = value;
                RaisePropertyChanged("MirrorX");
            }
        }

        /// <summary>
        /// Gets or sets the edit mode.
        /// </summary>
        /// <value>The edit mode.</value>
        public NodeEditType EditMode
        {
            get => _EditMode;
            set
            {
                if (_EditMode.Equals(value))
                {
                    return;
                }

                _EditMode = value;
                RaisePropertyChanged("EditMode");
            }
        }

        public int SensitivityOffset
        {
            get => _SensitivityOffset;
            set
            {
                if (_SensitivityOffset == value)
                {
                    return;
                }

                _SensitivityOffset = value;
                RaisePropertyChanged("SensitivityOffset");
            }
        }

        [OnDeserialized]
        public void OnDeserialized(StreamingContext context)
        {
            SeatNode = RoomNode as Seat;
        }

        public RoomSynopticNode CloneToSend()
        {
            var clonedSynopticNode = (RoomSynopticNode)MemberwiseClone();
            if (clonedSynopticNode.RoomNode != null)
            {
                clonedSynopticNode.RoomNode = clonedSynopticNode.RoomNode.CloneToSend();
            }
            return clonedSynopticNode;
        }

        public void Select()
        {
            IsSelected = true;
        }

        public void Unselect()
        {
            IsSelected = false;
        }

        [DataMember]
        public ObjectState CoCoSEditState
        {
            get => CoCoSEditStateField;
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
            get => IdField;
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
        public double X
        {
            get => XField;
            set
            {
                if (!XField.Equals(value))
                {
                    XField = value;
                    RaisePropertyChanged("X");
                }
            }
        }

        [DataMember]
        public double Y
        {
            get => YField;
            set
            {
                if (!YField.Equals(value))
                {
                    YField = value;
                    RaisePropertyChanged("Y");
                }
            }
        }

        [DataMember]
        public double? Z
        {
            get => ZField;
            set
            {
                if (!ZField.Equals(value))
                {
                    ZField = value;
                    RaisePropertyChanged("Z");
                }
            }
        }

        [DataMember(Order = 5)]
        public string LabelLocation
        {
            get => LabelLocationField;
            set
            {
                if (!ReferenceEquals(LabelLocationField, value))
                {
                    LabelLocationField = value;
                    RaisePropertyChanged("LabelLocation");
                }
            }
        }

        [DataMember(Order = 6)]
        public double? LabelFontSize
        {
            get => LabelFontSizeField;
            set
            {
                if (!LabelFontSizeField.Equals(value))
                {
                    LabelFontSizeField = value;
                    RaisePropertyChanged("LabelFontSize");
                }
            }
        }

        [DataMember(Order = 7)]
        public string LabelBackground
        {
            get => LabelBackgroundField;
            set
            {
                if (!ReferenceEquals(LabelBackgroundField, value))
                {
                    LabelBackgroundField = value;
                    RaisePropertyChanged("LabelBackground");
                }
            }
        }

        [DataMember(Order = 8)]
        public double SizeX
        {
            get => SizeXField;
            set
            {
                if (!SizeXField.Equals(value))
                {
                    SizeXField = value;
                    RaisePropertyChanged("SizeX");
                }
            }
        }

        [DataMember(Order = 9)]
        public double SizeY
        {
            get => SizeYField;
            set
            {
                if (!SizeYField.Equals(value))
                {
                    SizeYField = value;
                    RaisePropertyChanged("SizeY");
                }
            }
        }

        [DataMember(Order = 10)]
        public int RoomSynopticId
        {
            get => RoomSynopticIdField;
            set
            {
                if (!RoomSynopticIdField.Equals(value))
                {
                    RoomSynopticIdField = value;
                    RaisePropertyChanged("RoomSynopticId");
                }
            }
        }

        [DataMember(Order = 11)]
        public Guid RoomNodeId
        {
            get => RoomNodeIdField;
            set
            {
                if (!RoomNodeIdField.Equals(value))
                {
                    RoomNodeIdField = value;
                    RaisePropertyChanged("RoomNodeId");
                }
            }
        }

        [DataMember(Order = 12)]
        public int NodeIdFontSize
        {
            get => NodeIdFontSizeField;
            set
            {
                if (!NodeIdFontSizeField.Equals(value))
                {
                    NodeIdFontSizeField = value;
                    RaisePropertyChanged("NodeIdFontSize");
                }
            }
        }

        [DataMember(Order = 13)]
        public string Label
        {
            get => LabelField;
            set
            {
                if (!ReferenceEquals(LabelField, value))
                {
                    LabelField = value;
                    RaisePropertyChanged("Label");
                }
            }
        }

        [DataMember(Order = 14)]
        public RoomSynoptic RoomSynoptic
        {
            get => RoomSynopticField;
            set
            {
                if (!ReferenceEquals(RoomSynopticField, value))
                {
                    RoomSynopticField = value;
                    RaisePropertyChanged("RoomSynoptic");
                }
            }
        }

        [DataMember(Order = 15)]
        public RoomNode RoomNode
        {
            get => RoomNodeField;
            set
            {
                if (!ReferenceEquals(RoomNodeField, value))
                {
                    RoomNodeField = value;
                    RaisePropertyChanged("RoomNode");
                }
            }
        }
    }
}
