using System.Windows;

namespace SolroRex.RalneVanDesigner.Logic.ViewModel.EventArgs
{
	/// <summary>
	/// Carries the page size the pages are rendered at.
	/// </summary>
	public sealed class PageDesiredSizeChangedEventArgs : System.EventArgs
	{
		public PageDesiredSizeChangedEventArgs(Size newSize)
		{
			NewSize = newSize;
		}

		public Size NewSize { get; private set; }
	}
}
