using SolnoRia.DataAccess;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;

// ReSharper disable once CheckNamespace
namespace SolnoRia.ClientFramework.Service
{
    /// <summary>
    /// Agenda class, corresponds to DAC SolnoRia.DataAccess Agenda
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "Agenda", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
    public class Agenda : EntityObject
    {
        // SolnoRia Entity properties ---------------------------------------------
        #region Agenda SolnoRia Entity Properties
        #region Field Agenda
        [OptionalField]
        private ObjectState CoCoSEditStateField;
        [OptionalField]
        private int IdField;
        [OptionalField]
        private string TitleField;
        [OptionalField]
        private string DescriptionField;
        [OptionalField]
        private DateTime DateCreatedField;
        [OptionalField]
        private DateTime DateLastModifiedField;
        [OptionalField]
        private string StateField;
        [OptionalField]
        private string ReferenceField;
        [OptionalField]
        private Meeting MeetingField;
        [OptionalField]
        private ObservableCollection<AgendaItem> AgendaItemsField;
        #endregion
        /// <summary>
        /// CoCoSEditState - Property for Agenda
        /// </summary>
        [DataMember]
        public ObjectState CoCoSEditState
        {
            get { return CoCoSEditStateField; }
            set { 
                if (!CoCoSEditStateField.Equals(value)) 
                {
                    CoCoSEditStateField = value;
                    RaisePropertyChanged("CoCoSEditState");
                }
            }
        }
        /// <summary>
        /// Id - Property for Agenda
        /// </summary>
        [DataMember]
        public int Id
        {
            get { return IdField; }
            set { 
                if (!IdField.Equals(value)) 
                {
                    IdField = value;
                    RaisePropertyChanged("Id");
                }
            }
        }
        /// <summary>
        /// Title - Property for Agenda
        /// </summary>
        [DataMember]
        public string Title
        {
            get { return TitleField; }
            set { 
                if (!ReferenceEquals(TitleField, value)) 
                {
                    TitleField = value; 
                    RaisePropertyChanged("Title");
                }
            }
        }
        /// <summary>
        /// Description - Property for Agenda
        /// </summary>
        [DataMember(Order = 3)]
        public string Description
        {
            get { return DescriptionField; }
            set { 
                if (!ReferenceEquals(DescriptionField, value)) 
                {
                    DescriptionField = value; 
                    RaisePropertyChanged("Description");
                }
            }
        }
        /// <summary>
        /// DateCreated - Property for Agenda
        /// </summary>
        [DataMember(Order = 4)]
        public DateTime DateCreated
        {
            get { return DateCreatedField; }
            set { 
                if (!DateCreatedField.Equals(value)) 
                {
                    DateCreatedField = value; 
                    RaisePropertyChanged("DateCreated");
                }
            }
        }
        /// <summary>
        /// DateLastModified - Property for Agenda
        /// </summary>
        [DataMember(Order = 5)]
        public DateTime DateLastModified
        {
            get { return DateLastModifiedField; }
            set { 
                if (!DateLastModifiedField.Equals(value)) 
                {
                    DateLastModifiedField = value; 
                    RaisePropertyChanged("DateLastModified");
                }
            }
        }
        /// <summary>
        /// State - Property for Agenda
        /// </summary>
        [DataMember(Order = 6)]
        public string State
        {
            get { return StateField; }
            set { 
                if (!ReferenceEquals(StateField, value)) 
                {
                    StateField = value; 
                    RaisePropertyChanged("State");
                }
            }
        }
        /// <summary>
        /// Reference - Property for Agenda
        /// </summary>
        [DataMember(Order = 7)]
        public string Reference
        {
            get { return ReferenceField; }
            set { 
                if (!ReferenceEquals(ReferenceField, value)) 
                {
                    ReferenceField = value; 
                    RaisePropertyChanged("Reference");
                }
            }
        }
        /// <summary>
        /// Meeting - Property for Agenda
        /// </summary>
        [DataMember(Order = 8)]
        public Meeting Meeting
        {
            get { return MeetingField; }
            set { 
                if (!ReferenceEquals(MeetingField, value)) 
                {
                    MeetingField = value; 
                    RaisePropertyChanged("Meeting");
                }
            }
        }
        /// <summary>
        /// AgendaItems - Property for Agenda
        /// </summary>
        [DataMember(Order = 9)]
        public ObservableCollection<AgendaItem> AgendaItems
        {
            get { return AgendaItemsField; }
            set { 
                if (!ReferenceEquals(AgendaItemsField, value)) 
                {
                    AgendaItemsField = value; 
                    RaisePropertyChanged("AgendaItems");
                }
            }
        }
        #endregion
        // Business Logic --------------------------------------------------------

        #region Business Logic

        private AgendaItem _activeAgendaItem;

        // Active Agenda Item, needs to be Persisted in this entity as it has no business entity
        public AgendaItem ActiveAgendaItem
        {
            get
            {
                return _activeAgendaItem;
            }
            set
            {
                if (_activeAgendaItem != null && _activeAgendaItem.Equals(value))
                {
                    return;
                }

                _activeAgendaItem = value;
                RaisePropertyChanged("ActiveAgendaItem");
            }
        }

        /// <summary>
        /// Indicates, if the currently selected agenda item inherits the advanced speech timer
        /// configuration from a parent item
        /// </summary>
        public bool CanUseParentAdvancedSpeechTimer
        {
            get
            {
                return ActiveAgendaItem != null && ActiveAgendaItem.Id != CurrentAdvancedTimerItemId;
            }
        }

        private AgendaItem _currentAdvancedTimerItem;

        /// <summary>
        /// Id of the agenda item, that is responsible hosting the settings in effect for the
        /// Advanced Speech Timer for the currently selected agenda item {ActiveAgendaItem}
        /// </summary>
        public int CurrentAdvancedTimerItemId => _currentAdvancedTimerItem?.Id ?? 0;

        public AgendaItem CurrentAdvancedTimerItem => _currentAdvancedTimerItem;

        public void ApplyCurrentAdvancedTimerItem(int agendaItemId)
        {
            var all = GetAllAgendaItems();
            _currentAdvancedTimerItem = all.SingleOrDefault(o => o.Id == agendaItemId);

            if (_currentAdvancedTimerItem == null || !_currentAdvancedTimerItem.HasAdvancedTimer)
            {
                _currentAdvancedTimerItem = FindParentAdvancedSpeechTimerConfiguration(all, all.SingleOrDefault(o => o.Id == agendaItemId));
                _currentAdvancedTimerItem?.SetParentOfActiveItem(true);
            }

            SetParent(all, ActiveAgendaItem);

            RaisePropertyChanged(nameof(CanUseParentAdvancedSpeechTimer));
        }

        private void SetParent(ICollection<AgendaItem> all, AgendaItem item)
        {
            if (all == null || item == null || (item.ParentId.GetValueOrDefault() == 0 || !item.UseParentAdvancedSpeechTimer.GetValueOrDefault()))
            {
                return;
            }

            var parent = all.SingleOrDefault(o => o.Id == item.ParentId);
            parent?.SetParentOfActiveItem(true);

            SetParent(all, parent);
        }

        public void LoadCurrentAdvancedTimerItem()
        {
            var all = GetAllAgendaItems();

            _currentAdvancedTimerItem = ActiveAgendaItem.HasAdvancedTimer ?
                ActiveAgendaItem :
                FindParentAdvancedSpeechTimerConfiguration(all, ActiveAgendaItem);

            SetParent(all, ActiveAgendaItem);
        }

        private AgendaItem FindParentAdvancedSpeechTimerConfiguration(ICollection<AgendaItem> all, AgendaItem item)
        {
            if (item == null)
            {
                return null;
            }

            var parent = all.SingleOrDefault(a => a.Id == item.ParentId);
            //Could be that the item list does not contain all descendants, lets simply ignore this.
            if (parent == null)
            {
                return item;
            }

            return parent.UseParentAdvancedSpeechTimer.GetValueOrDefault() ? FindParentAdvancedSpeechTimerConfiguration(all, parent) : parent;
        }

        private VotingAgendaItem _activeVotingAgendaItem;

        // Active Voting Agenda Item, needs to be Persisted in this entity as it is no business entity
        public VotingAgendaItem ActiveVotingAgendaItem
        {
            get
            {
                // Ensure, that a voting agenda item is always returned
                if (this.Meeting != null && (this.Meeting.StateParsed == MeetingStatus.Ended || this.Meeting.StateParsed == MeetingStatus.Paused))
                {
                    var candidate = GetAllAgendaItems().FirstOrDefault(y => y.IsSelected) as VotingAgendaItem;

                    if (candidate != null)
                    {
                        ActiveVotingAgendaItem = candidate;

                        return candidate;
                    }
                }

                return _activeVotingAgendaItem;
            }
            set
            {
                if (_activeVotingAgendaItem != null && _activeVotingAgendaItem.Equals(value))
                {
                    return;
                }

                _activeVotingAgendaItem = value;
                RaisePropertyChanged("ActiveVotingAgendaItem");
            }
        }

        private bool _isExpanded;

        // Flag indicating, if the current agenda item in the tree view is expanded or not, needs to be Persisted in this entity as it is no business entity
        public bool IsExpanded
        {
            get
            {
                return _isExpanded;
            }
            set
            {
                if (_isExpanded == value)
                {
                    return;
                }

                _isExpanded = value;
                RaisePropertyChanged("IsExpanded");
            }
        }

        private bool _isSelected;

        // Flag indicating, if the agenda item in the tree view is marked as selected (found by search etc.), needs to be Persisted in this entity as it is no business entity
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                if (_isSelected == value)
                {
                    return;
                }

                _isSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }

        private bool _isDetailExpanded;

        // Flag indicating, if the detailed view part with additional motions, proposers etc, is expanded, needs to be Persisted in this entity as it is no business entity
        public bool IsDetailExpanded
        {
            get
            {
                return _isDetailExpanded;
            }
            set
            {
                if (_isDetailExpanded == value)
                {
                    return;
                }

                _isDetailExpanded = value;
                RaisePropertyChanged("IsDetailExpanded");
            }
        }

        [OnDeserialized]
        public void OnDeserialized(StreamingContext context)
        {
            // Keep the business properties synchronized
            ActiveAgendaItem = GetActiveAgendaItem(AgendaItems);

            ActiveVotingAgendaItem = ActiveAgendaItem as VotingAgendaItem;
        }

        /// <summary>
        /// Recursively search the agenda items collection for active agenda items (agenda, resolution, speech).
        /// </summary>
        /// <param name="items">The items.</param>
        /// <returns></returns>
        public AgendaItem GetActiveAgendaItem(ObservableCollection<AgendaItem> items)
        {
            try
            {
                if (items == null)
                {
                    return null;
                }

                foreach (AgendaItem item in items)
                {
                    if (item.IsActive)
                    {
                        return item;
                    }
                }

                foreach (AgendaItem item in items)
                {
                    var active = GetActiveAgendaItem(item.Children);
                    if (active != null)
                    {
                        return active;
                    }
                }

                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Get all agenda items including children of children using recurisvely a function. This returns a correct, ordered list in which
        /// the children of agenda items are directly below the parent items. All children of children are below their own parents
        /// directly, not necessarily below the first topic.
        /// </summary>
        /// <returns></returns>
        public List<AgendaItem> GetAllAgendaItems()
        {
            var result = new List<AgendaItem>();

            // Go through top level items
            foreach (AgendaItem item in AgendaItems)
            {
                result.Add(item);
                // All all descendants recursively
                GetDescendants(item, result);
            }

            return result;
        }

        // Recursevely get all descendants and put them into the result list
        private void GetDescendants(AgendaItem item, List<AgendaItem> descendants)
        {
            if (item.Children != null && item.Children.Count > 0)
            {
                foreach (AgendaItem childItem in item.Children.OrderBy(y => y.Sequence).ToList())
                {
                    descendants.Add(childItem);
                    GetDescendants(childItem, descendants);
                }
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Raises the active agenda item changed event.
        /// </summary>
        public void RaiseActiveAgendaItemChanged()
        {
            RaisePropertyChanged("ActiveAgendaItem");
        }

        #endregion
    }
}
