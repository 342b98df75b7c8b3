namespace Exp2ZALDAZO
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;

	
	/// <summary>
	/// Class for auxiliary tools regarding controls on the forms
	/// improving operation of the forms.
	/// </summary>
	public partial class ControlTools
	{
		
		/// <summary>
		/// Method for controlled updating of frmSelect list of options
		/// so that it does not slow down updating of the form.
		/// </summary>
		/// <param name="Form">Form (frmSelect ) which contains a ListView.</param>
		/// <param name="lv">ListView on a form of frmSelect.</param>
		/// <param name="LItems">List of items to add to a List view</param>
		public static void UpdateListViewSelectForm(frmSelect Form, ListView lv, List<ListViewItem> LItems)
		{
			// The caller's list is emptied by this method: every item is moved from LItems into
			// the ListView, so LItems is always empty afterwards.
			ListViewItem lvItem;
			
			// Ensure that the view is locked.
			if (LItems.Count > 0 && Form != null) {
				// The form is hidden while items are added one by one and shown again at the end.
				// With an empty list or a null form nothing is added and the form is not touched.
				Form.Visible = false;
				
				while (LItems.Count > 0) {
					lvItem = LItems[0];
					LItems.RemoveAt(0);
					lv.Items.Add(lvItem);
				}
				
				// This summary row leaves the first column blank and puts its text in the second
				// column. Its count is taken before the row itself is added, so 12 moved items
				// give "12 pozycji".
				lvItem = new ListViewItem();
				lvItem.SubItems.Add(new ListViewItem.ListViewSubItem(lvItem, "**** Wyszukano : " + lv.Items.Count.ToString() + " pozycji"));
				lv.Items.Add(lvItem);
				
				Form.Visible = true;
			}
		}
	}
}
