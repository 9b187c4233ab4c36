/*
 * Edits one language channel of the interpretation setup. It is built from a LanguageChannel, and
 * GetLanguageChannel turns it back into one. The booths routed to the channel live in
 * SelectedRoutingBooths. SelectableRoutingBooths merges those with the parent's SelectableBooths
 * into a new, sorted list on each read. Changes to the language, routing mode or booth set are
 * reported to the parent InterpretationConfigurationViewModel through NotifyAudioRoutingChanged,
 * and selection changes through NotifySelectionChanged. Leaving Booths routing clears both the
 * booths and the short description.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Caliburn.Micro;
using CoCon.Client.Framework.Services.Interpretation;
using CoCon.Client.Framework.Services.RoomConfiguration;

namespace CoCon.InterpreterApplication.Configuration.InterpretationConfiguration
{
  public class ChannelViewModel : PropertyChangedBase
  {
    private readonly InterpretationConfigurationViewModel _parent;
    private bool _isLocked;
    private bool _isSelected;
    private int _order;
    private Language _language;
    private string _displayText;
    private LanguageChannelAudioRoutingMode _routingMode;
    private string _shortDescription;
    private ObservableCollection<ISelectable> _selectedRoutingBooths;

    public ChannelViewModel(InterpretationConfigurationViewModel parent, LanguageChannel channel)
    {
      _parent = parent;
      Order = channel.Order;
      // The stored DisplayText serves as the Iso code. The Language setter then copies Iso back
      // into DisplayText, so the next line sets the same value again.
      Language = new Language {Name = channel.Language, Iso = channel.DisplayText};
      DisplayText = channel.DisplayText;
      RoutingMode = channel.RoutingMode;
      AutoFloor = channel.AutoFloor;
      IsRecorded = channel.IsRecorded;
      // This runs last, so the stored booth numbers replace whatever the RoutingMode setter left
      // behind and the short description is rebuilt from them.
      UpdateRoutingBooths(channel.Booths);
    }

    public bool IsLocked
    {
      get { return _isLocked; }
      set
      {
        _isLocked = value;
        NotifyOfPropertyChange(() => IsLocked);
      }
    }

    public bool IsSelected
    {
      get { return _isSelected; }
      set
      {
        _isSelected = value;
        NotifyOfPropertyChange(() => IsSelected);
        // Every assignment, even of an unchanged value, makes the parent re-evaluate its
        // selection.
        _parent.NotifySelectionChanged();
      }
    }

    public int Order
    {
      get { return _order; }
      set
      {
        _order = value;
        NotifyOfPropertyChange(() => Order);
      }
    }

    public IEnumerable<Language> SelectableLanguages
    {
      get
      {
        // A new list is built on each read: the parent's SelectableLanguages plus this channel's
        // current language, so the current choice always appears among the options.
        var result = _parent.SelectableLanguages.ToList();
        if (_language != null)
          result.Add(_language);
        return result;
      }
    }

    public Language Language
    {
      get { return _language; }
      set
      {
        _language = value;
        NotifyOfPropertyChange(() => Language);
        // The value must be non-null, because Iso is read from it; the display text always follows
        // the chosen language's Iso.
        DisplayText = _language.Iso;
        _parent.NotifyAudioRoutingChanged();
      }
    }

    public string DisplayText
    {
      get { return _displayText; }
      set
      {
        _displayText = value;
        NotifyOfPropertyChange(() => DisplayText);
      }
    }

    public IEnumerable<LanguageChannelAudioRoutingMode> SelectableRoutingModes => _parent.SelectableRoutingModes;

    public bool EditBoothsDisabled => RoutingMode != LanguageChannelAudioRoutingMode.Booths;

    public LanguageChannelAudioRoutingMode RoutingMode
    {
      get { return _routingMode; }
      set
      {
        _routingMode = value;
        // This runs before the notifications, so bindings see the cleared booth list and
        // description when they refresh.
        RoutingModeUpdated();
        NotifyOfPropertyChange(() => RoutingMode);
        NotifyOfPropertyChange(() => EditBoothsDisabled);
      }
    }

    public string ShortDescription
    {
      get { return _shortDescription; }
      set
      {
        _shortDescription = value;
        NotifyOfPropertyChange(() => ShortDescription);
      }
    }

    public ObservableCollection<ISelectable> SelectableRoutingBooths
    {
      get
      {
        // The parent's booths are wrapped in new, unselected RoutingBooth objects. The selected
        // booths are appended as their existing instances.
        var selectableBooth =
          _parent.SelectableBooths.Select(x => new RoutingBooth(x.Number, false)).ToList();

        // Add configured booths
        selectableBooth.AddRange(SelectedRoutingBooths.OfType<RoutingBooth>());

        // A fresh collection is returned each time, so changes made to it are not kept by this
        // view model.
        return new ObservableCollection<ISelectable>(selectableBooth.OrderBy(x => x.BoothNumber));
      }
    }

    public ObservableCollection<ISelectable> SelectedRoutingBooths
    {
      // This never returns null: until a collection is assigned, each read yields a new, empty
      // collection that is not stored.
      get { return _selectedRoutingBooths ?? new ObservableCollection<ISelectable>(); }

      set
      {
        _selectedRoutingBooths = value;
        if (_selectedRoutingBooths != null)
          _selectedRoutingBooths.CollectionChanged += (s, e) => NotifyOfPropertyChanged();

        // The merged selectable list depends on the selected set, so it is refreshed whenever the
        // set is replaced.
        NotifyOfPropertyChange(() => SelectableRoutingBooths);
      }
    }

    public bool AutoFloor { get; set; }
    public bool IsRecorded { get; set; }

    private void RoutingModeUpdated()
    {
      // Any mode other than Booths deselects and drops every routed booth. Entering Booths mode
      // keeps the current list.
      if (RoutingMode != LanguageChannelAudioRoutingMode.Booths)
      {
        ShortDescription = string.Empty;

        if (SelectedRoutingBooths != null)
        {
          foreach (var selectable in SelectedRoutingBooths)
            selectable.IsSelected = false;

          SelectedRoutingBooths.Clear();
        }
      }

      NotifyOfPropertyChanged();
    }

    private void UpdateShortDescription()
    {
      var description = string.Empty;

      // Each item's string form is joined with ", " and prefixed with "Booth "; for items
      // rendering as x and y the result is "Booth x, y". With no booths the description is empty.
      foreach (var selectable in SelectedRoutingBooths)
      {
        if (!string.IsNullOrEmpty(description))
          description += ", ";

        description += selectable;
      }

      ShortDescription = string.IsNullOrEmpty(description) ? string.Empty : "Booth " + description;
    }

    private void NotifyOfPropertyChanged()
    {
      // An empty property name tells WPF bindings that every property changed; the parent then
      // hears of the routing change.
      NotifyOfPropertyChange("");
      _parent.NotifyAudioRoutingChanged();
    }

    internal void RemoveBooth(int booth)
    {
      // Single throws unless exactly one entry with this booth number is in the merged selectable
      // list.
      var selectable =
        SelectableRoutingBooths.OfType<RoutingBooth>().Single(x => x.BoothNumber == booth);

      selectable.IsSelected = false;
      SelectedRoutingBooths.Remove(selectable);

      UpdateShortDescription();
    }

    internal void CombineBooth(int booth)
    {
      // Adding a booth forces Booths routing first. Because RoutingModeUpdated clears booths only
      // for other modes, no booths are lost by this switch.
      if (RoutingMode != LanguageChannelAudioRoutingMode.Booths)
        RoutingMode = LanguageChannelAudioRoutingMode.Booths;

      var selectable =
        SelectableRoutingBooths.OfType<RoutingBooth>().Single(x => x.BoothNumber == booth);

      selectable.IsSelected = true;
      // The add raises CollectionChanged, which refreshes all bindings and notifies the parent
      // before ShortDescription is rebuilt.
      SelectedRoutingBooths.Add(selectable);

      UpdateShortDescription();
    }

    public void UpdateRoutingBooths(int[] booths)
    {
      // A null array yields an empty selection. Every number becomes a selected RoutingBooth,
      // duplicates included.
      var ObservableBooths = new ObservableCollection<ISelectable>();
      if (booths != null)
      {
        foreach (var booth in booths)
          ObservableBooths.Add(new RoutingBooth(booth, true));
      }
      
      // Assigning through the property attaches the change handler to the new collection.
      SelectedRoutingBooths = ObservableBooths;

      UpdateShortDescription();
    }

    public LanguageChannel GetLanguageChannel()
    {
      // Language must be non-null here, since its Name is read.
      return new LanguageChannel
      {
        Order = Order,
        Booths = GetBoothNumbers(),
        Language = Language.Name,
        RoutingMode = RoutingMode,
        DisplayText = DisplayText,
        AutoFloor = AutoFloor,
        IsRecorded = IsRecorded
      };
    }

    /// <summary>
    /// Only RoutingBooth entries are counted; other ISelectable items are ignored by both helpers.
    /// </summary>
    public int[] GetBoothNumbers() => SelectedRoutingBooths.OfType<RoutingBooth>().Select(x => x.BoothNumber).ToArray();
    public bool IsAllocated(int booth) => SelectedRoutingBooths.OfType<RoutingBooth>().Any(x => x.BoothNumber == booth);

    public override string ToString() => $"{Order} {Language}";
  }
}
