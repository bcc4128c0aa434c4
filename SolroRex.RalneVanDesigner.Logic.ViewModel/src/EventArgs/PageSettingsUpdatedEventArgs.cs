using System;

namespace SolroRex.RalneVanDesigner.Logic.ViewModel.EventArgs
{
	/// <summary>
	/// Carries whether the changed book setting changes the look of the pages.
	/// </summary>
	public sealed class PageSettingsUpdatedEventArgs : System.EventArgs
	{
		public PageSettingsUpdatedEventArgs(Boolean isVisualParameter)
		{
			IsVisualParameter = isVisualParameter;
		}

		public Boolean IsVisualParameter { get; private set; }
	}
}
