namespace SolroRex.RalneVanDesigner.UI.Controls.ColorPicker.Utilities
{
	/// <summary>
	/// Hue in degrees, saturation and value from 0 to 1.
	/// </summary>
	internal class HSV
	{
		public HSV()
		{
		}

		public HSV(double h, double s, double v)
		{
			H = h;
			S = s;
			V = v;
		}

		public double H { get; set; }

		public double S { get; set; }

		public double V { get; set; }
	}
}
