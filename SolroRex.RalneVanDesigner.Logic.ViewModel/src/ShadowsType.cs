namespace SolroRex.RalneVanDesigner.Logic.ViewModel
{
	/// <summary>
	/// Which static shadows the book's pages show.
	/// </summary>
	public enum ShadowsType
	{
		Light,
		Dark,
		None
	}
}
