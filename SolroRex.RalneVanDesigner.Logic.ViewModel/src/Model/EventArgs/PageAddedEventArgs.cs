/*
 * Carries each page that PageRepository.AddPages has just appended to its list.
 */
namespace SolroRex.RalneVanDesigner.Logic.Model.EventArgs
{
	public sealed class PageAddedEventArgs : System.EventArgs
	{
		public PageAddedEventArgs(Page newPage)
		{
			NewPage = newPage;
		}

		public Page NewPage { get; private set; }
	}
}
