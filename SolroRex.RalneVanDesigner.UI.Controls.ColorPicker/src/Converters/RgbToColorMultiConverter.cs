/*
 * Builds a Color from a space-separated parameter in A, R, G, B slot order. A numeric token sets
 * its own slot, and a channel name (A, R, G or B) takes the next bound value, which must be a
 * boxed byte.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace SolroRex.RalneVanDesigner.UI.Controls.ColorPicker.Converters
{
	public class RgbToColorMultiConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			byte[] bytes = new byte[4];
			string param = (string) parameter;
			var paramStrings = param.Split(' ');
			int valueIndex = 0;
			for (int i = 0; i < paramStrings.Length; i++)
			{
				// A failed TryParse still writes 0 to slot i, so a name placed in another
				// channel's slot also zeroes that slot. "255 R G B" gives an opaque colour from
				// three values.
				if (!byte.TryParse(paramStrings[i], out bytes[i]))
				{
					// maybe a named channel (A, R, G or B)
					if (paramStrings[i] == "A")
					{
						bytes[0] = (byte)values[valueIndex];
						valueIndex++;
					}
					else if (paramStrings[i] == "R")
					{
						bytes[1] = (byte)values[valueIndex];
						valueIndex++;
					}
					else if (paramStrings[i] == "G")
					{
						bytes[2] = (byte)values[valueIndex];
						valueIndex++;
					}
					else if (paramStrings[i] == "B")
					{
						bytes[3] = (byte)values[valueIndex];
						valueIndex++;
					}
				}
			}

			return Color.FromArgb(bytes[0], bytes[1], bytes[2], bytes[3]);
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
