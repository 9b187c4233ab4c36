/*
 * Agenda-tree handling for the meeting view model. It walks the nested AgendaItems of
 * OpenedMeeting.Agenda to replace, select, expand, collapse and renumber items. PropertyChanged
 * handlers set HasChanged and clear OpenedMeeting.HasBeenSaved. Voting option counts are kept
 * within MaxVotingButtonNumber. Navigation and activation requests go to ICoCoSService. When a
 * voting session may be running, a background task first needs SwitchVotingState to return true,
 * then polls every 200 ms until VotingStatus is VotingIdle before calling the service. Nested
 * settings handlers are attached with -= before +=, so a repeated notification never stacks
 * subscriptions.
 */
using Caliburn.Micro;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Model.Voting;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.Services.EventPublisher;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace SolnoRia.ClientFramework.ViewModel
{
    using SolnoRia.ClientFramework.Service;
  public partial class MeetingDataVm : ViewModelBase, IHandle<SeatPriorityTemporaryChanged>, IHandle, IHandle<SeatMicrophoneStateChanged>, IHandle<SeatPriorityChanged>
  {
    /// <summary>
    /// OnAgendaItemChangeBegin runs synchronously on the caller's thread. The server call is
    /// fire-and-forget on a task, so this method returns before removal completes, and a failure is
    /// only traced, never reported back.
    /// </summary>
    public void RemoveAllAgendaItemInOpp()
    {
      this.OnAgendaItemChangeBegin();
      Task.Factory.StartNew(() =>
      {
        try
        {
          ViewModelBase.logger.Trace("=== RemoveAllAgendaItems ===");
          Service<ICoCoSService>.Use(service => service.RemoveAllAgendaItems(this.OpenedMeeting.Id));
        }
        catch (Exception ex)
        {
          ViewModelBase.logger.Trace(ex, "=== RemoveAllAgendaItems Error ===");
        }
      });
    }

    /// <summary>
    /// Replaces every item whose Id matches newItem, at any depth. The old item's children are
    /// moved onto newItem with their Parent repointed, so the subtree survives the swap. A matched
    /// item's children are not searched further. If the old item had no Children, newItem keeps
    /// whatever Children it already had.
    /// </summary>
    private void SetAgendaItem(AgendaItem newItem, ObservableCollection<AgendaItem> items)
    {
      if (items == null)
        return;
      for (int i = 0; i < items.Count; ++i)
      {
        if (items[i].Id == newItem.Id)
        {
          if (items[i].Children != null)
          {
            newItem.Children = new ObservableCollection<AgendaItem>();
            foreach (AgendaItem child in items[i].Children)
            {
              child.Parent = newItem;
              newItem.Children.Add(child);
            }
          }
          items[i] = newItem;
        }
        else
          this.SetAgendaItem(newItem, items[i].Children);
      }
    }

    /// <summary>
    /// After the in-place replacement, the top-level list is copied and then reassigned as a new
    /// collection instance. The copy is taken first because the original is read before the
    /// property is reset.
    /// </summary>
    public void SetAgendaItem(AgendaItem newItem)
    {
      this.SetAgendaItem(newItem, this.OpenedMeeting.Agenda.AgendaItems);
      ObservableCollection<AgendaItem> agendaItems = new ObservableCollection<AgendaItem>(this.OpenedMeeting.Agenda.AgendaItems);
      this.OpenedMeeting.Agenda.AgendaItems = new ObservableCollection<AgendaItem>();
      foreach (AgendaItem agenda in agendaItems)
        this.OpenedMeeting.Agenda.AgendaItems.Add(agenda);
    }

    public async Task<int> AddAgendaItem(AgendaItem item, int relatedItemId, bool isChild, int OpenedMeetingId)
    {
      // Forwards relatedItemId and isChild unchanged and returns the int produced by
      // SaveAddedAgendaItemAsync.
      return await Service<ICoCoSService>.UseAsync<int>(async service => await service.SaveAddedAgendaItemAsync(item, relatedItemId, isChild, OpenedMeetingId));
    }

    public void AutoAdaptVotingOptionFromTemplate(VotingAgendaItem votingItem)
    {
      // Candidate counts are 1 to 16, capped by MaxVotingButtonNumber. For example, a cap of 4
      // gives [1,2,3,4], and a cap of 0 or less gives an empty list, which is handled by the
      // warning branch.
      List<int> allowedCounts = new List<int>()
      {
        1,
        2,
        3,
        4,
        5,
        6,
        7,
        8,
        9,
        10,
        11,
        12,
        13,
        14,
        15,
        16
      }.Where<int>(s => s <= this.ViewModel.Voting.MaxVotingButtonNumber).ToList<int>();
      if (allowedCounts.Count == 0)
      {
        ViewModelBase.logger.Warn("MaxVotingButtonNumber is too low: " + this.ViewModel.Voting.MaxVotingButtonNumber);
      }
      else
      {
        // A null NrOfVotingOption reads as 0, which is never in the list, so the item is always
        // adapted.
        int voteOptNo = votingItem.NrOfVotingOption.GetValueOrDefault();
        if (allowedCounts.Contains(voteOptNo))
          return;
        // The alert is shown only when the template's count is not allowed. An allowed count
        // returns above with no change.
        LocalTextHelper.Alert("VotingOptNotAppliedInTemplate");
        // Picks the nearest allowed bound. With the list [1..4], a template count of 7 becomes 4,
        // and a null (0) becomes 1. When only one count is allowed, that count is used directly.
        int optionCount = allowedCounts[0];
        if (allowedCounts.Count > 1)
        {
          int min = allowedCounts.Min();
          int max = allowedCounts.Max();
          if (voteOptNo < min)
            optionCount = min;
          else if (voteOptNo > max)
            optionCount = max;
          else
            optionCount = allowedCounts.Where<int>(s => s < voteOptNo).Max();
        }
        // Keeps the first optionCount existing options, then pads with new ones. For example, 2
        // existing options and optionCount 4 add 2 options, each linked back to votingItem and
        // hooked to VotingOptionPropertyChanged like those built in
        // GetVotingOptionsFromNrOfOption.
        votingItem.VotingOptions = new ObservableCollection<VotingOption>(votingItem.VotingOptions.Take<VotingOption>(optionCount));
        int count = optionCount - votingItem.VotingOptions.Count;
        for (int index = 0; index < count; ++index)
        {
          VotingOption votingOption = new VotingOption()
          {
            VotingAgendaItems = new ObservableCollection<VotingAgendaItem>()
          };
          votingOption.VotingAgendaItems.Add(votingItem);
          votingOption.PropertyChanged += new PropertyChangedEventHandler(this.VotingOptionPropertyChanged);
          votingItem.VotingOptions.Add(votingOption);
        }
        // Indexes are zero-based here, whereas GetVotingOptionsFromNrOfOption numbers from 1.
        // OptionChoice is recomputed for every option against the final count.
        for (int index = 0; index < votingItem.VotingOptions.Count; ++index)
        {
          votingItem.VotingOptions[index].Index = index;
          votingItem.VotingOptions[index].OptionChoice = new int?(this.ViewModel.Voting.GetOptionChoice(index, optionCount));
          // Blank names are filled from VotingColors by list position. Names that already exist
          // are kept.
          if (string.IsNullOrWhiteSpace(votingItem.VotingOptions[index].Name))
            votingItem.VotingOptions[index].Name = VotingTemplate.VotingColors[index].ToString();
        }
        // Assigned last. If VotingAgendaItem_PropertyChanged is subscribed to this item, this
        // assignment enters its NrOfVotingOption branch, which rebuilds VotingOptions.
        votingItem.NrOfVotingOption = new int?(optionCount);
      }
    }

    /// <summary>
    /// Maps BadgeOption according to the meeting's authentication mode, then defaults any
    /// still-null value to 4.
    /// </summary>
    public void AutoAdaptBadgeOptionFromTemplate(VotingAgendaItem votingItem)
    {
      int? meetingAuthenticationMod = this.OpenedMeeting.MeetingAuthenticationMod;
      if (meetingAuthenticationMod.HasValue)
      {
        // Mode 0 maps 3 to 4. Mode 1 maps 1 and 3 to 4. Mode 2, any other mode and a null mode
        // leave the value as it is.
        switch (meetingAuthenticationMod.GetValueOrDefault())
        {
          case 0:
            int? badgeOption1 = votingItem.BadgeOption;
            if (!badgeOption1.HasValue)
              break;
            switch (badgeOption1.GetValueOrDefault())
            {
              case 3:
                votingItem.BadgeOption = new int?(4);
                break;
            }
            break;
          case 1:
            int? badgeOption2 = votingItem.BadgeOption;
            if (!badgeOption2.HasValue)
              break;
            switch (badgeOption2.GetValueOrDefault())
            {
              case 1:
                votingItem.BadgeOption = new int?(4);
                break;
              case 3:
                votingItem.BadgeOption = new int?(4);
                break;
            }
            break;
          case 2:
            break;
        }
      }
      // Applies in every mode, so a null BadgeOption always leaves this method as 4.
      int? badgeOption = votingItem.BadgeOption;
      if (!badgeOption.HasValue)
        votingItem.BadgeOption = new int?(4);
    }

    /// <summary>
    /// Recursively clears IsSelected on the whole subtree. A null or empty level ends that branch.
    /// </summary>
    public void ClearAgendaSelection(ObservableCollection<AgendaItem> items)
    {
      if (items == null || items.Count <= 0)
        return;
      foreach (AgendaItem agendaItem in items)
      {
        agendaItem.IsSelected = false;
        this.ClearAgendaSelection(agendaItem.Children);
      }
    }

    /// <summary>
    /// At each level, it stops at the first match and descends only into items visited before the
    /// match. The matching item's children and its later siblings are not searched. Earlier
    /// selections are left set; ClearAgendaSelection is what clears them.
    /// </summary>
    public void SelectAgendaItem(ObservableCollection<AgendaItem> items, int id)
    {
      if (items == null || items.Count <= 0)
        return;
      foreach (AgendaItem agendaItem in items)
      {
        if (agendaItem.Id == id)
        {
          agendaItem.IsSelected = true;
          break;
        }
        this.SelectAgendaItem(agendaItem.Children, id);
      }
    }

    public void VotingAgendaItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      VotingAgendaItem votingAgendaItem = sender as VotingAgendaItem;
      if (votingAgendaItem == null || votingAgendaItem.IsIgnorChanges)
        return;
      // Marks the item changed only for fields outside IgnorChangedField, and only while the item
      // is active or its VoteState is "New" or "Ended". Any such change other than Title or
      // Description also detaches it from its template by clearing VotingTemplateTitle. Unlike
      // AgendaItemPropertyChanged, this does not touch HasBeenSaved.
      if (!AgendaItem.IgnorChangedField.Contains(e.PropertyName) && (votingAgendaItem.IsActive || votingAgendaItem.VoteState == "New" || votingAgendaItem.VoteState == "Ended"))
      {
        votingAgendaItem.HasChanged = true;
        if (!e.PropertyName.Equals("Title") && !e.PropertyName.Equals("Description"))
          votingAgendaItem.VotingTemplateTitle = "";
      }
      // Further work happens only for NrOfVotingOption, VotingAgendaTimeSetting and
      // AgendaItemSpeechTimeSettings. Every other property returns here.
      string propertyName = e.PropertyName;
      if (!(propertyName == "NrOfVotingOption"))
      {
        if (!(propertyName == "VotingAgendaTimeSetting"))
        {
          if (!(propertyName == "AgendaItemSpeechTimeSettings"))
            return;
        }
        else
        {
          if (votingAgendaItem.VotingAgendaTimeSetting == null)
            return;
          // The -= before += means a replaced or re-raised settings object carries the handler
          // once. Removing a handler that is not attached does nothing. Both settings objects
          // share the same handler.
          votingAgendaItem.VotingAgendaTimeSetting.PropertyChanged -= new PropertyChangedEventHandler(this.AgendaItemSpeechTimeSettings_PropertyChanged);
          votingAgendaItem.VotingAgendaTimeSetting.PropertyChanged += new PropertyChangedEventHandler(this.AgendaItemSpeechTimeSettings_PropertyChanged);
          return;
        }
      }
      else
      {
        // AllocateAbstainOption is reset to 1. IsVotingChoiceNumber is tested on the value before
        // clamping and is only ever set true here. For example, 20 sets it true and then, with a
        // cap of 10, is clamped to 10. A count of 0 is raised to 1.
        votingAgendaItem.AllocateAbstainOption = new int?(1);
        int? nrOfVotingOption = votingAgendaItem.NrOfVotingOption;
        if (nrOfVotingOption.GetValueOrDefault() > 5 & nrOfVotingOption.HasValue)
          votingAgendaItem.IsVotingChoiceNumber = new bool?(true);
        nrOfVotingOption = votingAgendaItem.NrOfVotingOption;
        if (nrOfVotingOption.GetValueOrDefault() < 1 & nrOfVotingOption.HasValue)
          votingAgendaItem.NrOfVotingOption = new int?(1);
        nrOfVotingOption = votingAgendaItem.NrOfVotingOption;
        int maxVotingButtonNumber = this.ViewModel.Voting.MaxVotingButtonNumber;
        if (nrOfVotingOption.GetValueOrDefault() > maxVotingButtonNumber & nrOfVotingOption.HasValue)
          votingAgendaItem.NrOfVotingOption = new int?(this.ViewModel.Voting.MaxVotingButtonNumber);
        // Rebuilds the options from scratch, discarding existing names and descriptions. A null
        // count reads as 0 and yields an empty collection.
        votingAgendaItem.VotingOptions = this.GetVotingOptionsFromNrOfOption(votingAgendaItem.NrOfVotingOption.GetValueOrDefault(), votingAgendaItem);
        votingAgendaItem.UpdateOptionChooseDesc();
        votingAgendaItem.UpdateDefaultMajorityAchievedDetail();
        return;
      }
      if (votingAgendaItem.AgendaItemSpeechTimeSettings == null)
        return;
      votingAgendaItem.AgendaItemSpeechTimeSettings.PropertyChanged -= new PropertyChangedEventHandler(this.AgendaItemSpeechTimeSettings_PropertyChanged);
      votingAgendaItem.AgendaItemSpeechTimeSettings.PropertyChanged += new PropertyChangedEventHandler(this.AgendaItemSpeechTimeSettings_PropertyChanged);
    }

    /// <summary>
    /// Applies to plain agenda items: any tracked field change marks the item dirty and, when a
    /// meeting is open, marks the meeting unsaved.
    /// </summary>
    public void AgendaItemPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      AgendaItem agendaItem = sender as AgendaItem;
      if (agendaItem == null || agendaItem.IsIgnorChanges || AgendaItem.IgnorChangedField.Contains(e.PropertyName))
        return;
      agendaItem.HasChanged = true;
      if (this.OpenedMeeting == null)
        return;
      this.OpenedMeeting.HasBeenSaved = false;
    }

    public ObservableCollection<VotingOption> GetVotingOptionsFromNrOfOption(
      int noOfOptions,
      VotingAgendaItem item)
    {
      List<string> availableOptionDescs = VotingOptionFactory.GetAvailableOptionDescs(noOfOptions).Select(o => o.OptionDesc).ToList();
      ObservableCollection<VotingOption> votingOptions = new ObservableCollection<VotingOption>();
      // A count of zero or less returns an empty collection.
      if (noOfOptions > 0)
      {
        for (int index = 0; index < noOfOptions; ++index)
        {
          // Index is one-based, and Name is taken from VotingColors at the OptionChoice value
          // rather than at the list position.
          VotingOption votingOption = new VotingOption()
          {
            Description = string.Empty,
            OptionChoice = new int?(this.ViewModel.Voting.GetOptionChoice(index, noOfOptions)),
            IsAbstain = new bool?(false),
            Index = index + 1,
            VotingAgendaItems = new ObservableCollection<VotingAgendaItem>()
          };
          votingOption.Name = VotingTemplate.VotingColors[votingOption.OptionChoice.Value].ToString();
          votingOption.VotingAgendaItems.Add(item);
          votingOption.PropertyChanged += new PropertyChangedEventHandler(this.VotingOptionPropertyChanged);
          votingOptions.Add(votingOption);
        }
      }
      return votingOptions;
    }

    /// <summary>
    /// Keeps OptionChoice values unique within the owning voting item and propagates edits to its
    /// dirty flags. Only the first VotingAgendaItem in the option's list is treated as the owner.
    /// </summary>
    public void VotingOptionPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      try
      {
        VotingOption option = sender as VotingOption;
        if (option == null)
          return;
        if (option.VotingAgendaItems != null)
        {
          VotingAgendaItem votingAgendaItem = option.VotingAgendaItems.FirstOrDefault<VotingAgendaItem>();
          if (votingAgendaItem == null)
            return;
          // When one option takes a choice, every other option holding the same value is set to
          // null. ToList materialises the matches before they are mutated. Clearing them re-enters
          // this handler with no value, so the clearing never cascades.
          if (e.PropertyName == "OptionChoice" && option.OptionChoice.HasValue)
          {
            int optionChoice = option.OptionChoice.Value;
            foreach (VotingOption votingOption in Enumerable.ToList<VotingOption>(Enumerable.Where<VotingOption>(votingAgendaItem.VotingOptions, x =>
            {
              if (x.OptionChoice.HasValue && x.OptionChoice.Value == optionChoice)
                return x != option;
              return false;
            })))
              votingOption.OptionChoice = new int?();
          }
          // Edits to these option fields mark the owner dirty and clear its template title, unless
          // the owner is ignoring changes.
          List<string> editFields = new List<string>()
          {
            "Description",
            "OptionChoice",
            "IsAbstain",
            "Index",
            "Name",
            "VotingChoiceDesc",
            "LedColor"
          };
          if (!votingAgendaItem.IsIgnorChanges && editFields.Contains(e.PropertyName))
          {
            votingAgendaItem.VotingTemplateTitle = "";
            votingAgendaItem.HasChanged = true;
            if (this.OpenedMeeting != null)
              this.OpenedMeeting.HasBeenSaved = false;
          }
          // Runs even when the owner is ignoring changes, so the abstain handling on the item
          // always sees the toggle.
          if (e.PropertyName == "IsAbstain")
            votingAgendaItem.VotingOptionChanged();
        }
      }
      catch (Exception ex)
      {
        // Exceptions are logged and swallowed, so a failing handler never propagates into the
        // property setter that raised the event.
        ViewModelBase.logger.Error(ex, ex.Message);
      }
    }

    /// <summary>
    /// Numbers the given list from 1 in its current order, without sorting it, then recurses into
    /// children ordered by their existing Sequence. SequenceString prefixes the parent's string, so
    /// the third child of item "2" becomes "2.3". The parent is numbered before its children so
    /// they read the updated prefix.
    /// </summary>
    public void ResetAgendaSequences(List<AgendaItem> items)
    {
      if (items == null || items.Count <= 0)
        return;
      for (int index = 1; index <= items.Count; ++index)
      {
        items[index - 1].Sequence = index;
        if (items[index - 1].Parent != null)
          items[index - 1].SequenceString = items[index - 1].Parent.SequenceString + "." + index.ToString();
        else
          items[index - 1].SequenceString = index.ToString() ?? "";
        if (items[index - 1].Children != null)
          this.ResetAgendaSequences(Enumerable.ToList<AgendaItem>(Enumerable.OrderBy<AgendaItem, Decimal>(items[index - 1].Children, x => x.Sequence)));
      }
    }

    public void ExpandAgendaItems()
    {
      ViewModelBase.logger.Debug("expand all agenda items.");
      // OpenedMeeting itself must be non-null. Only Agenda and its item list are checked.
      if (this.OpenedMeeting.Agenda == null || this.OpenedMeeting.Agenda.AgendaItems == null)
        return;
      this.ExpandAgendaItems(this.OpenedMeeting.Agenda.AgendaItems);
    }

    private void ExpandAgendaItems(ObservableCollection<AgendaItem> items)
    {
      if (items == null)
        return;
      foreach (AgendaItem agendaItem in items)
      {
        // Every item at every depth is expanded, including leaves.
        agendaItem.IsExpanded = true;
        this.ExpandAgendaItems(agendaItem.Children);
      }
    }

    public void CollapseAgendaItems()
    {
      ViewModelBase.logger.Debug("collapse agenda items.");
      if (this.OpenedMeeting.Agenda == null || this.OpenedMeeting.Agenda.AgendaItems == null)
        return;
      this.CollapseAgendaItems(this.OpenedMeeting.Agenda.AgendaItems);
    }

    private void CollapseAgendaItems(ObservableCollection<AgendaItem> items)
    {
      if (items == null)
        return;
      foreach (AgendaItem agendaItem in items)
      {
        // Only items with children are collapsed. Leaves keep their IsExpanded value.
        if (agendaItem.Children != null && agendaItem.Children.Count > 0)
          agendaItem.IsExpanded = false;
        this.CollapseAgendaItems(agendaItem.Children);
      }
    }

    public void GoToPreviousAgendaItem()
    {
      try
      {
        ViewModelBase.logger.Debug("request go to previous agenda item.");
        if (this.OpenedMeeting == null)
        {
          ViewModelBase.logger.Warn("OpenedMeeting is null.");
        }
        else if (this.OpenedMeeting.Agenda == null)
        {
          ViewModelBase.logger.Warn("OpenedMeeting.Agenda is null.");
        }
        else if (this.OpenedMeeting.Agenda.ActiveVotingAgendaItem == null)
        {
          // With no active voting item, the request is sent synchronously on the caller's thread,
          // without any voting-state switch.
          Service<ICoCoSService>.Use(service => service.GoToPreviousAgendaItem(this.OpenedMeeting.Agenda.Id));
        }
        else
        {
          // Localised text is read on the caller's thread before the task starts, and only the
          // resulting string is captured.
          string localText = LocalTextHelper.GetLocText("VotingSessionStarted");
          Task.Factory.StartNew(() =>
          {
            // A false result from SwitchVotingState abandons the navigation without calling the
            // service.
            if (!this.ViewModel.Voting.SwitchVotingState(localText))
              return;
            try
            {
              ViewModelBase.logger.Trace(string.Format("=== GoToPreviousAgendaItem AgendaItem Id = {0} ===", this.OpenedMeeting.Agenda.Id));
              // Waits with no upper bound, blocking a pool thread until the voting state reaches
              // idle.
              while (this.ViewModel.Voting.VotingStatus != VotingStatus.VotingIdle)
              {
                Thread.Sleep(200);
              }
              Service<ICoCoSService>.Use(service => service.GoToPreviousAgendaItem(this.OpenedMeeting.Agenda.Id));
            }
            catch (Exception ex)
            {
              ViewModelBase.logger.Trace(ex, string.Format("=== GoToPreviousAgendaItem Error, AgendaItem Id = {0} ===", this.OpenedMeeting.Agenda.Id));
            }
          });
        }
      }
      catch (Exception ex)
      {
        ViewModelBase.logger.Error(ex, "Unable to go to previous agenda item");
      }
    }

    public void GoToNextAgendaItem()
    {
      try
      {
        ViewModelBase.logger.Debug("request go to next agenda item.");
        if (this.OpenedMeeting == null)
        {
          ViewModelBase.logger.Warn("OpenedMeeting is null");
        }
        else if (this.OpenedMeeting.Agenda == null)
        {
          ViewModelBase.logger.Warn("OpenedMeeting.Agenda is null");
        }
        else if (this.OpenedMeeting.Agenda.ActiveVotingAgendaItem == null)
        {
          // Same branching as GoToPreviousAgendaItem: a direct call when no vote is active,
          // otherwise the switch-and-wait task.
          Service<ICoCoSService>.Use(service => service.GoToNextAgendaItem(this.OpenedMeeting.Agenda.Id));
        }
        else
        {
          string localText = LocalTextHelper.GetLocText("VotingSessionStarted");
          Task.Factory.StartNew(() =>
          {
            if (!this.ViewModel.Voting.SwitchVotingState(localText))
              return;
            try
            {
              ViewModelBase.logger.Trace(string.Format("=== GoToNextAgendaItem AgendaItem Id = {0}", this.OpenedMeeting.Agenda.Id));
              while (this.ViewModel.Voting.VotingStatus != VotingStatus.VotingIdle)
              {
                Thread.Sleep(200);
              }
              Service<ICoCoSService>.Use(service => service.GoToNextAgendaItem(this.OpenedMeeting.Agenda.Id));
            }
            catch (Exception ex)
            {
              ViewModelBase.logger.Error(ex, string.Format("=== GoToNextAgendaItem Error, AgendaItem Id = {0}", this.OpenedMeeting.Agenda.Id));
            }
          });
        }
      }
      catch (Exception ex)
      {
        ViewModelBase.logger.Error(ex, "Unable to go to next agenda item");
      }
    }

    /// <summary>
    /// A non-AgendaItem argument throws InvalidCastException at the IsActive check, which the outer
    /// catch logs.
    /// </summary>
    public void ActivateSelectedItem(object item)
    {
      try
      {
        ViewModelBase.logger.Debug("activate agenda item.");
        if (item == null)
          ViewModelBase.logger.Warn("agenda item is null.");
        else if (this.OpenedMeeting == null)
          ViewModelBase.logger.Warn("OpenedMeeting is null.");
        else if (this.OpenedMeeting.StateParsed != MeetingStatus.Running)
          ViewModelBase.logger.Warn("meeting state = " + this.OpenedMeeting.StateParsed.ToString());
        else if (((AgendaItem) item).IsActive)
        {
          ViewModelBase.logger.Warn("agenda item state is already active.");
        }
        else
        {
          // Unlike navigation, activation always goes through SwitchVotingState, whether or not a
          // voting item is active.
          if (this.OpenedMeeting.Agenda == null)
          {
            ViewModelBase.logger.Warn("OpenedMeeting.Agenda is null.");
            return;
          }
          // Captured before the task so the background work uses the item passed in, whatever the
          // selection becomes later.
          AgendaItem activateItem = (AgendaItem) item;
          string localText = LocalTextHelper.GetLocText("VotingSessionStarted");
          Task.Factory.StartNew(() =>
          {
            if (!this.ViewModel.Voting.SwitchVotingState(localText))
              return;
            try
            {
              ViewModelBase.logger.Trace(string.Format("ActivateSelectedItem AgendaItem Id = {0}", activateItem.Id));
              while (this.ViewModel.Voting.VotingStatus != VotingStatus.VotingIdle)
              {
                Thread.Sleep(200);
              }
              Service<ICoCoSService>.Use(service => service.ActivateSelectedItem(activateItem.Id));
            }
            catch (Exception ex)
            {
              ViewModelBase.logger.Trace(ex, string.Format("ActivateSelectedItem Error, AgendaItem Id = {0}", activateItem.Id));
            }
          });
        }
      }
      catch (Exception ex)
      {
        ViewModelBase.logger.Error(ex, "Unable to go to previous agenda item");
      }
    }

    /// <summary>
    /// Expands the item and every ancestor up the Parent chain, so the item is visible in the tree.
    /// A null Parent ends the walk.
    /// </summary>
    public void ExpandParentItem(AgendaItem item)
    {
      if (item == null)
        return;
      item.IsExpanded = true;
      this.ExpandParentItem(item.Parent);
    }
  }
}
