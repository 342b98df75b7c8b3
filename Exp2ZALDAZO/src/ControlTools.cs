/*
 * Static handlers for TextBox events. KeyPress handlers drop unwanted keystrokes by setting
 * Handled, and Leave handlers trim the text and clear it when it does not parse. TrimAll strips
 * separators from a string. Every handler casts sender to TextBox, so it must only be wired to a
 * TextBox.
 */
using System;
using System.Windows.Forms;

namespace Exp2ZALDAZO
{
	public partial class ControlTools
	{
		#region Obsluga TexBox'ow
		/// <summary>
		/// Selects the whole text on entry so the first keystroke replaces it.
		/// </summary>
		public static void TextBox_Enter(object sender, EventArgs e)
		{
			((TextBox) sender).Select(0, ((TextBox) sender).Text.Length);
		}

		public static void TextBox_KeyPress(
			object sender,
			System.Windows.Forms.KeyPressEventArgs e)
		{
			bool suppression = false;

			switch (e.KeyChar)
			{
				case '%':
				case '\'':
				case ';':
				case '[':       //lewy nawias kwadratowy
					suppression = true;
					break;
			}
			// Handled set to true drops the keystroke before it reaches the box, so these four
			// characters cannot be typed.
			e.Handled = suppression;
		}

		public static void Long_KeyPress(
			object sender,
			System.Windows.Forms.KeyPressEventArgs e)
		{
			bool suppression = false;

			// Allows only digits and backspace, so a minus sign or any separator is rejected.
			if ((((e.KeyChar < '0') && (e.KeyChar != '\b'))
				|| (e.KeyChar > '9')))
			{
				suppression = true;
			}

			e.Handled = suppression;
		}

		public static void Long_Leave(object sender, EventArgs e)
		{
			string strVal = ((TextBox) sender).Text;
			int iVal = 0;

			strVal = strVal.Trim();
			// Empty text stays empty; a value outside Int32, such as 3000000000, fails TryParse
			// and clears the box.
			if (strVal.Length > 0)
				if (!Int32.TryParse(strVal, out iVal))
				{
					strVal = "";
				}
			((TextBox) sender).Text = strVal;
		}

		public static void Double_Leave(object sender, EventArgs e)
		{
			string strVal = ((TextBox) sender).Text;
			double dVal = 0;

			strVal = strVal.Trim();
			if (strVal.Length > 0)
				if (!double.TryParse(strVal, out dVal))
				{
					strVal = "";
				}
			((TextBox) sender).Text = strVal;
		}

		
		public static void Double_KeyPress(
			object sender,
			System.Windows.Forms.KeyPressEventArgs e)
		{
			bool suppression = false;

			string strVal = ((TextBox) sender).Text.Trim();
			double dVal = 0;

			// A period is accepted only while the text has no comma yet and is either empty or
			// already parses as a number, and it becomes a comma. For example, typing 12 then a
			// period gives 12,.
			switch (e.KeyChar)
			{
				case '.':
					if (strVal.IndexOf(',') < 0)
					{
						if (strVal.Length > 0)
						{
							if (!double.TryParse(strVal, out dVal))
							{
								suppression = true;
							}
							else
							{
								e.KeyChar = ',';
							}
						}
						else
						{
							e.KeyChar = ',';
						}
					}
					else
					{
						suppression = true;
					}
					break;

				case ',':
					if (strVal.IndexOf(',') < 0)
					{
						if (strVal.Length > 0)
						{
							if (!double.TryParse(strVal, out dVal))
							{
								suppression = true;
							}
						}
					}
					else
					{
						suppression = true;
					}
					break;

				default:
					if ((((e.KeyChar < '0') && (e.KeyChar != '\b')) || (e.KeyChar > '9')))    //tylko dodatnie
					{
						suppression = true;
					}
					break;
			}

			e.Handled = suppression;
		}

		#endregion

		/// <summary>
		/// Unlike Trim, this also removes inner spaces, so 12 345 becomes 12345; tabs and newlines
		/// are not separators and stay.
		/// </summary>
		public static string TrimAll(string tekst)
		{
			string TekstTmp = "";
			for (int iI = 0; iI < tekst.Length; iI++)
				if (!Char.IsSeparator(tekst, iI))
					TekstTmp = TekstTmp + tekst[iI];
			return TekstTmp;
		}

	}
}
