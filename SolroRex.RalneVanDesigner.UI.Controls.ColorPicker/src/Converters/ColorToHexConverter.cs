/*
 * Converts between a WPF Color and hex text for two-way binding, showing #RRGGBB and accepting six
 * or eight hex digits with any other characters ignored.
 */
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Data;
using System.Windows.Media;

namespace SolroRex.RalneVanDesigner.UI.Controls.ColorPicker.Converters
{
	[ValueConversion(typeof(Color), typeof(string))]
	public class ColorToHexConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Color.ToString gives #AARRGGBB, and removing the two characters after '#' drops
			// alpha: opaque red "#FFFF0000" becomes "#FF0000".
			return ((Color) value).ToString().Remove(1, 2);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// remove any non-hex characters
			var hexString = (string) value;
			var hexRegex = new Regex(@"[abcdefABCDEF\d]+", RegexOptions.Compiled);
			var tempHexString = new StringBuilder();
			foreach (char c in hexString.ToCharArray())
			{
				if (hexRegex.IsMatch(c.ToString()))
					tempHexString.Append(c);
			}
			hexString = tempHexString.ToString();

			string r = string.Empty;
			string g = string.Empty;
			string b = string.Empty;
			string a = "FF";

			// Six digits are read as RRGGBB with alpha FF, and eight as AARRGGBB. For example,
			// "#80 12ab34" filters to "8012ab34" and yields alpha 0x80.
			if (hexString.Length == 6)
			{
				r = hexString.Substring(0, 2);
				g = hexString.Substring(2, 2);
				b = hexString.Substring(4, 2);
			}
			else if (hexString.Length == 8)
			{
				a = hexString.Substring(0, 2);
				r = hexString.Substring(2, 2);
				g = hexString.Substring(4, 2);
				b = hexString.Substring(6, 2);
			}

			// Any other length leaves a channel string empty, so int.Parse throws, the catch
			// swallows it and opaque black is returned.
			var color = Color.FromArgb(255, 0, 0, 0);
			
			try
			{
				int tempA = int.Parse(a, NumberStyles.HexNumber);
				int tempR = int.Parse(r, NumberStyles.HexNumber);
				int tempG = int.Parse(g, NumberStyles.HexNumber);
				int tempB = int.Parse(b, NumberStyles.HexNumber);

				color = Color.FromArgb((byte)tempA, (byte)tempR, (byte)tempG, (byte)tempB);
			}
			catch
			{
			}

			return color;
		}
	}
}
