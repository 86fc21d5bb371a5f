namespace Stimulsoft.Base.Localization
{
	/// <summary>
	/// The texts of the user interface, in English.
	/// </summary>
	public static class StiLocalization
	{
		public static class Export
		{
			public static string title = "Export";
			public static string Settings = "Export settings";
			public static string OpenAfterExport = "Open after export";
			public static string Zoom = "Zoom";
			public static string Color = "Color";
			public static string ImageType = "Type";
			public static string ImageCutEdges = "Cut edges";
			public static string ImageGrayscale = "Grayscale";
			public static string ImageMonochrome = "Monochrome";
			public static string CodePage = "Code page";
			public static string ExportMode = "Export mode";
			public static string ExportModeFrame = "Frame";
			public static string ExportModeWinWord = "Text (WinWord)";
			public static string ExportModeTabbedText = "Tabbed text";
			public static string Encoding = "Encoding";
			public static string TxtDrawBorder = "Draw border";
			public static string TxtBorderType = "Border type";
			public static string TxtBorderTypeSimple = "Simple";
			public static string TxtBorderTypeSingle = "Unicode single";
			public static string TxtBorderTypeDouble = "Unicode double";
			public static string TxtKillSpaceLines = "Kill space lines";
			public static string TxtPutFeedPageCode = "Put feed page code";
			public static string X = "X";
			public static string Y = "Y";
			public static string RangePage = "Page range";
			public static string RangeAll = "All";
			public static string RangeCurrentPage = "Current page";
			public static string RangePages = "Pages:";
			public static string RangeHint = "Page numbers or ranges separated by commas, such as 1,3-5";
			public static string ExportTypeBmpFile = "BMP image...";
			public static string ExportTypeGifFile = "GIF image...";
			public static string ExportTypeJpegFile = "JPEG image...";
			public static string ExportTypePngFile = "PNG image...";
			public static string ExportTypeTiffFile = "TIFF image...";
			public static string ExportTypeMetafile = "Metafile...";
			public static string ExportTypeXmlFile = "XML file...";
			public static string ExportTypeTxtFile = "Text file...";
			public static string ExportTypeRtfFile = "RTF file...";
		}

		public static class FileFilters
		{
			public static string BmpFiles = "BMP images (*.bmp)|*.bmp";
			public static string GifFiles = "GIF images (*.gif)|*.gif";
			public static string JpegFiles = "JPEG images (*.jpg)|*.jpg";
			public static string PngFiles = "PNG images (*.png)|*.png";
			public static string TiffFiles = "TIFF images (*.tif)|*.tif";
			public static string EmfFiles = "Metafiles (*.emf)|*.emf";
			public static string XmlFiles = "XML files (*.xml)|*.xml";
			public static string TxtFiles = "Text files (*.txt)|*.txt";
			public static string RtfFiles = "RTF files (*.rtf)|*.rtf";
		}

		public static class Buttons
		{
			public static string Ok = "OK";
			public static string Cancel = "Cancel";
		}
	}
}
