namespace Stimulsoft.Report.Components
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Xml.Serialization;

	using Stimulsoft.Base.Drawing;
	using Stimulsoft.Report.Units;

	/// <summary>
	/// A page: its size and margins in its unit, and its text components placed inside the margins.
	/// </summary>
	[XmlType("Page")]
	public class StiPage
	{
		public StiPage()
		{
			Width = 21;
			Height = 29.7;
			Margins = new StiMargins();
			Components = new List<StiText>();
		}

		[XmlIgnore, Browsable(false)]
		public StiReport Report { get; set; }

		[XmlAttribute]
		public StiReportUnitType ReportUnit { get; set; }

		[Browsable(false)]
		public StiUnit Unit
		{
			get
			{
				return StiUnit.GetUnit(ReportUnit);
			}
		}

		[XmlAttribute]
		public double Width { get; set; }

		[XmlAttribute]
		public double Height { get; set; }

		/// <summary>
		/// The whole page in its unit.
		/// </summary>
		[Browsable(false)]
		public RectangleF DisplayRectangle
		{
			get
			{
				return new RectangleF(0, 0, (float)Width, (float)Height);
			}
		}

		public StiMargins Margins { get; set; }

		public List<StiText> Components { get; set; }

		/// <summary>
		/// Draws the page scaled by Report.Info.Zoom: a hundredth of an inch is one pixel at zoom 1.
		/// </summary>
		public void Paint(Graphics g)
		{
			g.FillRectangle(Brushes.White, 0, 0, ToPixels(Width), ToPixels(Height));
			using (Font font = new Font(FontFamily.GenericSansSerif, (float)(14 * Report.Info.Zoom), GraphicsUnit.Pixel))
			{
				foreach (StiText text in Components)
				{
					RectangleF rect = new RectangleF(ToPixels(Margins.Left + text.Left), ToPixels(Margins.Top + text.Top), ToPixels(text.Width), ToPixels(text.Height));
					g.DrawString(text.Text, font, Brushes.Black, rect);
					if ((text.Border & StiBorderSides.Left) != 0) g.DrawLine(Pens.Black, rect.Left, rect.Top, rect.Left, rect.Bottom);
					if ((text.Border & StiBorderSides.Right) != 0) g.DrawLine(Pens.Black, rect.Right, rect.Top, rect.Right, rect.Bottom);
					if ((text.Border & StiBorderSides.Top) != 0) g.DrawLine(Pens.Black, rect.Left, rect.Top, rect.Right, rect.Top);
					if ((text.Border & StiBorderSides.Bottom) != 0) g.DrawLine(Pens.Black, rect.Left, rect.Bottom, rect.Right, rect.Bottom);
				}
			}
		}

		private float ToPixels(double value)
		{
			return (float)(Unit.ConvertToHInches(value) * Report.Info.Zoom);
		}
	}

	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class StiMargins
	{
		public StiMargins()
		{
			Left = Right = Top = Bottom = 1;
		}

		[XmlAttribute]
		public double Left { get; set; }

		[XmlAttribute]
		public double Right { get; set; }

		[XmlAttribute]
		public double Top { get; set; }

		[XmlAttribute]
		public double Bottom { get; set; }
	}

	/// <summary>
	/// A text component: its place and size inside the page's margins, its text and border sides.
	/// </summary>
	[XmlType("Text")]
	public class StiText
	{
		public StiText()
		{
			Width = 5;
			Height = 1;
			Text = "";
		}

		[XmlAttribute]
		public double Left { get; set; }

		[XmlAttribute]
		public double Top { get; set; }

		[XmlAttribute]
		public double Width { get; set; }

		[XmlAttribute]
		public double Height { get; set; }

		[XmlAttribute]
		public StiBorderSides Border { get; set; }

		[XmlText]
		public string Text { get; set; }
	}
}
