/*
 * Models the choices behind statistic exports and turns a meeting user into one export row. Each
 * *ExportInformation class wraps one enum value and reads its IsExport flag from the
 * operators-tool settings in its constructor; the individual-result and group options also read
 * their sort flags there. SaveConfigSetting writes these back under keys built from the enum name.
 * ExportedDelegateStatistic is one numbered column slot holding a selected delegate statistic with
 * its own persisted sort flags. DynamicDelegateInfo takes those slots and a MeetingUser and fills
 * up to five fields by slot index.
 */
using System;
using System.ComponentModel;
using System.Linq;
using SolnoRia.ClientFramework.Service;
using WPFLocalizeExtension.Extensions;
using SolnoRia.ClientFramework.Extensions;
using ServerShared.Extensions;
using System.Windows.Threading;

namespace SolnoRia.ClientFramework.Model.Statistic
{
    using SolnoRia.ClientFramework.Service;
  /// <summary>
  /// Agenda export option: only the IsExport flag is persisted, under the key made of the enum name
  /// plus "_IsExported".
  /// </summary>
  public class AgendaStatisticExportInformation : StatisticExportBaseClass
  {

    private AgendaStatisticExp _Type;

    public AgendaStatisticExp Type
    {
      get { return _Type; }
      set
      {
        if (this._Type == value)
          return;
        this._Type = value;
        RaisePropertyChanged("Type");

      }
    }

    /// <summary>
    /// A stored setting that bool.TryParse accepts ("True"/"False", any case) wins over the
    /// isExport argument, and a missing or unparsable value falls back to the argument. Because
    /// _IsExport starts false, only a true value changes it and raises IsExportChanged, and no
    /// outside handler can have subscribed yet.
    /// </summary>
    public AgendaStatisticExportInformation(AgendaStatisticExp type, bool isExport = false)
    {
      Type = type;
      string typeName = Enum.GetName(typeof(AgendaStatisticExp), Type);
      bool tmpBoolExp;
      if (bool.TryParse(SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).GetSetting(typeName + "_IsExported"),
                        out tmpBoolExp))
      {
        IsExport = tmpBoolExp;
      }
      else
      {
        IsExport = isExport;
      }
    }

    /// <summary>
    /// Resolves the key "Localization:Clients:" plus the enum name through WPFLocalizeExtension on
    /// every call, and the other option classes here use the same pattern.
    /// </summary>
    protected override string GetDisplayName()
    {
      string typeName = Enum.GetName(typeof(AgendaStatisticExp), Type);
      string localizedValue;
      new LocTextExtension("Localization:Clients:" + typeName).ResolveLocalizedValue(out localizedValue);
      return localizedValue;
    }

    /// <summary>
    /// The key is built with Type.ToString(), which for a defined enum value matches the
    /// Enum.GetName used when loading, so save and load reach the same setting.
    /// </summary>
    public void SaveConfigSetting()
    {
      SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).ChangeSetting(Type.ToString() + "_IsExported", IsExport.ToString());
    }

  }

  /// <summary>
  /// A delegate statistic that can be chosen for an export column; OptionalFieldExport entries
  /// carry their own display text, which names one of the user's optional fields.
  /// </summary>
  public class DelegateStatisticExportInformation : StatisticExportBaseClass
  {

    private string _display;
    private DelegateStatisticExp _Type;

    public DelegateStatisticExp Type
    {
      get { return _Type; }
      // Unlike the other Type setters here, this one has no equality check and raises
      // PropertyChanged on every assignment.
      set
      {

        this._Type = value;

        RaisePropertyChanged("Type");

      }
    }
    /// <summary>
    /// Leaves _display null, so an OptionalFieldExport built with this constructor has a null
    /// DisplayName.
    /// </summary>
    public DelegateStatisticExportInformation(DelegateStatisticExp type)
    {
      Type = type;
    }

    public DelegateStatisticExportInformation(DelegateStatisticExp type, string display)
    {
      Type = type;
      _display = display;
    }

    /// <summary>
    /// OptionalFieldExport shows the text given to the constructor, which GetExportData also uses
    /// as the optional-field key. PleaseSelect uses the fixed text key "PleaseSelect", and every
    /// other value is looked up by its enum name.
    /// </summary>
    protected override string GetDisplayName()
    {
      if (Type == DelegateStatisticExp.OptionalFieldExport)
      {
        return _display;
      }
      else
      {
        return Type == DelegateStatisticExp.PleaseSelect
                 ? LocalTextHelper.GetLocText("PleaseSelect")
                 : LocalTextHelper.GetLocText(Enum.GetName(typeof(DelegateStatisticExp), Type));
      }
    }

    /// <summary>
    /// Returns the localized name, so a control that shows the object as text shows that name.
    /// </summary>
    public override string ToString()
    {
      return DisplayName;
    }
  }

  /// <summary>
  /// One export row for a single meeting user, holding up to five column values; the fields are
  /// typed object, but this class only stores strings in them.
  /// </summary>
  public class DynamicDelegateInfo
  {

    public object FirstField
    {
      get; set;
    }

    public object SecondField
    {
      get; set;
    }

    public object ThirdField
    {
      get; set;
    }

    public object ForthField
    {
      get; set;
    }

    public object FifthField
    {
      get; set;
    }

    /// <summary>
    /// Slots without a selection are dropped and the rest are applied in ascending Index order.
    /// OrderBy is stable, so when two slots share an Index the later one in the array overwrites
    /// the earlier one. A null exports array makes Where throw ArgumentNullException.
    /// </summary>
    public DynamicDelegateInfo(MeetingUser meetingUser, ExportedDelegateStatistic[] exports)
    {
      foreach (ExportedDelegateStatistic export in exports.Where(o => o.SelectedDelegateStatisticInformation != null).OrderBy(o => o.Index))
      {
        SetProperty(meetingUser, export);
      }
    }

    private void SetProperty(MeetingUser meetingUser, ExportedDelegateStatistic export)
    {
      SetProperty(export.Index, GetExportData(meetingUser, export.SelectedDelegateStatisticInformation));
    }

    /// <summary>
    /// Maps one statistic to text for this user. PleaseSelect, unknown values, unset timestamps, a
    /// missing authority delegate, and speech-time values when individual speech time is absent or
    /// disabled all give an empty string rather than null.
    /// </summary>
    private string GetExportData(MeetingUser meetingUser, DelegateStatisticExportInformation export)
    {
      switch (export.Type)
      {
        case DelegateStatisticExp.PleaseSelect:
          return string.Empty;
        case DelegateStatisticExp.DelegateNameExport:
          return meetingUser.User.Name;
        case DelegateStatisticExp.DelegateFirstNameExport:
          return meetingUser.User.FirstName;
        case DelegateStatisticExp.AuthorityDelegateExport:
          if (meetingUser.AuthorityDelegate == null)
          {
            return String.Empty;
          }
          else
          {
            return meetingUser.AuthorityDelegate.Name + " " + meetingUser.AuthorityDelegate.FirstName;
          }
        case DelegateStatisticExp.DelegateLastActivationTimeStampExport:
          if (meetingUser.LastMicActiveTime == null)
          {
            return String.Empty;
          }
          else
          {
            // ToLongTimeString uses the current culture and drops the date, so only the time of
            // day is exported.
            return ((DateTime)meetingUser.LastMicActiveTime).ToLongTimeString();
          }
        case DelegateStatisticExp.DelegateLastLoginExport:
          if (meetingUser.LastLoginTime == null)
          {
            return String.Empty;
          }
          else
          {
            return ((DateTime)meetingUser.LastLoginTime).ToLongTimeString();
          }
        case DelegateStatisticExp.DelegateLastRequestTimeStampExport:
          if (meetingUser.LastMicRequestTime == null)
          {
            return String.Empty;
          }
          else
          {
            return ((DateTime)meetingUser.LastMicRequestTime).ToLongTimeString();
          }
        case DelegateStatisticExp.DelegateLoginNumExport:
          return meetingUser.NrLogin.ToString();
        case DelegateStatisticExp.DelegateMicActivationNumExport:
          return meetingUser.NrMicActivation.ToString();
        case DelegateStatisticExp.DelegateMicRequestNumExport:
          return meetingUser.NrMicRequest.ToString();
        case DelegateStatisticExp.DelegateSpeechTimeAvailableExport:
          if (meetingUser.IndividualSpeechTimeSettings == null || !meetingUser.IndividualSpeechTimeSettings.IsEnabled)
          {
            return string.Empty;
          }
          else
          {
            return meetingUser.IndividualSpeechTimeSettings.AvailableTime.ToDalvatorString();
          }
        case DelegateStatisticExp.DelegateSpeechTimeUsedExport:
          if (meetingUser.IndividualSpeechTimeSettings == null || !meetingUser.IndividualSpeechTimeSettings.IsEnabled)
          {
            return string.Empty;
          }
          else
          {
            // Only this used-time value goes through Round before formatting; available and total
            // times are formatted as stored.
            return meetingUser.IndividualSpeechTimeSettings.SpeechTimeUsed.Round().ToDalvatorString();
          }
        case DelegateStatisticExp.DelegateTotalSpeechTimeUsedExport:
          if (meetingUser.IndividualSpeechTimeSettings == null || !meetingUser.IndividualSpeechTimeSettings.IsEnabled)
          {
            return string.Empty;
          }
          else
          {
            return meetingUser.IndividualSpeechTimeSettings.TotalSpeechTimeUsed.ToDalvatorString();
          }
        case DelegateStatisticExp.DelegateVotingRightExport:
          // A null voting right is exported as "False", the same as an explicit false.
          return (meetingUser.User.HaveVotingRight ?? false).ToString();
        case DelegateStatisticExp.OptionalFieldExport:
          // Matches the option's DisplayName against the optional-field keys. SingleOrDefault
          // throws InvalidOperationException if two fields share that key, and a missing field
          // gives an empty string.
          string column = meetingUser.User.OptionalFields.SingleOrDefault(o => o.Key == export.DisplayName)?.Value;
          return column ?? string.Empty;
        default:
          return string.Empty;
      }
    }

    /// <summary>
    /// Column numbers are 1-based; any other index is ignored, so values for columns above five are
    /// not kept.
    /// </summary>
    private void SetProperty(int index, string value)
    {
      if (index == 1)
      {
        FirstField = value;
      }
      else if (index == 2)
      {
        SecondField = value;
      }
      else if (index == 3)
      {
        ThirdField = value;
      }
      else if (index == 4)
      {
        ForthField = value;
      }
      else if (index == 5)
      {
        FifthField = value;
      }
    }

    /// <summary>
    /// A column with no value set gives an empty string;
    /// columns outside 1 to 5 give an empty string.
    /// </summary>
    public string GetValue(int column)
    {
      if (column == 1)
      {
        return FirstField?.ToString() ?? string.Empty;
      }
      else if (column == 2)
      {
        return SecondField?.ToString() ?? string.Empty;
      }
      else if (column == 3)
      {
        return ThirdField?.ToString() ?? string.Empty;
      }
      else if (column == 4)
      {
        return ForthField?.ToString() ?? string.Empty;
      }
      else if (column == 5)
      {
        return FifthField?.ToString() ?? string.Empty;
      }
      return string.Empty;
    }

  }


  /// <summary>
  /// One numbered export column holding the statistic chosen for it and its sort flags, all
  /// persisted under keys that include Index.
  /// </summary>
  public class ExportedDelegateStatistic : INotifyPropertyChanged
  {
    private int _Index;

    public int Index
    {
      get { return _Index; }
      set
      {
        if (this._Index == value)
          return;
        this._Index = value;
        RaisePropertyChanged("Index");
      }
    }

    private DelegateStatisticExportInformation _SelectedDelegateStatisticInformation;

    public DelegateStatisticExportInformation SelectedDelegateStatisticInformation
    {
      get { return _SelectedDelegateStatisticInformation; }
      set
      {

        // Assigning null over a non-null selection clears it because Equals(null) is false, and
        // any assignment while the field is null raises PropertyChanged.
        if (this._SelectedDelegateStatisticInformation != null && this._SelectedDelegateStatisticInformation.Equals(value))
          return;

        this._SelectedDelegateStatisticInformation = value;
        RaisePropertyChanged("SelectedDelegateStatisticInformation");

        // Choosing the PleaseSelect entry switches sorting off for this column, so an empty column
        // is not left as a sort key.
        if (_SelectedDelegateStatisticInformation != null
          && _SelectedDelegateStatisticInformation.Type == DelegateStatisticExp.PleaseSelect)
        {
          this.SortingOption.IsSortBy = false;
          this.SortingOption.IsAscending = false;
        }

      }
    }

    private Sorting _SortingOption;

    public Sorting SortingOption
    {
      get { return _SortingOption; }
      set
      {
        if (this._SortingOption != null && this._SortingOption.Equals(value))
          return;
        this._SortingOption = value;
        RaisePropertyChanged("SortingOption");

      }
    }

    #region INotifyPropertyChanged
    public event PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName)
    {
      PropertyChangedEventHandler handler = this.PropertyChanged;
      if (handler != null)
        handler(this, new PropertyChangedEventArgs(propertyName));
    }
    #endregion

    public event SortedChangedHandler SortedChanged;

    protected void OnSortedChanged(ExportedDelegateStatistic delegateStatistic)
    {
      if (SortedChanged != null)
      {
        SortedChanged(delegateStatistic);
      }
    }

    /// <summary>
    /// Settings key for the sort flag; for example, Index 2 gives
    /// "ExportedDelegateStatistic_Index2_IsSortby".
    /// </summary>
    private string IsExportedSorted
    {
      get { return string.Format("ExportedDelegateStatistic_Index{0}_IsSortby", Index); }
    }

    private string IsExportedAscending
    {
      get { return string.Format("ExportedDelegateStatistic_Index{0}_IsAscending", Index); }
    }

    public delegate void SortedChangedHandler(ExportedDelegateStatistic delegateStatistic);

    /// <summary>
    /// Index is set first because the key properties read it. A stored sort flag leads to restoring
    /// the ascending flag, which defaults to true when missing. With no stored sort flag, sorting
    /// stays off and IsAscending keeps the Sorting default.
    /// </summary>
    public ExportedDelegateStatistic(int index)
    {
      Index = index;
      SortingOption = new Sorting();
      SortingOption.ChangedToSort += SortingOption_ChangedToSort;
      bool tmpBool;
      if (bool.TryParse(SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).GetSetting(IsExportedSorted), out tmpBool))
      {
        SortingOption.IsSortBy = tmpBool;

        bool tmpBoolAsc;
        if (bool.TryParse(SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).GetSetting(IsExportedAscending),
                          out tmpBoolAsc))
        {
          SortingOption.IsAscending = tmpBoolAsc;
        }
        else
        {
          SortingOption.IsAscending = true;
        }
      }
      else
      {
        SortingOption.IsSortBy = false;
      }

    }

    private void SortingOption_ChangedToSort()
    {
      OnSortedChanged(this);
    }


    /// <summary>
    /// Sort flags are always written, but the selection is written only when one exists, so
    /// clearing the selection leaves the earlier saved choice in place. The optional-field name is
    /// stored only for OptionalFieldExport and removed otherwise, so a name from an earlier
    /// optional-field choice does not linger.
    /// </summary>
    public void SaveConfigSetting()
    {
      var settings = SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL);
      settings.ChangeSetting(IsExportedSorted, SortingOption.IsSortBy.ToString());
      settings.ChangeSetting(IsExportedAscending, SortingOption.IsAscending.ToString());
      if (SelectedDelegateStatisticInformation != null)
      {
        // This key has no underscore before SelectedDelegateStatistic, and
        // LoadSelectedDelegateStatistic builds the same string, so both must change together.
        settings.ChangeSetting(string.Format("ExportedDelegateStatistic_Index{0}SelectedDelegateStatistic", Index),
                            SelectedDelegateStatisticInformation.Type.ToString());

        if (SelectedDelegateStatisticInformation.Type == DelegateStatisticExp.OptionalFieldExport)
        {
          settings.ChangeSetting(string.Format("ExportedDelegateStatistic_Index{0}_OptionalField", Index),
                              SelectedDelegateStatisticInformation.DisplayName);
        }
        else
        {
          if (settings.GetSetting(string.Format("ExportedDelegateStatistic_Index{0}_OptionalField", Index)) != null)
          {
            settings.RemoveSetting(string.Format("ExportedDelegateStatistic_Index{0}_OptionalField", Index));
          }
        }
      }

    }


    /// <summary>
    /// Returns null when the setting is missing or does not parse. Parsing ignores case, and
    /// Enum.TryParse also accepts a numeric string even when no member has that value.
    /// </summary>
    public DelegateStatisticExp? LoadSelectedDelegateStatistic()
    {
      DelegateStatisticExp tmpEnum;
      if (Enum.TryParse(SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).GetSetting(
        string.Format("ExportedDelegateStatistic_Index{0}SelectedDelegateStatistic", Index)), true, out tmpEnum))
      {
        return tmpEnum;
      }
      else
      {
        return null;
      }

    }

    /// <summary>
    /// Returns whatever GetSetting gives for this column's optional-field key, which
    /// SaveConfigSetting writes only for an OptionalFieldExport selection.
    /// </summary>
    public string LoadSelectedOptionalField()
    {
      return SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).GetSetting(
        string.Format("ExportedDelegateStatistic_Index{0}_OptionalField", Index));
    }

  }


  /// <summary>
  /// Flat record for one vote line of a result export; it only carries values.
  /// </summary>
  public class ExportedVote
  {
    public int? SeatNumber
    {
      get; set;
    }

    public int? DelegateId
    {
      get; set;
    }

    public string DelegateName
    {
      get; set;
    }

    public string FirstName
    {
      get; set;
    }

    public string[] Groups
    {
      get; set;
    }

    public string Result
    {
      get; set;
    }

    public int? AuthorityByDelegateId
    {
      get; set;
    }

    public bool IsAuthorityVote
    {
      get; set;
    }

  }


  /// <summary>
  /// Individual-result export option that persists IsExport and the sort flags under the enum name
  /// plus "_IsExported", "_IsSortby" and "_IsAscending".
  /// </summary>
  public class ExportIndividualResultInformation : StatisticExportBaseClass
  {

    private IndividualResultExp _Type;

    public IndividualResultExp Type
    {
      get { return _Type; }
      set
      {
        if (this._Type == value)
          return;
        this._Type = value;
        RaisePropertyChanged("Type");

      }
    }

    public ExportIndividualResultInformation(IndividualResultExp type, bool isExport = false)
    {
      Type = type;
      string typeName = Enum.GetName(typeof(IndividualResultExp), Type);
      bool tmpBoolExp;
      if (bool.TryParse(SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).GetSetting(typeName + "_IsExported"),
                        out tmpBoolExp))
      {
        IsExport = tmpBoolExp;
      }
      else
      {
        IsExport = isExport;
      }
      // The base constructor has already created SortingOption and subscribed to its
      // ChangedToSort, so this keeps that instance.
      if (SortingOption == null)
        SortingOption = new Sorting();

      bool tmpBoolSortBy;
      // Same restore rule as ExportedDelegateStatistic: a stored sort flag leads to reading the
      // ascending flag (default true), and no sort flag leaves sorting off. This runs after
      // IsExport is loaded, so a stored IsSortby of True is kept even when IsExport is false.
      if (bool.TryParse(SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).GetSetting(typeName + "_IsSortby"),
                        out tmpBoolSortBy))
      {
        SortingOption.IsSortBy = tmpBoolSortBy;
        bool tmpBoolSortByAsc;
        if (bool.TryParse(SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).GetSetting(typeName + "_IsAscending"),
                          out tmpBoolSortByAsc))
        {
          SortingOption.IsAscending = tmpBoolSortByAsc;
        }
        else
        {
          SortingOption.IsAscending = true;
        }
      }
      else
      {
        SortingOption.IsSortBy = false;
      }
    }

    protected override string GetDisplayName()
    {
      string typeName = Enum.GetName(typeof(IndividualResultExp), Type);
      string localizedValue;
      new LocTextExtension("Localization:Clients:" + typeName).ResolveLocalizedValue(out localizedValue);
      return localizedValue;
    }

    /// <summary>
    /// Writes all three flags on every save, including IsAscending while sorting is off.
    /// </summary>
    public void SaveConfigSetting()
    {
      SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).ChangeSetting(Type.ToString() + "_IsExported", IsExport.ToString());
      SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).ChangeSetting(Type.ToString() + "_IsSortby", SortingOption.IsSortBy.ToString());
      SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).ChangeSetting(Type.ToString() + "_IsAscending", SortingOption.IsAscending.ToString());

    }

  }

  /// <summary>
  /// Group export option with the same load and save rules as ExportIndividualResultInformation,
  /// keyed by the GroupStatisticExp name.
  /// </summary>
  public class GroupStatisticExportInformation : StatisticExportBaseClass
  {

    private GroupStatisticExp _Type;

    public GroupStatisticExp Type
    {
      get { return _Type; }
      set
      {
        if (this._Type == value)
          return;
        this._Type = value;
        RaisePropertyChanged("Type");

      }
    }

    public GroupStatisticExportInformation(GroupStatisticExp type, bool isExport = false)
    {
      Type = type;
      string typeName = Enum.GetName(typeof(GroupStatisticExp), Type);
      bool tmpBoolExp;
      if (bool.TryParse(SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).GetSetting(typeName + "_IsExported"),
                        out tmpBoolExp))
      {
        IsExport = tmpBoolExp;
      }
      else
      {
        IsExport = isExport;
      }
      if (SortingOption == null)
        SortingOption = new Sorting();

      bool tmpBoolSortBy;
      if (bool.TryParse(SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).GetSetting(typeName + "_IsSortby"),
                        out tmpBoolSortBy))
      {
        SortingOption.IsSortBy = tmpBoolSortBy;
        bool tmpBoolSortByAsc;
        if (bool.TryParse(SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).GetSetting(typeName + "_IsAscending"),
                          out tmpBoolSortByAsc))
        {
          SortingOption.IsAscending = tmpBoolSortByAsc;
        }
        else
        {
          SortingOption.IsAscending = true;
        }
      }
      else
      {
        SortingOption.IsSortBy = false;
      }
    }

    protected override string GetDisplayName()
    {
      string typeName = Enum.GetName(typeof(GroupStatisticExp), Type);
      string localizedValue;
      new LocTextExtension("Localization:Clients:" + typeName).ResolveLocalizedValue(out localizedValue);
      return localizedValue;
    }

    public void SaveConfigSetting()
    {
      SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).ChangeSetting(Type.ToString() + "_IsExported", IsExport.ToString());
      SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).ChangeSetting(Type.ToString() + "_IsSortby", SortingOption.IsSortBy.ToString());
      SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).ChangeSetting(Type.ToString() + "_IsAscending", SortingOption.IsAscending.ToString());

    }

  }

  /// <summary>
  /// Meeting export option: like the agenda option, only IsExport is persisted.
  /// </summary>
  public class MeetingStatisticExportInformation : StatisticExportBaseClass
  {

    private MeetingStatisticExp _Type;

    public MeetingStatisticExp Type
    {
      get { return _Type; }
      set
      {
        if (this._Type == value)
          return;
        this._Type = value;
        RaisePropertyChanged("Type");

      }
    }

    public MeetingStatisticExportInformation(MeetingStatisticExp type, bool isExport = false)
    {
      Type = type;
      string typeName = Enum.GetName(typeof(MeetingStatisticExp), Type);
      bool tmpBoolExp;
      if (bool.TryParse(SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).GetSetting(typeName + "_IsExported"),
                        out tmpBoolExp))
      {
        IsExport = tmpBoolExp;
      }
      else
      {
        IsExport = isExport;
      }
    }

    protected override string GetDisplayName()
    {
      string typeName = Enum.GetName(typeof(MeetingStatisticExp), Type);
      string localizedValue;
      new LocTextExtension("Localization:Clients:" + typeName).ResolveLocalizedValue(out localizedValue);
      return localizedValue;
    }

    public void SaveConfigSetting()
    {
      SettingsHelper.GetInstance(SettingsHelper.CONFIGOPERATORSTOOL).ChangeSetting(Type.ToString() + "_IsExported", IsExport.ToString());
    }

  }

  /// <summary>
  /// Shared state for export options: the IsExport flag, one Sorting object and the events that
  /// relay their changes, while subclasses supply the display name.
  /// </summary>
  public class StatisticExportBaseClass : INotifyPropertyChanged
  {
    private bool _IsExport;

    public bool IsExport
    {
      get { return _IsExport; }
      // On a real change this raises PropertyChanged, then IsExportChanged with the new value.
      // When switching off, it then clears IsSortBy, so an option that is not exported cannot stay
      // a sort key.
      set
      {
        if (this._IsExport == value)
          return;
        this._IsExport = value;
        RaisePropertyChanged("IsExport");
        OnIsExportChanged(_IsExport);

        if (this.IsExport == false && SortingOption != null)
        {
          this.SortingOption.IsSortBy = false;
        }
      }
    }

    private Sorting _sortingOption;

    public Sorting SortingOption
    {
      get { return _sortingOption; }
      // Only the Sorting created in the constructor is subscribed to ChangedToSort, so one
      // assigned later through this setter does not raise SortByChanged. The change notification
      // uses the name "Sorting".
      set
      {
        if (this._sortingOption != null && this._sortingOption.Equals(value))
          return;

        this._sortingOption = value;
        RaisePropertyChanged("Sorting");
      }
    }

    #region INotifyPropertyChanged
    public event PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName)
    {
      PropertyChangedEventHandler handler = this.PropertyChanged;
      if (handler != null)
        handler(this, new PropertyChangedEventArgs(propertyName));
    }
    #endregion

    public delegate void SortByChangedHandler(StatisticExportBaseClass exportObject);

    public event SortByChangedHandler SortByChanged;

    protected void OnSortByChanged(StatisticExportBaseClass exportObject)
    {
      if (SortByChanged != null)
      {
        SortByChanged(exportObject);
      }
    }

    public delegate void IsExportChangedHandler(bool isExport);

    public event IsExportChangedHandler IsExportChanged;

    protected void OnIsExportChanged(bool isExport)
    {
      if (IsExportChanged != null)
      {
        IsExportChanged(isExport);
      }
    }

    /// <summary>
    /// Runs before each subclass constructor body, so SortingOption is already set when they load
    /// their flags.
    /// </summary>
    public StatisticExportBaseClass()
    {
      SortingOption = new Sorting();
      SortingOption.ChangedToSort += Sorting_ChangedToSort;
    }

    /// <summary>
    /// Computed on every read through the virtual GetDisplayName; no change notification is raised
    /// for it, and the base version returns an empty string.
    /// </summary>
    public string DisplayName
    {
      get { return GetDisplayName(); }
    }

    protected virtual string GetDisplayName()
    {
      return "";
    }

    /// <summary>
    /// Forwards ChangedToSort from the Sorting object with this option as the argument, so one
    /// handler can serve many options.
    /// </summary>
    private void Sorting_ChangedToSort()
    {
      OnSortByChanged(this);
    }
  }

}
