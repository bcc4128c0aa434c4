using System;

namespace SolroRex.RalneVanDesigner.Logic.ViewModel.EventArgs
{
	/// <summary>
	/// Carries the files dropped on a page, or those of them placed in its cells.
	/// </summary>
	public sealed class FilesDroppedEventArgs : System.EventArgs
	{
		public FilesDroppedEventArgs(String[] files)
		{
			Files = files;
		}

		public String[] Files { get; private set; }
	}
}
