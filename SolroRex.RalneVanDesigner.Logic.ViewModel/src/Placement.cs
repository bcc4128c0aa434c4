namespace SolroRex.RalneVanDesigner.Logic.ViewModel
{
	/// <summary>
	/// How the background image is placed on a page.
	/// </summary>
	public enum Placement
	{
		Stretch,
		Center,
		Tile
	}
}
