/*
 * Keeps the book's pages in a list. AddPages appends the given pages in order, raises PageAdded
 * for each and then RepositaryLoaded once, while neither removal method raises any event.
 */
using System;
using System.Collections.Generic;
using SolroRex.RalneVanDesigner.Logic.Model.EventArgs;

namespace SolroRex.RalneVanDesigner.Logic.Model.DataAccess
{
	/// <summary>
	/// The book's pages, in order.
	/// </summary>
	public sealed class PageRepository
	{
		#region Constructors

		public PageRepository()
		{
			Pages = new List<Page>();
		}

		#endregion Constructors

		#region Events

		public event EventHandler<PageAddedEventArgs> PageAdded;

		/// <summary>
		/// Raised once a call of AddPages has added all its pages.
		/// </summary>
		public event EventHandler RepositaryLoaded;

		#endregion Events

		#region Properties

		public List<Page> Pages { get; private set; }

		#endregion Properties

		#region Methods

		public void AddPages(params Page[] pages)
		{
			foreach (Page page in pages)
			{
				// Each page is already in Pages when its PageAdded handlers run.
				Pages.Add(page);

				EventHandler<PageAddedEventArgs> handler = PageAdded;
				if (handler != null)
					handler(this, new PageAddedEventArgs(page));
			}

			// Raised even when AddPages is called with no pages.
			EventHandler loadedHandler = RepositaryLoaded;
			if (loadedHandler != null)
				loadedHandler(this, System.EventArgs.Empty);
		}

		public void RemovePages()
		{
			Pages.Clear();
		}

		public void RemovePages(Guid pageId)
		{
			// Removes every page with this id; an id that matches no page leaves the list
			// unchanged.
			Pages.RemoveAll(page => page.PageId == pageId);
		}

		#endregion Methods
	}
}
