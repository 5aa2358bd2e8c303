#region Using Directives

using System;
using System.Collections;
using System.Windows.Forms;

#endregion

namespace PatientNewsletters
{
	/// <summary>
	/// Orders the rows of a ListView by the text of one column, case-insensitively.
	/// </summary>
	public class ListViewColumnSorter : IComparer
	{
		#region Private Data Members
		private int _SortColumn;
		private SortOrder _Order;
		#endregion

		#region Public Properties

		public ListViewColumnSorter()
		{
			_SortColumn = 0;
			_Order = SortOrder.None;
		}

		public int SortColumn
		{
			get { return _SortColumn; }
			set { _SortColumn = value; }
		}

		public SortOrder Order
		{
			get { return _Order; }
			set { _Order = value; }
		}

		public int Compare(object x, object y)
		{
			// None reports every pair as equal.
			if(_Order == SortOrder.None) return 0;
			// Both items must be ListViewItems with a subitem at SortColumn, or the cast or index
			// throws; true ignores case.
			int result = String.Compare(((ListViewItem)x).SubItems[_SortColumn].Text, ((ListViewItem)y).SubItems[_SortColumn].Text, true);
			// Descending negates the result.
			return (_Order == SortOrder.Descending ? -result : result);
		}
		#endregion
	}
}
