using System.ComponentModel;
using System.Windows.Media;

namespace SolroRex.RalneVanDesigner.UI.Controls.ColorPicker.Utilities
{
	/// <summary>
	/// A color that reports every assignment, even of the same value, so listeners can re-derive
	/// what depends on it.
	/// </summary>
	public class NotifiedColor : INotifyPropertyChanged
	{
		private Color color;

		public NotifiedColor()
			: this(0, 0, 0)
		{
		}

		public NotifiedColor(byte r, byte g, byte b)
		{
			color = Color.FromRgb(r, g, b);
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public Color Color
		{
			get { return color; }
			set
			{
				color = value;
				var handler = PropertyChanged;
				if (handler != null)
					handler(this, new PropertyChangedEventArgs("Color"));
			}
		}

		public byte A
		{
			get { return color.A; }
		}
	}
}
