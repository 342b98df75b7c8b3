namespace Exp2ZALDAZO
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;

	
	/// <summary>
	/// Class for auxiliary tools regarding controls on the forms
	/// improving operation of the forms.
	/// </summary>
	public class ControlTools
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
		
		/// <summary>
		/// The method relies on the fact that leaving TextBox clears the contents, and when
		/// fill of the control is done and we get in field we should have the ability to clear
		/// the whole content of control. This works well with all kinds of Value support system.
		/// It is necessary to consider whether the registration form, search, or extended line
		/// in the form of a SALE or TRADE.
		/// Method to be used with events Enter textbox.
		/// </summary>
		/// <param name="sender">First parametr of a textbox Enter</param>
		/// <param name="e">Second parametr of a textbox Enter</param>
		public static void TextBox_Enter(object sender, EventArgs e)
		{
			// The box is cleared on every entry, so any text shown before focus arrives is lost.
			// Senders that are not TextBoxes are ignored.
			if (sender is TextBox) {
				((TextBox)sender).Text = "";
			}
		}
		
		/// <summary>
		/// The method uses for controlling the functional keys for TextBox. So far in some cases
		/// it uses the escape button to close the window, and block the ability to type
		/// letters, numbers and characters that are inactive in some fields.
		/// The method keyPress to be used with events textbox.
		/// </summary>
		/// <param name="sender">First parametr of a textbox KeyPress</param>
		/// <param name="e">Second parametr of a textboxa KeyPress</param>
		public static void TextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Character 27 is Escape. Escape and the line-feed character are always swallowed so
			// they never reach the box as text.
			if (e.KeyChar == ((char)27)) {
			e.Handled = true;
		} else if (e.KeyChar == '\n') {
			// Enter
			e.Handled = true;
		}
			
		else if (sender is TextBox && ((TextBox)sender).ReadOnly == true) {
				// Any other key in a read-only box is swallowed too. Editable boxes receive all
				// other keys unchanged.
				e.Handled = true;
			}
		}
	}
}
