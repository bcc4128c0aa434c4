using System;

namespace SolroRex.RalneVanDesigner.Logic.ViewModel.EventArgs
{
	/// <summary>
	/// Carries the operation a page has completed; an empty id for an update no operation waits for.
	/// </summary>
	public sealed class OperationCompletedEventArgs : System.EventArgs
	{
		public OperationCompletedEventArgs(Guid operationId)
		{
			OperationId = operationId;
		}

		public Guid OperationId { get; private set; }
	}
}
