/*
 * Holds a book file setting: assigning File stores the path, reports it by name through the update
 * callback and then notifies listeners, and any failure puts the previous path back.
 */
using System;
using System.ComponentModel;

namespace SolroRex.RalneVanDesigner.Logic.ViewModel
{
	/// <summary>
	/// A file setting of the book: the file it starts with and the file it holds now.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class FlashFile : INotifyPropertyChanged
	{
		#region Fields

		private readonly Action<string, string, bool, bool> _updateValue;

		private readonly String _name;

		private String _file;

		#endregion Fields

		#region Constructors

		protected FlashFile(Action<string, string, bool, bool> updateValue, String name, String defaultFile, String file)
		{
			_updateValue = updateValue;
			_name = name;
			DefaultFile = defaultFile;
			_file = file;
		}

		#endregion Constructors

		public event PropertyChangedEventHandler PropertyChanged;

		#region Properties

		public String DefaultFile { get; private set; }

		public String File
		{
			get { return _file; }
			set
			{
				String oldValue = _file;
				_file = value;
				try
				{
					// String.Format turns a null path into an empty string, so the callback never
					// receives null; both flags go out as false.
					_updateValue.Invoke(_name, String.Format(@"{0}", value), false, false);
					PropertyChangedEventHandler handler = PropertyChanged;
					if (handler != null)
						handler(this, new PropertyChangedEventArgs("File"));
				}
				catch
				{
					// The exception is swallowed once the old path is restored, so assigning File
					// never throws.
					_file = oldValue;
				}
			}
		}

		#endregion Properties

		public override String ToString()
		{
			// Gives the current path, which may be null.
			return _file;
		}
	}
}
