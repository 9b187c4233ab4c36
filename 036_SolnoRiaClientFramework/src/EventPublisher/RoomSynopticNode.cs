using SolnoRia.DataAccess;
using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace SolnoRia.ClientFramework.EventPublisher
{
	[System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="RoomSynopticNode", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[Serializable()]
	public class RoomSynopticNode : EntityObject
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
		private System.Guid IdField;
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.Guid Id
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

		#region X
		[System.Runtime.Serialization.OptionalField()]
		private double XField;
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public double X
		{
			get
			{
				return this.XField;
			}
			set
			{
				if ((this.XField.Equals(value) != true))
				{
					this.XField = value;
					this.RaisePropertyChanged("X");
				}
			}
		}
		#endregion

		#region Y
		[System.Runtime.Serialization.OptionalField()]
		private double YField;
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public double Y
		{
			get
			{
				return this.YField;
			}
			set
			{
				if ((this.YField.Equals(value) != true))
				{
					this.YField = value;
					this.RaisePropertyChanged("Y");
				}
			}
		}
		#endregion

		#region Z
		[System.Runtime.Serialization.OptionalField()]
		private Nullable<double> ZField;
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public Nullable<double> Z
		{
			get
			{
				return this.ZField;
			}
			set
			{
				if ((this.ZField.Equals(value) != true))
				{
					this.ZField = value;
					this.RaisePropertyChanged("Z");
				}
			}
		}
		#endregion

		#region LabelLocation
		[System.Runtime.Serialization.OptionalField()]
		private string LabelLocationField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=5)]
		public string LabelLocation
		{
			get
			{
				return this.LabelLocationField;
			}
			set
			{
				if ((object.ReferenceEquals(this.LabelLocationField, value) != true))
				{
					this.LabelLocationField = value;
					this.RaisePropertyChanged("LabelLocation");
				}
			}
		}
		#endregion

		#region LabelFontSize
		[System.Runtime.Serialization.OptionalField()]
		private Nullable<double> LabelFontSizeField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=6)]
		public Nullable<double> LabelFontSize
		{
			get
			{
				return this.LabelFontSizeField;
			}
			set
			{
				if ((this.LabelFontSizeField.Equals(value) != true))
				{
					this.LabelFontSizeField = value;
					this.RaisePropertyChanged("LabelFontSize");
				}
			}
		}
		#endregion

		#region LabelBackground
		[System.Runtime.Serialization.OptionalField()]
		private string LabelBackgroundField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=7)]
		public string LabelBackground
		{
			get
			{
				return this.LabelBackgroundField;
			}
			set
			{
				if ((object.ReferenceEquals(this.LabelBackgroundField, value) != true))
				{
					this.LabelBackgroundField = value;
					this.RaisePropertyChanged("LabelBackground");
				}
			}
		}
		#endregion

		#region SizeX
		[System.Runtime.Serialization.OptionalField()]
		private double SizeXField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=8)]
		public double SizeX
		{
			get
			{
				return this.SizeXField;
			}
			set
			{
				if ((this.SizeXField.Equals(value) != true))
				{
					this.SizeXField = value;
					this.RaisePropertyChanged("SizeX");
				}
			}
		}
		#endregion

		#region SizeY
		[System.Runtime.Serialization.OptionalField()]
		private double SizeYField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=9)]
		public double SizeY
		{
			get
			{
				return this.SizeYField;
			}
			set
			{
				if ((this.SizeYField.Equals(value) != true))
				{
					this.SizeYField = value;
					this.RaisePropertyChanged("SizeY");
				}
			}
		}
		#endregion

		#region RoomSynopticId
		[System.Runtime.Serialization.OptionalField()]
		private int RoomSynopticIdField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=10)]
		public int RoomSynopticId
		{
			get
			{
				return this.RoomSynopticIdField;
			}
			set
			{
				if ((this.RoomSynopticIdField.Equals(value) != true))
				{
					this.RoomSynopticIdField = value;
					this.RaisePropertyChanged("RoomSynopticId");
				}
			}
		}
		#endregion

		#region RoomNodeId
		[System.Runtime.Serialization.OptionalField()]
		private System.Guid RoomNodeIdField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=11)]
		public System.Guid RoomNodeId
		{
			get
			{
				return this.RoomNodeIdField;
			}
			set
			{
				if ((this.RoomNodeIdField.Equals(value) != true))
				{
					this.RoomNodeIdField = value;
					this.RaisePropertyChanged("RoomNodeId");
				}
			}
		}
		#endregion

		#region NodeIdFontSize
		[System.Runtime.Serialization.OptionalField()]
		private int NodeIdFontSizeField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=12)]
		public int NodeIdFontSize
		{
			get
			{
				return this.NodeIdFontSizeField;
			}
			set
			{
				if ((this.NodeIdFontSizeField.Equals(value) != true))
				{
					this.NodeIdFontSizeField = value;
					this.RaisePropertyChanged("NodeIdFontSize");
				}
			}
		}
		#endregion

		#region Label
		[System.Runtime.Serialization.OptionalField()]
		private string LabelField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=13)]
		public string Label
		{
			get
			{
				return this.LabelField;
			}
			set
			{
				if ((object.ReferenceEquals(this.LabelField, value) != true))
				{
					this.LabelField = value;
					this.RaisePropertyChanged("Label");
				}
			}
		}
		#endregion

		#region RoomSynoptic
		[System.Runtime.Serialization.OptionalField()]
		private RoomSynoptic RoomSynopticField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=14)]
		public RoomSynoptic RoomSynoptic
		{
			get
			{
				return this.RoomSynopticField;
			}
			set
			{
				if ((object.ReferenceEquals(this.RoomSynopticField, value) != true))
				{
					this.RoomSynopticField = value;
					this.RaisePropertyChanged("RoomSynoptic");
				}
			}
		}
		#endregion

		#region RoomNode
		[System.Runtime.Serialization.OptionalField()]
		private RoomNode RoomNodeField;
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=15)]
		public RoomNode RoomNode
		{
			get
			{
				return this.RoomNodeField;
			}
			set
			{
				if ((object.ReferenceEquals(this.RoomNodeField, value) != true))
				{
					this.RoomNodeField = value;
					this.RaisePropertyChanged("RoomNode");
				}
			}
		}
		#endregion
	}
}
