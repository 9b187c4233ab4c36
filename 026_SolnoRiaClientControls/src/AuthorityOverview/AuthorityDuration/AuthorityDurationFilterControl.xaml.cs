/*
 * Filters a Telerik grid by two check boxes: one keeps items whose duration is not a time period,
 * the other keeps items whose range covers today. Prepare builds the descriptors once from the
 * column's member path. Each check or uncheck runs OnFilter, which refreshes their values and
 * rebuilds the grid's filter collection from the boxes, and OnClear empties that collection. The
 * handlers use _Column and the descriptors without checks, so Prepare must first have run with a
 * bound column.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace SolnoRia.ClientControls.AuthorityOverview.AuthorityDuration
{
  public partial class AuthorityDurationFilterControl : IFilteringControl
  {
    public static readonly DependencyProperty IsActiveProperty = DependencyProperty.Register(
      "IsActive", typeof(bool), typeof(AuthorityDurationFilterControl), new PropertyMetadata(false));

    private GridViewBoundColumnBase _Column;
    private CompositeFilterDescriptor _CompositeFilter;
    private FilterDescriptor _MeetingFilter;
    private FilterDescriptor _TodayFilterOnFrom;
    private FilterDescriptor _TodayFilterOnTo;

    public bool IsActive
    {
      get
      {
        return (bool)GetValue(IsActiveProperty);
      }
      set
      {
        SetValue(IsActiveProperty, value);
      }
    }

    public bool IsMeeting
    {
      get
      {
        return CbMeeting.IsChecked.GetValueOrDefault();
      }
      set
      {
        CbMeeting.IsChecked = value;
      }
    }

    public bool IsToday
    {
      get
      {
        return CbToday.IsChecked.GetValueOrDefault();
      }
      set
      {
        CbToday.IsChecked = value;
      }
    }

    public AuthorityDurationFilterControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// A column that is not a bound column leaves _Column null and builds nothing; a later call
    /// replaces _Column but keeps the descriptors built from the first column's path.
    /// </summary>
    public void Prepare(GridViewColumn column)
    {
      _Column = column as GridViewBoundColumnBase;

      if (_Column == null)
      {
        return;
      }

      if (_CompositeFilter == null)
      {
        CreateFilters();
      }
    }

    private void CreateFilters()
    {
      var memberPath = _Column.DataMemberBinding.Path.Path;

      _CompositeFilter = new CompositeFilterDescriptor
      {
        LogicalOperator = FilterCompositionLogicalOperator.And
      };

      _MeetingFilter = new FilterDescriptor(memberPath + ".IsTimePeriod",
        FilterOperator.IsNotEqualTo, IsMeeting);

      _TodayFilterOnFrom = new FilterDescriptor(memberPath + ".From",
        FilterOperator.IsLessThan, string.Empty);

      _TodayFilterOnTo = new FilterDescriptor(memberPath + ".To",
        FilterOperator.IsGreaterThan, string.Empty);

      // Only the two today descriptors go into the And composite; the meeting descriptor is added
      // on its own, so the two choices combine with Or.
      _CompositeFilter.FilterDescriptors.Add(_TodayFilterOnFrom);
      _CompositeFilter.FilterDescriptors.Add(_TodayFilterOnTo);
    }

    private void OnFilter(object sender, RoutedEventArgs e)
    {
      _MeetingFilter.Value = IsMeeting;
      // With today at midnight T, an item matches when From < T + 1 day - 1 tick and To > T, so a
      // range ending exactly at T is left out.
      _TodayFilterOnFrom.Value = DateTime.Today.AddDays(1).AddTicks(-1);
      _TodayFilterOnTo.Value = DateTime.Today;

      // Clears every descriptor on the grid, not only this column's, before adding back what the
      // boxes ask for.
      _Column.DataControl.FilterDescriptors.Clear();
      _Column.DataControl.FilterDescriptors.LogicalOperator = FilterCompositionLogicalOperator.Or;

      if (IsMeeting)
      {
        _Column.DataControl.FilterDescriptors.Add(_MeetingFilter);
      }

      if (IsToday)
      {
        _Column.DataControl.FilterDescriptors.Add(_CompositeFilter);
      }

      IsActive = true;
    }

    private void OnClear(object sender, RoutedEventArgs e)
    {
      _Column.DataControl.FilterDescriptors.Clear();

      IsMeeting = false;
      IsToday = false;
      // Set last, because unchecking the boxes can run OnFilter through their Unchecked handlers,
      // which sets IsActive true again.
      IsActive = false;
    }

    private void CloseButton_Click(object sender, RoutedEventArgs e)
    {
      var parent = this.ParentOfType<Popup>();

      if (parent != null)
      {
        parent.IsOpen = false;
      }
    }

    private void CbMeeting_Checked(object sender, RoutedEventArgs e)
    {
      OnFilter(sender, e);
    }

    private void CbToday_Checked(object sender, RoutedEventArgs e)
    {
      OnFilter(sender, e);
    }

    private void CbMeeting_Unchecked(object sender, RoutedEventArgs e)
    {
      OnFilter(sender, e);
    }

    private void CbToday_Unchecked(object sender, RoutedEventArgs e)
    {
      OnFilter(sender, e);
    }
  }
}
