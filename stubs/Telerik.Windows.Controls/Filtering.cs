// Stand-in for Telerik's data filters: a filter descriptor compares the value at a member path of a row with its
// value; composite filters and the grid's filter collection join theirs with And or Or.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;

namespace Telerik.Windows.Data
{
    public enum FilterOperator
    {
        IsLessThan, IsLessThanOrEqualTo, IsEqualTo, IsNotEqualTo, IsGreaterThanOrEqualTo, IsGreaterThan, StartsWith, EndsWith,
        Contains, DoesNotContain, IsContainedIn, IsNotContainedIn, IsNull, IsNotNull, IsEmpty, IsNotEmpty
    }

    public enum FilterCompositionLogicalOperator { And, Or }

    public interface IFilterDescriptor
    {
        bool SatisfiesFilter(object item);
    }

    public class FilterDescriptor : IFilterDescriptor
    {
        public FilterDescriptor(string member, FilterOperator filterOperator, object value)
        {
            Member = member;
            Operator = filterOperator;
            Value = value;
        }

        public string Member { get; set; }
        public FilterOperator Operator { get; set; }
        public object Value { get; set; }

        private object MemberValue(object item)
        {
            foreach (var name in Member.Split('.'))
                item = item?.GetType().GetProperty(name)?.GetValue(item, null);
            return item;
        }

        public bool SatisfiesFilter(object item)
        {
            var value = MemberValue(item);
            string text = value?.ToString() ?? string.Empty, other = Value?.ToString() ?? string.Empty;
            int Compare() => value is IComparable comparable && Value != null ? comparable.CompareTo(Convert.ChangeType(Value, value.GetType())) : string.CompareOrdinal(text, other);
            switch (Operator)
            {
                case FilterOperator.IsLessThan: return Compare() < 0;
                case FilterOperator.IsLessThanOrEqualTo: return Compare() <= 0;
                case FilterOperator.IsEqualTo: return Compare() == 0;
                case FilterOperator.IsNotEqualTo: return Compare() != 0;
                case FilterOperator.IsGreaterThanOrEqualTo: return Compare() >= 0;
                case FilterOperator.IsGreaterThan: return Compare() > 0;
                // The text operators always ignore case here, while Telerik's FilterDescriptor has
                // an IsCaseSensitive property that chooses this.
                case FilterOperator.StartsWith: return text.StartsWith(other, StringComparison.CurrentCultureIgnoreCase);
                case FilterOperator.EndsWith: return text.EndsWith(other, StringComparison.CurrentCultureIgnoreCase);
                case FilterOperator.Contains: return text.IndexOf(other, StringComparison.CurrentCultureIgnoreCase) >= 0;
                case FilterOperator.DoesNotContain: return text.IndexOf(other, StringComparison.CurrentCultureIgnoreCase) < 0;
                case FilterOperator.IsContainedIn: return other.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0;
                case FilterOperator.IsNotContainedIn: return other.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) < 0;
                case FilterOperator.IsNull: return value == null;
                case FilterOperator.IsNotNull: return value != null;
                case FilterOperator.IsEmpty: return text.Length == 0;
                default: return text.Length != 0;
            }
        }
    }

    public class FilterDescriptorCollection : ObservableCollection<IFilterDescriptor>, IFilterDescriptor
    {
        public FilterCompositionLogicalOperator LogicalOperator { get; set; }

        public bool SatisfiesFilter(object item) =>
            LogicalOperator == FilterCompositionLogicalOperator.And ? this.All(f => f.SatisfiesFilter(item)) : this.Count == 0 || this.Any(f => f.SatisfiesFilter(item));
    }

    public class CompositeFilterDescriptor : IFilterDescriptor
    {
        public FilterDescriptorCollection FilterDescriptors { get; } = new FilterDescriptorCollection();

        public FilterCompositionLogicalOperator LogicalOperator
        {
            get { return FilterDescriptors.LogicalOperator; }
            set { FilterDescriptors.LogicalOperator = value; }
        }

        public bool SatisfiesFilter(object item) => FilterDescriptors.SatisfiesFilter(item);
    }
}
