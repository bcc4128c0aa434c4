using System;

namespace SolroRex.RalneVanDesigner.Logic.ViewModel
{
	/// <summary>
	/// A sound file setting of the book.
	/// </summary>
	public sealed class FlashSound : FlashFile
	{
		public FlashSound(Action<string, string, bool, bool> updateValue, String name, String defaultFile, String file)
			: base(updateValue, name, defaultFile, file)
		{
		}
	}
}
