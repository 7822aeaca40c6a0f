/*
 * Saves and restores a form's location and size as one string, keyed by the form's type;
 * SetRemValue reads the parts in the order GetRemValue writes them.
 */
using System.Windows.Forms;
using System.Drawing;

namespace TorsaRen.Extend.ControlEx
{
	public class DefMemoryFormImpl:IMemoryForm
	{
		private Form form;

		public DefMemoryFormImpl(Form fm)
		{
			Fm = fm;
		}

		public Form Fm
		{
			get => form;
            private set => form = value;
		}

		#region IMemoryForm

		public bool IgnoreRem { get; set; }

		public string GetIdentify()
		{
			// The key depends only on the form's type, so every instance of one form class shares
			// a saved value.
			return Fm.GetType().FullName.GetHashCode().ToString();
		}

		public string GetRemValue()
		{
			return ExDrawing.PointToStr(Fm.Location) + ExDrawing.SizeToStr(Fm.Size);
		}

		public void SetRemValue(string RemValue)
		{
			SetRemValue(RemValue, false);
		}
		
		public void SetRemValue(string RemValue, bool onlySize)
		{
			Point point = ExDrawing.GetPointFromStr(ExString.Cut(ref RemValue, 16));
			Size size = ExDrawing.GetSizeFromStr(ExString.Cut(ref RemValue, 16));
			if (!onlySize)
				Fm.Location = point;
			// Size is skipped for fixed borders and when either stored dimension is zero.
			if (Fm.FormBorderStyle != FormBorderStyle.Fixed3D 
				&& Fm.FormBorderStyle != FormBorderStyle.FixedDialog
				&& Fm.FormBorderStyle != FormBorderStyle.FixedSingle
				&& Fm.FormBorderStyle != FormBorderStyle.FixedToolWindow
				&& size.Width!=0 && size.Height!=0)
				Fm.Size = size;
			// A window off the primary screen's working area moves back to 0; for example, Left =
			// -5 becomes 0.
			if (Fm.Left < 0 || Fm.Left > Screen.PrimaryScreen.WorkingArea.Width) Fm.Left = 0;
			if (Fm.Top < 0 || Fm.Top > Screen.PrimaryScreen.WorkingArea.Height - 30) Fm.Top = 0;
		}

		#endregion
	}
}
