namespace SolroRex.RalneVanDesigner.Logic.ViewModel
{
	/// <summary>
	/// The page corner the flip corner shows at.
	/// </summary>
	public enum Position
	{
		BottomRight,
		BottomLeft,
		TopRight,
		TopLeft
	}
}
