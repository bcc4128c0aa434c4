using System;
using System.ComponentModel;
using SolroRex.RalneVanDesigner.Logic.ViewModel.Tools;

namespace SolroRex.RalneVanDesigner.Logic.ViewModel
{
	/// <summary>
	/// A photo cell of a page.
	/// </summary>
	public sealed class PhotoContainerViewModel : ViewModelBase
	{
		#region Fields

		private static PropertyChangedEventArgs _imageChangedArgs = PropertyChangedHelper.CreateArgs<PhotoContainerViewModel>(o => o.Image);

		private static PropertyChangedEventArgs _filePathChangedArgs = PropertyChangedHelper.CreateArgs<PhotoContainerViewModel>(o => o.FilePath);

		private Uri _image;

		#endregion Fields

		#region Properties

		/// <summary>
		/// The picture shown, null for an empty cell; a Uri binds straight to an Image's Source.
		/// </summary>
		public Uri Image
		{
			get { return _image; }
			set
			{
				if (_image == value) return;

				_image = value;

				NotifyPropertyChanged(_imageChangedArgs);
				NotifyPropertyChanged(_filePathChangedArgs);
			}
		}

		/// <summary>
		/// The file of the picture shown, null for an empty cell
		/// </summary>
		public String FilePath
		{
			get { return _image != null ? _image.LocalPath : null; }
		}

		#endregion Properties
	}
}
