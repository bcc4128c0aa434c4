/*
 * Converts between RGB and HSV, with hue in degrees from 0 up to 360 and with saturation and value
 * taken from the channel maximum and minimum. Rgb2Hsv combines Rgb2H with those two. H2Rgb
 * rebuilds the fully saturated, full-value colour of a hue, which is what the colour map draws at
 * its right end.
 */
using System;
using System.Windows.Media;

namespace SolroRex.RalneVanDesigner.UI.Controls.ColorPicker.Utilities
{
	/// <summary>
	/// Source: http://en.wikipedia.org/wiki/HSV_color_space
	/// </summary>
	internal static class Rgb2HsvConverter
	{
		public static HSV Rgb2Hsv(Color color)
		{
			var rgb = new RGB(color);
			return Rgb2Hsv(rgb);
		}

		public static HSV Rgb2Hsv(RGB rgb)
		{
			double max = Math.Max(rgb.R, Math.Max(rgb.G, rgb.B));
			double min = Math.Min(rgb.R, Math.Min(rgb.G, rgb.B));

			double h = Rgb2H(rgb);
			double s;
			if (max == 0.0)
			{
				s = 0.0;
			}
			else
			{
				s = 1.0 - (min / max);
			}
			double v = max;

			return new HSV { H = h, S = s, V = v };
		}

		public static Color H2Rgb(double h)
		{
			var hsv = new HSV(h, 1.0, 1.0);
			var rgb = Hsv2Rgb(hsv);
			return Color.FromRgb((byte)(rgb.R * 255.0), (byte)(rgb.G * 255.0), (byte)(rgb.B * 255.0));
		}

		public static double Color2H(Color color)
		{
			var rgb = new RGB(color);
			return Rgb2H(rgb);
		}

		public static double Rgb2H(RGB rgb)
		{
			var h = 0.0;

			double max = Math.Max(rgb.R, Math.Max(rgb.G, rgb.B));
			double min = Math.Min(rgb.R, Math.Min(rgb.G, rgb.B));

			if (max == min)
			{
				h = 0.0;
			}
			else if (max == rgb.R)
			{
				// Red-max hues lie in -60..60 before the correction, so % 360 leaves them
				// unchanged, and the G < B case adds 360. For example, R at maximum, B halfway and
				// G at 0 gives -30, stored as 330.
				h = 60.0 * ((rgb.G - rgb.B) / (max - min)) % 360.0;
				if (rgb.G < rgb.B)
					h = 360.0 + h;
			}
			else if (max == rgb.G)
			{
				h = 60.0 * ((rgb.B - rgb.R) / (max - min)) + 120.0;
			}
			else if (max == rgb.B)
			{
				h = 60.0 * ((rgb.R - rgb.G) / (max - min)) + 240.0;
			}

			return h;
		}

		public static RGB Hsv2Rgb(HSV hsv)
		{
			// hi is the 60-degree sector, with % 6 sending 360 back to sector 0; p, q and t are
			// the low, falling and rising channel values within that sector.
			double hi = Math.Floor(hsv.H / 60.0) % 6;
			double f = hsv.H / 60.0 - Math.Floor(hsv.H / 60.0);
			double p = hsv.V * (1 - hsv.S);
			double q = hsv.V * (1 - f * hsv.S);
			double t = hsv.V * (1 - (1 - f) * hsv.S);

			var rgb = new RGB();

			if (hi == 0)
			{
				rgb.R = hsv.V;
				rgb.G = t;
				rgb.B = p;
			}
			else if (hi == 1)
			{
				rgb.R = q;
				rgb.G = hsv.V;
				rgb.B = p;
			}
			else if (hi == 2)
			{
				rgb.R = p;
				rgb.G = hsv.V;
				rgb.B = t;
			}
			else if (hi == 3)
			{
				rgb.R = p;
				rgb.G = q;
				rgb.B = hsv.V;
			}
			else if (hi == 4)
			{
				rgb.R = t;
				rgb.G = p;
				rgb.B = hsv.V;
			}
			else if (hi == 5)
			{
				rgb.R = hsv.V;
				rgb.G = p;
				rgb.B = q;
			}

			return rgb;
		}

		public static Color Hsv2RgbColor(HSV hsv)
		{
			var rgb = Hsv2Rgb(hsv);
			// Unlike H2Rgb, which truncates, Convert.ToByte rounds to the nearest byte and throws
			// when the result falls outside the byte range.
			return Color.FromRgb(Convert.ToByte(rgb.R * 255.0), Convert.ToByte(rgb.G * 255.0), Convert.ToByte(rgb.B * 255.0));
		}
	}
}
