namespace SELDAZO.AMUSE.Simulation.Visualization.Style {
	using System.Drawing;
	/// <summary>
	/// Reads values out of EA style strings and converts EA colour values
	/// </summary>
	public static class StyleUtil {
		/// <summary>
		/// Reads the integer value of a key out of a ';'-separated style string and puts the
		/// placeholder in place of that value
		/// </summary>
		/// <param name="style">The style string; left as it was when the key is absent</param>
		/// <param name="key">The key, e.g. BCol</param>
		/// <param name="placeholder">The text that replaces the value, e.g. {0}</param>
		/// <returns>The value, or -1 when the key is absent</returns>
		public static int ReadStyle(ref string style, string key, string placeholder) {
			string part = key + "=";
			int start = (";" + style).IndexOf(";" + part);
			if (start < 0) {
				return -1;
			}
			start += part.Length;
			int end = style.IndexOf(';', start);
			if (end < 0) {
				end = style.Length;
			}
			int value = int.Parse(style.Substring(start, end - start));
			style = style.Substring(0, start) + placeholder + style.Substring(end);
			return value;
		}
		/// <summary>
		/// Converts an EA colour value (BGR) to a colour; -1 gives Color.Empty
		/// </summary>
		/// <param name="color">The EA colour value</param>
		/// <returns>The colour</returns>
		public static Color IntToColor(int color) {
			if (color < 0) {
				return Color.Empty;
			}
			return ColorTranslator.FromWin32(color);
		}
		/// <summary>
		/// Converts a colour to an EA colour value (BGR); Color.Empty gives -1
		/// </summary>
		/// <param name="color">The colour</param>
		/// <returns>The EA colour value</returns>
		public static int ColorToInt(Color color) {
			if (color.IsEmpty) {
				return -1;
			}
			return ColorTranslator.ToWin32(color);
		}
	}
}
