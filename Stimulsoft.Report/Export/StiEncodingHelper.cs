using System.Collections.Generic;
using System.Text;

namespace Stimulsoft.Report.Export
{
	/// <summary>
	/// Names the encodings that a text export can be written in.
	/// </summary>
	public static class StiEncodingHelper
	{
		public static string[] GetEncodingNames()
		{
			List<string> names = new List<string>();
			names.Add(Encoding.Default.EncodingName);
			foreach (EncodingInfo info in Encoding.GetEncodings())
			{
				string name = info.GetEncoding().EncodingName;
				if (!names.Contains(name)) names.Add(name);
			}
			names.Sort();
			return names.ToArray();
		}

		/// <summary>
		/// Returns Encoding.Default for a name that no encoding has.
		/// </summary>
		public static Encoding GetEncodingFromName(string name)
		{
			foreach (EncodingInfo info in Encoding.GetEncodings())
			{
				if (info.GetEncoding().EncodingName == name) return info.GetEncoding();
			}
			return Encoding.Default;
		}
	}
}
