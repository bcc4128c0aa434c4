/*
 * Abstract base for view models tied to a dispatcher thread that raise property-change
 * notifications and offer a disposal hook. Handlers live in one delegate field that the event
 * accessors update without locks and that notification reads once; Dispose forwards to the
 * overridable OnDispose.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;
using System.ComponentModel;

namespace SolroRex.RalneVanDesigner.Logic.ViewModel
{
public abstract class ViewModelBase : DispatcherObject, INotifyPropertyChanged, IDisposable
{
	#region Membres
	private PropertyChangedEventHandler m_PropertyChanged;
	#endregion

	#region Events
	public event PropertyChangedEventHandler PropertyChanged
	{
		add
		{
			PropertyChangedEventHandler current;
			PropertyChangedEventHandler comparand = m_PropertyChanged;
			do
			{
				current = comparand;
				PropertyChangedEventHandler combined = (PropertyChangedEventHandler)Delegate.Combine(current, value);
				// CompareExchange returns the value it found, so a mismatch means another add or
				// remove changed the list meanwhile, and the loop recombines against that newer
				// list.
				comparand = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref m_PropertyChanged, combined, current);
			} while (comparand != current);
		}
		remove
		{
			PropertyChangedEventHandler current;
			PropertyChangedEventHandler comparand = m_PropertyChanged;
			do
			{
				current = comparand;
				// Removing a handler that was never added leaves the list unchanged, and the swap
				// still succeeds.
				PropertyChangedEventHandler remaining = (PropertyChangedEventHandler)Delegate.Remove(current, value);
				comparand = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref m_PropertyChanged, remaining, current);
			} while (comparand != current);
		}
	}
	#endregion

	#region Constructors
	#endregion

	#region Methodes
	#region Events
	/// <summary>
	/// Notify the PropertyChanged event
	/// </summary>
	protected void NotifyPropertyChanged(PropertyChangedEventArgs args)
	{
		// Copying the field once means a concurrent removal between the null check and the call
		// cannot cause a null invocation.
		PropertyChangedEventHandler handler = this.m_PropertyChanged;
		if (handler != null) handler(this, args);
	}
	#endregion

	#region IDisposable
	/// <summary>
	/// Dispose the ViewModel
	/// </summary>
	public void Dispose()
	{
		// Dispose has no guard, so each call runs OnDispose again.
		OnDispose();
	}

	/// <summary>
	/// Override this to release specific resources
	/// </summary>
	protected virtual void OnDispose()
	{
	}
	#endregion
	#endregion
}
}
