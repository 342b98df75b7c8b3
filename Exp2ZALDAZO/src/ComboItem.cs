/*
 * Pairs a display text with any value for list controls; ToString returns only the text, so a
 * ComboBox shows Text while code reads Value.
 */
using System;

namespace Exp2ZALDAZO
{
	public class ComboItem
	{
		private Object _Value;
		private string _Text = string.Empty;
		
		public ComboItem() {}
		
		public ComboItem(string text) 
		{
			_Text = text;
		}
		
		public ComboItem(string text, object val)
		{
			_Text = text;
			_Value = val;
		}	

		public string Text 
		{
			get { return _Text; }
			set { _Text = value; }
		}

		public Object Value 
		{
			get { return _Value; }
			set { _Value = value; }
		}
		
		public override string ToString() 
		{
			return _Text;
		}
	}
}
