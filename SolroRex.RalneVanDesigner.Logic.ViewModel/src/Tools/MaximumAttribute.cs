/*
 * Holds one double upper bound as attribute metadata; the constructor stores it, and the public
 * setter can replace it later.
 */
using System;

namespace SolroRex.RalneVanDesigner.Logic.ViewModel.Tools
{
	public sealed class MaximumAttribute : Attribute
	{
		#region Constructors

		public MaximumAttribute(double value)
		{
			this.Maximum = value;
		}

		#endregion

		#region Maximum

		private double _Maximum;
		public double Maximum
		{
			get { return this._Maximum; }
			set { this._Maximum = value; }
		}

		#endregion
	}
}
