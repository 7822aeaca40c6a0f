/*
 * Event arguments carrying a string Text and a Cancel flag that handlers can set.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;

namespace TorsaRen.Framework.Criterion.WinFormControl
{
	public class WhereStringEventArgs : EventArgs
	{
		public bool Cancel { get; set; }

		public string Text { 
			get; 
			set; 
		}
	}
}
