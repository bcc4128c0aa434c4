/*
 * One-way multi-binding converter returning the HSV saturation, 1 - min/max or 0 for black, of the
 * colour built from three R, G, B values.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using SolroRex.RalneVanDesigner.UI.Controls.ColorPicker.Utilities;

namespace SolroRex.RalneVanDesigner.UI.Controls.ColorPicker.Converters
{
	[ValueConversion(typeof(Color), typeof(double))]
	public class ColorToSaturationConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			var color = Color.FromRgb(
				System.Convert.ToByte(values[0]),
				System.Convert.ToByte(values[1]),
				System.Convert.ToByte(values[2]));

			// Pure grey gives 0, and any colour with a zero channel gives 1, for example (255,
			// 128, 0).
			return Rgb2HsvConverter.Rgb2Hsv(color).S;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
