namespace SolroRex.RalneVanDesigner.Logic.ViewModel
{
	/// <summary>
	/// When the book shows a page corner that invites a flip.
	/// </summary>
	public enum CornerStyle
	{
		Manual,
		FirstPage,
		EachPage
	}
}
