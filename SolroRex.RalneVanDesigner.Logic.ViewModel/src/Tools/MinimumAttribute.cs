using System;

namespace SolroRex.RalneVanDesigner.Logic.ViewModel.Tools
{
	/// <summary>
	/// Records only a lower bound; nothing in this class enforces it when the property is set.
	/// </summary>
	public sealed class MinimumAttribute : Attribute
	{
		#region Constructors

		/// <summary>
		/// Minimum can be reassigned after construction because the setter is public.
		/// </summary>
		public MinimumAttribute(double value)
		{
			this.Minimum = value;
		}

		#endregion

		#region Minimum

		private double _Minimum;
		public double Minimum
		{
			get { return this._Minimum; }
			set { this._Minimum = value; }
		}

		#endregion
	}
}
