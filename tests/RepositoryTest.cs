using System;
using System.IO;
using System.Linq;
using SolroRex.RalneVanDesigner.Logic.ViewModel;
using Xunit;

// The page repositories listen to the static GeneralSettings, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SolroRex.RalneVanDesigner.Tests
{
	/// <summary>
	/// A page repository as the main window makes it, with its pages' files in a temporary folder.
	/// </summary>
	public abstract class RepositoryTest : IDisposable
	{
		protected readonly String Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

		protected readonly PageRepositoryViewModel Repository;

		protected RepositoryTest()
		{
			GeneralSettings.PagesFolder = Folder;
			Repository = new PageRepositoryViewModel();
			Select(Repository.SelectedPage);
		}

		/// <summary>
		/// Selects pages as the page list does.
		/// </summary>
		protected void Select(params PageViewModel[] pages)
		{
			Repository.SelectedPage = pages.First();
			Repository.SelectedPages = pages.ToList();
		}

		protected PageViewModel AddPage(String layoutId)
		{
			Repository.AddCommand.Execute(layoutId);
			return Repository.Pages.Last();
		}

		protected String Photo(String name)
		{
			return Path.Combine(Folder, name);
		}

		protected static String[] Files(PageViewModel page)
		{
			return page.Photos.Select(photo => photo.FilePath).ToArray();
		}

		public virtual void Dispose()
		{
			foreach (PageViewModel page in Repository.Pages)
				page.Dispose();
			Repository.Dispose();
			if (Directory.Exists(Folder))
				Directory.Delete(Folder, true);
		}
	}
}
