/*
 * Holds a width and a height setting, each with its own reported name and inclusive bounds. Both
 * setters go through SetValue, which rejects a value out of range, stores the new value, reports
 * it through the update callback and notifies listeners. If reporting or notifying fails, it
 * restores the old value.
 */
using System;
using System.ComponentModel;

namespace SolroRex.RalneVanDesigner.Logic.ViewModel
{
	/// <summary>
	/// A width and a height setting of the book, each kept within its own bounds.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed class IntSize : INotifyPropertyChanged
	{
		#region Fields

		private readonly Action<string, string, bool, bool> _updateValue;

		private readonly String _widthName;

		private readonly Int32 _minimumWidth;

		private readonly Int32 _maximumWidth;

		private readonly String _heightName;

		private readonly Int32 _minimumHeight;

		private readonly Int32 _maximumHeight;

		private Int32 _width;

		private Int32 _height;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// The starting width and height are stored without being checked against their bounds.
		/// </summary>
		public IntSize(Action<string, string, bool, bool> updateValue,
			String widthName, Int32 width, Int32 minimumWidth, Int32 maximumWidth,
			String heightName, Int32 height, Int32 minimumHeight, Int32 maximumHeight)
		{
			_updateValue = updateValue;
			_widthName = widthName;
			_width = width;
			_minimumWidth = minimumWidth;
			_maximumWidth = maximumWidth;
			_heightName = heightName;
			_height = height;
			_minimumHeight = minimumHeight;
			_maximumHeight = maximumHeight;
		}

		#endregion Constructors

		public event PropertyChangedEventHandler PropertyChanged;

		#region Properties

		public Int32 Width
		{
			get { return _width; }
			set { SetValue(ref _width, value, _minimumWidth, _maximumWidth, _widthName, "Width"); }
		}

		public Int32 Height
		{
			get { return _height; }
			set { SetValue(ref _height, value, _minimumHeight, _maximumHeight, _heightName, "Height"); }
		}

		#endregion Properties

		#region Methods

		public override String ToString()
		{
			// For example, width 800 and height 600 give "800 x 600".
			return _width + " x " + _height;
		}

		/// <summary>
		/// Stores a value within its bounds, reports it and tells listeners; the old value comes
		/// back when the report fails.
		/// </summary>
		private void SetValue(ref Int32 field, Int32 value, Int32 minimum, Int32 maximum, String name, String propertyName)
		{
			// Bounds are inclusive: with minimum 100 and maximum 2000, 2000 is stored, while 2001
			// throws before the field changes.
			if (value < minimum || value > maximum)
				throw new ArgumentOutOfRangeException("value", value, String.Format("Must be from {0} to {1}.", minimum, maximum));

			Int32 oldValue = field;
			field = value;
			try
			{
				// The value is reported under the setting's own width or height name, while
				// listeners get "Width" or "Height".
				_updateValue.Invoke(name, value.ToString(), false, false);
				PropertyChangedEventHandler handler = PropertyChanged;
				if (handler != null)
					handler(this, new PropertyChangedEventArgs(propertyName));
			}
			catch
			{
				// Here the exception is swallowed, so the setter returns normally with the old
				// value in place; only the range check lets an exception escape.
				field = oldValue;
			}
		}

		#endregion Methods
	}
}
