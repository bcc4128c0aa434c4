/*
 * Maps between a hue and a square of colours. Across a row, the colour runs from a grey level on
 * the left to the hue scaled by that same level on the right, and the level falls from full at the
 * top to black at the bottom. GetColorMap renders the square as a bitmap, and GetColor evaluates
 * the same formula at one point. GetPosition goes the other way, placing a colour by HSV
 * saturation along X and value along Y and returning its pure hue.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace SolroRex.RalneVanDesigner.UI.Controls.ColorPicker.Utilities
{
	internal class ColorMapData
	{
		public Image GetColorMap(Color hColor, int width, int height)
		{
			PixelFormat pf = PixelFormats.Rgb24;
			// Rgb24 uses 3 bytes per pixel, so the stride is exactly width*3 and i % rawStride ==
			// 0 marks each row start; width 100 gives stride 300, so i = 300 begins row 1.
			int rawStride = (width * pf.BitsPerPixel + 7) / 8;
			var rawImage = new byte[rawStride * height];
			int r = -1, c = -1;
			var endColor0 = Color.FromRgb(0, 0, 0);
			var endColor1 = Color.FromRgb(0, 0, 0);
			for (int i = 0; i < rawImage.Length; i += 3)
			{
				if (i%rawStride == 0)
				{
					// start new row
					c++;
					r = -1;

					// start of row color
					double locationRow = c/(double) height;
					// Row c sets both ends: the left end is white darkened by c/height, and the
					// right end is hColor darkened by the same factor.
					endColor0.R = (byte) (255.0 + locationRow*(0.0 - 255.0));
					endColor0.G = (byte) (255.0 + locationRow*(0.0 - 255.0));
					endColor0.B = (byte) (255.0 + locationRow*(0.0 - 255.0));

					// end of row color
					endColor1.R = (byte) (hColor.R + locationRow*(0.0 - hColor.R));
					endColor1.G = (byte) (hColor.G + locationRow*(0.0 - hColor.G));
					endColor1.B = (byte) (hColor.B + locationRow*(0.0 - hColor.B));
				}

				r++;
				double location = r/(double) width;
				rawImage[i] = (byte) (endColor0.R + location*(endColor1.R - endColor0.R));
				rawImage[i + 1] = (byte) (endColor0.G + location*(endColor1.G - endColor0.G));
				rawImage[i + 2] = (byte) (endColor0.B + location*(endColor1.B - endColor0.B));
			}

			var bitmap = BitmapSource.Create(
				width,
				height,
				96,
				96,
				pf,
				null,
				rawImage,
				rawStride);

			var image = new System.Windows.Controls.Image();
			image.Stretch = System.Windows.Media.Stretch.Fill;
			image.Source = bitmap;

			return image;
		}

		public Color GetColor(Color hColor, Point position, int width, int height)
		{
			var endColor0 = Color.FromRgb(0, 0, 0);
			var endColor1 = Color.FromRgb(0, 0, 0);
			var selectedColor = Color.FromRgb(0, 0, 0);

			// start of column color
			double locationRow = position.Y/height;
			endColor0.R = (byte) (255.0 + locationRow*(0.0 - 255.0));
			endColor0.G = (byte) (255.0 + locationRow*(0.0 - 255.0));
			endColor0.B = (byte) (255.0 + locationRow*(0.0 - 255.0));

			// end of column color
			endColor1.R = (byte) (hColor.R + locationRow*(0.0 - hColor.R));
			endColor1.G = (byte) (hColor.G + locationRow*(0.0 - hColor.G));
			endColor1.B = (byte) (hColor.B + locationRow*(0.0 - hColor.B));

			// calculate row color
			double locationColumn = position.X/width;
			// For example, hue (255, 0, 0) at (50, 0) in a 100×100 map: the row ends are white and
			// red, and halfway gives (255, 127, 127).
			selectedColor.R = (byte) (endColor0.R + locationColumn*(endColor1.R - endColor0.R));
			selectedColor.G = (byte) (endColor0.G + locationColumn*(endColor1.G - endColor0.G));
			selectedColor.B = (byte) (endColor0.B + locationColumn*(endColor1.B - endColor0.B));

			return selectedColor;
		}

		public Point GetPosition(out Color hColor, int width, int height, Color selectedColor)
		{
			var position = new Point();

			// get percentage of point
			var hsvColor = Rgb2HsvConverter.Rgb2Hsv(selectedColor);
			// use base color of 'hue' as the color to display in ColorMap
			hColor = Rgb2HsvConverter.H2Rgb(hsvColor.H);

			// convert to location coordinates
			position.X = hsvColor.S*width;
			// V = 1 lands on the top row and S = 1 on the right edge.
			position.Y = height - (hsvColor.V*height);

			return position;
		}
	}
}
