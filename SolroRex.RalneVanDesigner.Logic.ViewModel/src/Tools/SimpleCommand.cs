using System;
using System.Windows.Input;

namespace SolroRex.RalneVanDesigner.Logic.ViewModel.Tools
{
	/// <summary>
	/// A command over an action and an optional condition; it may always run when no condition is given.
	/// </summary>
	public sealed class SimpleCommand : ICommand
	{
		#region Fields

		private readonly Action<Object> _execute;

		private readonly Func<Object, Boolean> _canExecute;

		#endregion Fields

		#region Constructors

		public SimpleCommand(Action<Object> execute, Func<Object, Boolean> canExecute = null)
		{
			_execute = execute;
			_canExecute = canExecute;
		}

		#endregion Constructors

		#region ICommand

		/// <summary>
		/// WPF asks again whenever it suggests a requery, so the condition is read afresh.
		/// </summary>
		public event EventHandler CanExecuteChanged
		{
			add { CommandManager.RequerySuggested += value; }
			remove { CommandManager.RequerySuggested -= value; }
		}

		public Boolean CanExecute(Object parameter)
		{
			return _canExecute == null || _canExecute(parameter);
		}

		public void Execute(Object parameter)
		{
			_execute(parameter);
		}

		#endregion ICommand
	}
}
