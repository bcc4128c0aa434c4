using System;

namespace SolroRex.RalneVanDesigner.Logic.ViewModel.EventArgs
{
	/// <summary>
	/// Carries a photo taken out of a page's cell.
	/// </summary>
	public sealed class PhotoNotUsedEventArgs : System.EventArgs
	{
		public PhotoNotUsedEventArgs(String removedPhotoPath)
		{
			RemovedPhotoPath = removedPhotoPath;
		}

		public String RemovedPhotoPath { get; private set; }
	}
}
