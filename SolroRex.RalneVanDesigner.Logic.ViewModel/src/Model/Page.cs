using System;
using System.Xml.Linq;

namespace SolroRex.RalneVanDesigner.Logic.Model
{
	/// <summary>
	/// A page of the book: its id, its layout and, for a page loaded from a project, the saved page data.
	/// </summary>
	public sealed class Page
	{
		#region Constructors

		/// <summary>
		/// A page with the layout picker's default layout.
		/// </summary>
		public Page()
			: this("1.1")
		{
		}

		public Page(String layoutId)
		{
			PageId = Guid.NewGuid();
			LayoutId = layoutId;
		}

		#endregion Constructors

		#region Properties

		public Guid PageId { get; private set; }

		public String LayoutId { get; set; }

		/// <summary>
		/// The saved page data the page's photos come from, null for a new page.
		/// </summary>
		public XElement PagePredefinedLayout { get; set; }

		#endregion Properties
	}
}
