using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace SolnoRia.ClientFramework.Model
{
    /// <summary>
    /// The saved layout of one column of a statistics grid. Its Name is the one the column was registered under with
    /// AttachedIdentify.Name: "&lt;StatisticsType&gt;.&lt;column&gt;", so the name tells the tab.
    /// </summary>
    public class StatisticsConfig
    {
        public StatisticsConfig()
        {
        }

        public StatisticsConfig(string name, DataGridColumn column)
        {
            Name = name;
            GetStatisticsType();
            UpdataConfig(column);
        }

        public string Name { get; set; }
        public string Header { get; set; }
        public int DisplayIndex { get; set; }
        public ListSortDirection? SortDirection { get; set; }
        public bool IsVisible { get; set; } = true;
        public bool CanSort { get; set; }
        public StatisticsType? Type { get; set; }

        /// <summary>Sets Type from the name's prefix; null where the name names no statistics type.</summary>
        public StatisticsType? GetStatisticsType()
        {
            var prefix = Name?.Split('.')[0];
            Type = Enum.TryParse(prefix, out StatisticsType type) ? type : (StatisticsType?)null;
            return Type;
        }

        /// <summary>Takes the column's current place, sort, visibility and header.</summary>
        public void UpdataConfig(DataGridColumn column)
        {
            DisplayIndex = column.DisplayIndex;
            SortDirection = column.SortDirection;
            IsVisible = column.Visibility == Visibility.Visible;
            CanSort = column.CanUserSort;
            Header = column.Header?.ToString();
        }
    }

    /// <summary>
    /// The attached property Name registers an element (a statistics grid's column) under a name, for the layout
    /// that StatisticsVm saves and applies.
    /// </summary>
    public static class AttachedIdentify
    {
        public static readonly Dictionary<object, string> ObjectList = new Dictionary<object, string>();

        public static readonly DependencyProperty NameProperty = DependencyProperty.RegisterAttached(
            "Name", typeof(string), typeof(AttachedIdentify), new PropertyMetadata(null, (d, e) => ObjectList[d] = (string)e.NewValue));

        public static string GetName(DependencyObject element) => (string)element.GetValue(NameProperty);

        public static void SetName(DependencyObject element, string value) => element.SetValue(NameProperty, value);
    }
}
