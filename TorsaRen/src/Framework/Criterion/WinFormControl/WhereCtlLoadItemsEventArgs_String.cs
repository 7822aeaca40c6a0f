/*
 * Closes the generic load-items event arguments over string, giving LoadItems a concrete argument
 * type.
 */
using System.Drawing.Design;
using System.Windows.Forms;

namespace TorsaRen.Framework.Criterion.WinFormControl
{
    public class WhereCtlLoadItemsEventArgs_String : WhereCtlLoadItemsEventArgs<string>
	{
		public WhereCtlLoadItemsEventArgs_String()
			: base()
		{
		}
	}
}
