/*
 * A BindingList that a DataGridView can sort by clicking a column header; it keeps a public
 * parameterless constructor so that XmlSerializer can save and load it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace BaseLibrary
{
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool isSorted;
        private PropertyDescriptor sortProperty;
        private ListSortDirection sortDirection;

        public SortableBindingList()
        {
        }

        /// <summary>
        /// BindingList wraps the given list instead of copying it, so sorting reorders the caller's
        /// list as well.
        /// </summary>
        public SortableBindingList(IList<T> list) : base(list)
        {
        }

        protected override bool SupportsSortingCore => true;
        protected override bool IsSortedCore => isSorted;
        protected override PropertyDescriptor SortPropertyCore => sortProperty;
        protected override ListSortDirection SortDirectionCore => sortDirection;

        /// <summary>
        /// Sorts a copy by the column's property value; OrderBy keeps equal items in their old
        /// order. It then refills Items directly, which raises no per-item events, and sends one
        /// Reset so bound grids redraw once.
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            List<T> items = Items.ToList();
            items = direction == ListSortDirection.Ascending
                ? items.OrderBy(x => prop.GetValue(x)).ToList()
                : items.OrderByDescending(x => prop.GetValue(x)).ToList();
            Items.Clear();
            foreach (T item in items) Items.Add(item);
            sortProperty = prop;
            sortDirection = direction;
            isSorted = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        /// <summary>
        /// Only drops the sort markers; the items keep their sorted order.
        /// </summary>
        protected override void RemoveSortCore()
        {
            isSorted = false;
            sortProperty = null;
        }
    }
}
