using System;

namespace SolroRex.RalneVanDesigner.Logic.ViewModel.Tools
{
	/// <summary>
	/// Records whether the property's category starts expanded; nothing in this class acts on it.
	/// </summary>
	public sealed class IsExpandedCategoryAttribute : Attribute
	{
		#region Constructors

		public IsExpandedCategoryAttribute(bool value)
		{
			this.IsExpanded = value;
		}

		#endregion

		#region IsExpanded

		private bool _IsExpanded;
		public bool IsExpanded
		{
			get { return this._IsExpanded; }
			set { this._IsExpanded = value; }
		}

		#endregion
	}
}
