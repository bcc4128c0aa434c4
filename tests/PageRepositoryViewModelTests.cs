/*
 * These tests drive a PageRepositoryViewModel through its commands and properties, starting from
 * the single selected "1.1" page that RepositoryTest sets up, and check pages, selection, photos
 * and page files. The asserts show how many photo cells each layout id gives: "1.1" one, "2.1"
 * two, "3.2" three. A photo that no page uses any more is reported through PhotoNotUsed, and a
 * layout change reports its work through LoadingProgress and IsLoading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SolroRex.RalneVanDesigner.Logic.ViewModel;
using SolroRex.RalneVanDesigner.Logic.ViewModel.EventArgs;
using Xunit;

namespace SolroRex.RalneVanDesigner.Tests
{
	public class PageRepositoryViewModelTests : RepositoryTest
	{
		[Fact]
		public void StartsWithOneSelectedPage()
		{
			Assert.Single(Repository.Pages);
			Assert.Same(Repository.Pages[0], Repository.SelectedPage);
			Assert.Equal("1.1", Repository.SelectedPageLayoutId);
			Assert.Single(Repository.SelectedPage.Photos);
			Assert.False(Repository.IsLoading);
			// The last page can't be removed.
			Assert.False(Repository.RemoveCommand.CanExecute(null));
		}

		[Fact]
		public void AddsPagesWithAndWithoutALayoutId()
		{
			PageViewModel withLayout = AddPage("3.2");
			// A null layout id gives a "1.1" page, and each page that is added becomes the
			// selected page.
			PageViewModel withoutLayout = AddPage(null);

			Assert.Equal(3, Repository.Pages.Count);
			Assert.Same(withoutLayout, Repository.SelectedPage);
			Assert.Equal("3.2", withLayout.LayoutId);
			Assert.Equal(3, withLayout.Photos.Count);
			Assert.Equal("1.1", withoutLayout.LayoutId);
			Assert.True(Repository.RemoveCommand.CanExecute(null));
		}

		[Fact]
		public void RemovesSelectedPagesButKeepsTheLastAndSelectsANeighbour()
		{
			PageViewModel first = Repository.Pages[0];
			PageViewModel second = AddPage(null);
			PageViewModel third = AddPage(null);

			Select(second);
			// Removing the middle page selects the page after it, and removing the last page
			// selects the one before it.
			Repository.RemoveCommand.Execute(null);
			Assert.Equal(new[] { first, third }, Repository.Pages);
			Assert.Same(third, Repository.SelectedPage);

			Select(third);
			Repository.RemoveCommand.Execute(null);
			Assert.Equal(new[] { first }, Repository.Pages);
			Assert.Same(first, Repository.SelectedPage);
			Assert.False(Repository.RemoveCommand.CanExecute(null));
		}

		[Fact]
		public void ClearsPagesAndHandsOnPhotosNoPageUses()
		{
			PageViewModel first = Repository.SelectedPage;
			PageViewModel second = AddPage(null);
			var notUsed = new List<String>();
			Repository.PhotoNotUsed += (sender, e) => notUsed.Add(e.RemovedPhotoPath);
			Select(first);
			// Clearing is disabled while the selected page has no photo.
			Assert.False(Repository.ClearPageCommand.CanExecute(null));

			first.DropPhotos(new[] { Photo("a.jpg") });
			second.DropPhotos(new[] { Photo("a.jpg") });
			Assert.True(Repository.ClearPageCommand.CanExecute(null));

			// a.jpg is still on the second page, so clearing the first page reports nothing.
			Repository.ClearPageCommand.Execute(null);
			Assert.Null(first.Photos[0].Image);
			Assert.Empty(notUsed);

			Select(second);
			Repository.ClearPageCommand.Execute(null);
			// a.jpg is reported once the last page using it lets it go.
			Assert.Equal(new[] { Photo("a.jpg") }, notUsed);
			Assert.False(Repository.ClearPageCommand.CanExecute(null));
		}

		[Fact]
		public void ChangesTheLayoutOfSelectedPagesWithLoadingProgress()
		{
			PageViewModel first = Repository.SelectedPage;
			PageViewModel second = AddPage(null);
			int updates = 0;
			Repository.PageLookUpdated += (sender, e) => updates++;
			Select(first, second);

			// Both selected pages change, yet the repository raises only one PageLookUpdated.
			Repository.SelectedPageLayoutId = "2.1";

			Assert.Equal(100, Repository.LoadingProgress);
			Assert.False(Repository.IsLoading);
			Assert.Equal(1, updates);
			Assert.All(new[] { first, second }, page => Assert.Equal(2, page.Photos.Count));
		}

		[Fact]
		public void FinishesLoadingWhenSomeOrAllSelectedPagesHaveTheLayoutAlready()
		{
			// Seven changed pages once left the progress at 99 through rounding.
			var pages = new List<PageViewModel> { Repository.SelectedPage, AddPage("2.1") };
			// Eight selected pages in all, of which seven need the new layout: the "2.1" page
			// already has it.
			for (int i = 0; i < 6; i++)
				pages.Add(AddPage(null));
			Select(pages.ToArray());

			Repository.SelectedPageLayoutId = "2.1";
			Assert.Equal(100, Repository.LoadingProgress);
			Assert.False(Repository.IsLoading);

			// The only selected page already has "2.1", so nothing changes, and loading must still
			// end.
			Select(pages[0]);
			Repository.SelectedPageLayoutId = "2.1";
			Assert.False(Repository.IsLoading);
		}

		[Fact]
		public void KeepsPhotosInOrderAsFarAsTheNewLayoutHoldsThem()
		{
			PageViewModel page = AddPage("3.1");
			page.DropPhotos(new[] { Photo("a.jpg"), Photo("b.jpg"), Photo("c.jpg") });
			// The cells now hold a, nothing and c.
			page.Photos[1].Image = null;
			Select(page);
			var notUsed = new List<String>();
			Repository.PhotoNotUsed += (sender, e) => notUsed.Add(e.RemovedPhotoPath);

			// Non-empty photos keep their order and the empty cell is dropped, so the two cells
			// hold a and c.
			Repository.SelectedPageLayoutId = "2.1";
			Assert.Equal(new[] { Photo("a.jpg"), Photo("c.jpg") }, Files(page));

			// Only a fits into "1.1", so c is reported; b went before the handler was attached.
			Repository.SelectedPageLayoutId = "1.1";
			Assert.Equal(new[] { Photo("a.jpg") }, Files(page));
			Assert.Equal(new[] { Photo("c.jpg") }, notUsed);
		}

		[Fact]
		public void SavedRepositoryLoadsBackWithLayoutsAndPhotos()
		{
			AddPage("3.2").DropPhotos(new[] { Photo("a.jpg"), Photo("b.jpg") });
			// The saved element's children are what LoadRepository takes back.
			var saved = Repository.SaveRepositoryData();

			Repository.ClearRepository();
			Assert.Empty(Repository.Pages);
			Repository.IsProjectLoading = true;
			// The flags are set as a project load sets them, and loading clears both.
			Repository.IsSaveSettingsSuspended = true;
			Repository.LoadRepository(saved.Elements().ToArray());

			Assert.Equal(new[] { "1.1", "3.2" }, Repository.Pages.Select(page => page.LayoutId));
			// The "3.2" page comes back with three cells, the last one empty.
			Assert.Equal(new[] { Photo("a.jpg"), Photo("b.jpg"), null }, Files(Repository.Pages[1]));
			Assert.Same(Repository.Pages[0], Repository.SelectedPage);
			Assert.False(Repository.IsProjectLoading);
			Assert.False(Repository.IsSaveSettingsSuspended);
		}

		[Fact]
		public void ListsAndRemovesPhotosByPath()
		{
			Repository.SelectedPage.DropPhotos(new[] { Photo("a.jpg") });
			AddPage("2.1").DropPhotos(new[] { Photo("b.jpg"), Photo("a.jpg") });

			// The used photos include both a and b; the test doesn't rule out others.
			Assert.Subset(new HashSet<String>(Repository.GetUsedPhotos()), new HashSet<String> { Photo("a.jpg"), Photo("b.jpg") });

			Repository.RemovePhotosFromPages(new[] { Photo("a.jpg") });
			Assert.DoesNotContain(Photo("a.jpg"), Repository.GetUsedPhotos());
			Assert.Contains(Photo("b.jpg"), Repository.GetUsedPhotos());
		}

		[Fact]
		public void DroppedFilesFillTheCellsInOrder()
		{
			PageViewModel page = AddPage("2.1");
			page.DropPhotos(new[] { Photo("old.jpg") });
			FilesDroppedEventArgs dropped = null, applied = null;
			var notUsed = new List<String>();
			Repository.PhotoFilesDropped += (sender, e) => dropped = e;
			Repository.DroppedPhotosApplied += (sender, e) => applied = e;
			Repository.PhotoNotUsed += (sender, e) => notUsed.Add(e.RemovedPhotoPath);

			String[] files = { Photo("a.jpg"), Photo("b.jpg"), Photo("c.jpg") };
			// Three files go into a two-cell page: PhotoFilesDropped reports all three, but only
			// the first two are applied, and old.jpg is replaced and reported.
			page.DropPhotos(files);

			Assert.Equal(files, dropped.Files);
			Assert.Equal(files.Take(2), applied.Files);
			Assert.Equal(files.Take(2), Files(page));
			Assert.Equal(new[] { Photo("old.jpg") }, notUsed);
		}

		[Fact]
		public void PageFilesAppearAndGo()
		{
			PageViewModel first = Repository.SelectedPage;
			PageViewModel second = AddPage("2.1");
			// Each page keeps a file named PageId.xml in Folder.
			String secondFile = Path.Combine(Folder, second.PageId + ".xml");
			Assert.True(File.Exists(Path.Combine(Folder, first.PageId + ".xml")));

			second.DropPhotos(new[] { Photo("a.jpg") });
			// The file is rewritten when photos change, so it matches SavePageData.
			Assert.Equal(second.SavePageData().ToString(), System.Xml.Linq.XElement.Load(secondFile).ToString());

			Select(second);
			Repository.RemoveCommand.Execute(null);
			// Removing a page deletes its file.
			Assert.False(File.Exists(secondFile));
		}
	}
}
