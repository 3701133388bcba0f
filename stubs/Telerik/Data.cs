// Stands in for Telerik UI for WinForms (Telerik.WinControls.Data): filter, sort and group descriptors and the
// collection change notification the grid raises.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;

namespace Telerik.WinControls.Data
{
    /// <summary>
    /// Filtering in this stub is done by the descriptors themselves: a FilterDescriptor tests one
    /// property of a row through a lookup function, a CompositeFilterDescriptor joins its children
    /// with And or Or, and FilterDescriptorCollection lets a row through only when every descriptor
    /// passes. Sort and group descriptors only hold property names and directions, and nothing here
    /// orders or groups rows.
    /// </summary>
    public enum NotifyCollectionChangedAction { Add, Remove, Reset, ItemChanged }

    public class NotifyCollectionChangedEventArgs : EventArgs
    {
        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, IList newItems)
        {
            Action = action;
            NewItems = newItems;
        }

        public NotifyCollectionChangedAction Action { get; private set; }

        public IList NewItems { get; private set; }
    }

    /// <summary>
    /// This stub has only three operators, while Telerik's FilterOperator also offers others such
    /// as IsNotEqualTo, StartsWith and IsNull.
    /// </summary>
    public enum FilterOperator { None, IsEqualTo, Contains }

    public enum FilterLogicalOperator { And, Or }

    /// <summary>Condition on one property of a row; a descriptor without operator lets every row pass.</summary>
    public class FilterDescriptor
    {
        public FilterDescriptor()
        {
        }

        public FilterDescriptor(string propertyName, FilterOperator filterOperator, object value)
        {
            PropertyName = propertyName;
            Operator = filterOperator;
            Value = value;
        }

        public string PropertyName { get; set; }

        public FilterOperator Operator { get; set; }

        public object Value { get; set; }

        /// <summary>Whether a row passes; valueOf gives the row's value of a property, or throws when it has none.</summary>
        internal virtual bool Matches(Func<string, object> valueOf)
        {
            if (Operator == FilterOperator.None || string.IsNullOrEmpty(PropertyName))
                return true;
            object actual;
            try
            {
                actual = valueOf(PropertyName);
            }
            catch (ArgumentException)
            {
                return true;
            }
            switch (Operator)
            {
                case FilterOperator.IsEqualTo:
                    return SameValue(actual, Value);
                case FilterOperator.Contains:
                    return actual != null && Value != null
                        && Convert.ToString(actual, CultureInfo.CurrentCulture).IndexOf(Convert.ToString(Value, CultureInfo.CurrentCulture), StringComparison.CurrentCultureIgnoreCase) >= 0;
                default:
                    return true;
            }
        }

        private static bool SameValue(object actual, object expected)
        {
            if (actual == null || actual == DBNull.Value)
                return expected == null;
            if (expected == null)
                return false;
            if (actual.Equals(expected))
                return true;
            try
            {
                return actual.Equals(Convert.ChangeType(expected, actual.GetType(), CultureInfo.CurrentCulture));
            }
            catch (Exception)
            {
                return string.Equals(actual.ToString(), expected.ToString(), StringComparison.CurrentCultureIgnoreCase);
            }
        }
    }

    /// <summary>Several conditions joined by And or Or.</summary>
    public class CompositeFilterDescriptor : FilterDescriptor
    {
        private readonly FilterDescriptorCollection filterDescriptors = new FilterDescriptorCollection();

        public FilterDescriptorCollection FilterDescriptors
        {
            get { return filterDescriptors; }
        }

        public FilterLogicalOperator LogicalOperator { get; set; }

        internal override bool Matches(Func<string, object> valueOf)
        {
            if (filterDescriptors.Count == 0)
                return true;
            foreach (FilterDescriptor descriptor in filterDescriptors)
            {
                bool match = descriptor.Matches(valueOf);
                if (LogicalOperator == FilterLogicalOperator.Or && match)
                    return true;
                if (LogicalOperator == FilterLogicalOperator.And && !match)
                    return false;
            }
            return LogicalOperator == FilterLogicalOperator.And;
        }
    }

    public class FilterDescriptorCollection : ObservableCollection<FilterDescriptor>
    {
        public void AddRange(params FilterDescriptor[] descriptors)
        {
            foreach (FilterDescriptor descriptor in descriptors)
                Add(descriptor);
        }

        /// <summary>Whether a row passes every descriptor.</summary>
        internal bool Matches(Func<string, object> valueOf)
        {
            foreach (FilterDescriptor descriptor in this)
                if (!descriptor.Matches(valueOf))
                    return false;
            return true;
        }
    }

    public class SortDescriptor
    {
        public SortDescriptor()
        {
        }

        public SortDescriptor(string propertyName, ListSortDirection direction)
        {
            PropertyName = propertyName;
            Direction = direction;
        }

        public string PropertyName { get; set; }

        public ListSortDirection Direction { get; set; }
    }

    public class SortDescriptorCollection : ObservableCollection<SortDescriptor>
    {
        public void Add(string propertyName, ListSortDirection direction)
        {
            Add(new SortDescriptor(propertyName, direction));
        }

        public void AddRange(params SortDescriptor[] descriptors)
        {
            foreach (SortDescriptor descriptor in descriptors)
                Add(descriptor);
        }
    }

    /// <summary>Groups rows by the values of the named properties; rows of one group are shown together.</summary>
    public class GroupDescriptor
    {
        private readonly SortDescriptorCollection groupNames = new SortDescriptorCollection();

        public SortDescriptorCollection GroupNames
        {
            get { return groupNames; }
        }
    }

    public class GroupDescriptorCollection : ObservableCollection<GroupDescriptor>
    {
    }
}
