using System;

namespace SolroRex.RalneVanDesigner.Logic.ViewModel
{
	/// <summary>
	/// An image file setting of the book.
	/// </summary>
	public sealed class FlashImage : FlashFile
	{
		public FlashImage(Action<string, string, bool, bool> updateValue, String name, String defaultFile, String file)
			: base(updateValue, name, defaultFile, file)
		{
		}
	}
}
