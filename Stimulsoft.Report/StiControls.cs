namespace Stimulsoft.Controls
{
	using System.Drawing;
	using System.Windows.Forms;

	public class StiButton : Button
	{
	}

	public class StiCheckBox : CheckBox
	{
	}

	public class StiComboBox : ComboBox
	{
	}

	public class StiTextBox : TextBox
	{
	}

	public class StiRadioButton : RadioButton
	{
		public bool Flat
		{
			get
			{
				return FlatStyle == FlatStyle.Flat;
			}
			set
			{
				FlatStyle = value ? FlatStyle.Flat : FlatStyle.Standard;
			}
		}
	}

	/// <summary>
	/// A panel under a line, such as the row of a dialog's buttons.
	/// </summary>
	public class StiGroupLine : Panel
	{
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.DrawLine(SystemPens.ControlDark, 4, 0, Width - 4, 0);
		}
	}

	/// <summary>
	/// A group box that, with AllowCollapse, opens and closes by a click on its caption.
	/// </summary>
	public class StiGroupBox : GroupBox
	{
		private int collapsedHeight;
		private bool collapsed;

		public bool AllowCollapse { get; set; }

		/// <summary>
		/// Collapsed, only the caption shows.
		/// </summary>
		public bool Collapsed
		{
			get
			{
				return collapsed;
			}
			set
			{
				collapsed = value;
				foreach (Control control in Controls) control.Visible = !value;
			}
		}

		/// <summary>
		/// The height when open.
		/// </summary>
		public int ResHeight { get; set; }

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			e.Control.Visible = !collapsed;
		}

		/// <summary>
		/// A click on the caption opens the box to ResHeight, making its form taller by as much,
		/// or closes it back.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (!AllowCollapse || e.Y > FontHeight) return;
			if (Collapsed) collapsedHeight = Height;
			int delta = (Collapsed ? ResHeight : collapsedHeight) - Height;
			Collapsed = !Collapsed;
			Height += delta;
			FindForm().Height += delta;
		}
	}
}
