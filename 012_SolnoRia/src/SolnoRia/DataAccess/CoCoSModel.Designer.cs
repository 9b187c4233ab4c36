#pragma warning disable 1591

namespace SolnoRia.DataAccess
{

#region Entities

#region VotingWeight



[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
[global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="VotingWeight")]
[global::System.Serializable()]
public class VotingWeight : global::System.Data.Objects.DataClasses.EntityObject, ICoCoSEntityState, global::System.ComponentModel.INotifyPropertyChanged
{
    public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    protected void RaisePropertyChanged(string propertyName)
    {
        global::System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
        if ((handler != null))
        {
            handler(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
    #region Factory Method
    /// <summary>
    /// Create a new VotingWeight object.
    /// </summary>
    /// <param name="id">Initial value of the Id property.</param>
    public static VotingWeight CreateVotingWeight(global::System.Int32 id)
    {
        VotingWeight votingWeight = new VotingWeight();
        votingWeight.Id = id;
        return votingWeight;
    }


    #endregion


    #region Primitive Properties


    [global::System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
    public ObjectState CoCoSEditState
    {
        get;
        set;
    }

    public  VotingWeight()
    {
        CoCoSEditState = ObjectState.Unchanged;
    }
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
    [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
    public global::System.Int32 Id
    {
        get
        {
            return _Id;
        }
        set
        {
            if (_Id != value)
            {
                this.ReportPropertyChanging("Id");
                _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Id");
                this.RaisePropertyChanged("Id");
            }
        }
    }
    private global::System.Int32 _Id;

    [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
    [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    public global::System.Int32 Count
    {
        get
        {
            return _Count;
        }
        set
        {
            this.ReportPropertyChanging("Count");
            _Count = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
            this.ReportPropertyChanged("Count");
            this.RaisePropertyChanged("Count");
        }
    }
    private global::System.Int32 _Count;

    [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
    [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    public global::System.Double Weight
    {
        get
        {
            return _Weight;
        }
        set
        {
            this.ReportPropertyChanging("Weight");
            _Weight = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
            this.ReportPropertyChanged("Weight");
            this.RaisePropertyChanged("Weight");
        }
    }
    private global::System.Double _Weight;

    #endregion

    #region Navigation Properties
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
    [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingAgendaItemResultVotingWeight", "VotingAgendaItemResult")]
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    [global::System.Xml.Serialization.SoapIgnore()]
    public VotingAgendaItemResult VotingAgendaItemResult_Total
    {
        get
        {
            return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaItemResult>("CoCoS.DataAccess.VotingAgendaItemResultVotingWeight", "VotingAgendaItemResult").Value;
        }
        set
        {
            ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaItemResult>("CoCoS.DataAccess.VotingAgendaItemResultVotingWeight", "VotingAgendaItemResult").Value = value;
        }
    }
    [global::System.ComponentModel.Browsable(false)]
    public global::System.Data.Objects.DataClasses.EntityReference<VotingAgendaItemResult> VotingAgendaItemResult_TotalReference
    {
        get
        {
            return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaItemResult>("CoCoS.DataAccess.VotingAgendaItemResultVotingWeight", "VotingAgendaItemResult");
        }
        set
        {
            if ((value != null))
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VotingAgendaItemResult>("CoCoS.DataAccess.VotingAgendaItemResultVotingWeight", "VotingAgendaItemResult", value);
            }
        }
    }

    [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
    [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingAgendaItemResultVotingWeight1", "VotingAgendaItemResult")]
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    [global::System.Xml.Serialization.SoapIgnore()]
    public VotingAgendaItemResult VotingAgendaItemResult_Voted
    {
        get
        {
            return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaItemResult>("CoCoS.DataAccess.VotingAgendaItemResultVotingWeight1", "VotingAgendaItemResult").Value;
        }
        set
        {
            ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaItemResult>("CoCoS.DataAccess.VotingAgendaItemResultVotingWeight1", "VotingAgendaItemResult").Value = value;
        }
    }
    [global::System.ComponentModel.Browsable(false)]
    public global::System.Data.Objects.DataClasses.EntityReference<VotingAgendaItemResult> VotingAgendaItemResult_VotedReference
    {
        get
        {
            return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaItemResult>("CoCoS.DataAccess.VotingAgendaItemResultVotingWeight1", "VotingAgendaItemResult");
        }
        set
        {
            if ((value != null))
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VotingAgendaItemResult>("CoCoS.DataAccess.VotingAgendaItemResultVotingWeight1", "VotingAgendaItemResult", value);
            }
        }
    }

    [global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
    [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingAgendaItemResultVotingWeight2", "VotingAgendaItemResult")]
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    [global::System.Xml.Serialization.SoapIgnore()]
    public VotingAgendaItemResult VotingAgendaItemResult_NotVoted
    {
        get
        {
            return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaItemResult>("CoCoS.DataAccess.VotingAgendaItemResultVotingWeight2", "VotingAgendaItemResult").Value;
        }
        set
        {
            ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaItemResult>("CoCoS.DataAccess.VotingAgendaItemResultVotingWeight2", "VotingAgendaItemResult").Value = value;
        }
    }
    [global::System.ComponentModel.Browsable(false)]
    public global::System.Data.Objects.DataClasses.EntityReference<VotingAgendaItemResult> VotingAgendaItemResult_NotVotedReference
    {
        get
        {
            return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaItemResult>("CoCoS.DataAccess.VotingAgendaItemResultVotingWeight2", "VotingAgendaItemResult");
        }
        set
        {
            if ((value != null))
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VotingAgendaItemResult>("CoCoS.DataAccess.VotingAgendaItemResultVotingWeight2", "VotingAgendaItemResult", value);
            }
        }
    }

    [global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
    [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingWeightVotingOptionVoteDetail", "VotingOptionVoteDetail")]
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    [global::System.Xml.Serialization.SoapIgnore()]
    public VotingOptionVoteDetail VotingOptionVoteDetail
    {
        get
        {
            return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingOptionVoteDetail>("CoCoS.DataAccess.VotingWeightVotingOptionVoteDetail", "VotingOptionVoteDetail").Value;
        }
        set
        {
            ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingOptionVoteDetail>("CoCoS.DataAccess.VotingWeightVotingOptionVoteDetail", "VotingOptionVoteDetail").Value = value;
        }
    }
    [global::System.ComponentModel.Browsable(false)]
    public global::System.Data.Objects.DataClasses.EntityReference<VotingOptionVoteDetail> VotingOptionVoteDetailReference
    {
        get
        {
            return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingOptionVoteDetail>("CoCoS.DataAccess.VotingWeightVotingOptionVoteDetail", "VotingOptionVoteDetail");
        }
        set
        {
            if ((value != null))
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VotingOptionVoteDetail>("CoCoS.DataAccess.VotingWeightVotingOptionVoteDetail", "VotingOptionVoteDetail", value);
            }
        }
    }

    #endregion

    /// <summary>
    /// Creates a new instance of this object with all the same properties
    /// without entity key
    /// </summary>
    /// <returns>Returns this with all same properties except Id</returns>
    public VotingWeight ToNewObject()
    {
        VotingWeight result = new VotingWeight();
        result.Id = 0;
        result.Count = this.Count;
        result.Weight = this.Weight;
        return result;
    }
}

#endregion

#region DataContracts

[global::System.Runtime.Serialization.DataContractAttribute]
public class StringBinaryData
{
    [global::System.Runtime.Serialization.DataMemberAttribute]
    public string Data { get; set; }

    [global::System.Runtime.Serialization.DataMemberAttribute]
    public int Id { get; set; }

    public StringBinaryData(BinaryData bd)
    {
        if (bd.Data != null)
            Data = global::System.Convert.ToBase64String(bd.Data);

        Id = bd.Id;
    }
}

#endregion

#endregion
}

#pragma warning restore 1591
