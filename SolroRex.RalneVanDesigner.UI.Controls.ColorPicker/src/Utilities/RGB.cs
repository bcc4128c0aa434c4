using System.Windows.Media;

namespace SolroRex.RalneVanDesigner.UI.Controls.ColorPicker.Utilities
{
	/// <summary>
	/// Red, green and blue from 0 to 1.
	/// </summary>
	internal class RGB
	{
		public RGB()
		{
		}

		public RGB(Color color)
		{
			R = color.R / 255.0;
			G = color.G / 255.0;
			B = color.B / 255.0;
		}

		public double R { get; set; }

		public double G { get; set; }

		public double B { get; set; }
	}
}
