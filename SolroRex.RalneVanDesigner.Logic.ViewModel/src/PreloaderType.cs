namespace SolroRex.RalneVanDesigner.Logic.ViewModel
{
	/// <summary>
	/// The preloader the book shows while its pages load.
	/// </summary>
	public enum PreloaderType
	{
		Thin,
		Thick,
		None
	}
}
