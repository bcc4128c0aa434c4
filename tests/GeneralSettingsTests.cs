/*
 * These tests change one general setting at a time through the static GeneralSettings and check
 * what reaches a repository of two pages: the "1.1" page that RepositoryTest starts with and a
 * "2.1" page added here. Three things are watched: the PageSettingsUpdated events gathered in
 * _updates, each page's look updates that carry an operation id, and the repository's loading
 * state. A test that changes a value puts the old one back in a finally block, because
 * GeneralSettings is shared by every later test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolroRex.RalneVanDesigner.Logic.ViewModel;
using SolroRex.RalneVanDesigner.Logic.ViewModel.EventArgs;
using Xunit;

namespace SolroRex.RalneVanDesigner.Tests
{
	public class GeneralSettingsTests : RepositoryTest
	{
		private readonly List<PageSettingsUpdatedEventArgs> _updates = new List<PageSettingsUpdatedEventArgs>();

		public GeneralSettingsTests()
		{
			// A second page, so that "every page" covers more than one page.
			AddPage("2.1");
			GeneralSettings.PageSettingsUpdated += OnPageSettingsUpdated;
		}

		private void OnPageSettingsUpdated(Object sender, PageSettingsUpdatedEventArgs e)
		{
			_updates.Add(e);
		}

		/// <summary>
		/// Counts each page's look updates that complete an operation.
		/// </summary>
		private Dictionary<PageViewModel, int> CountOperations()
		{
			// Every page present now starts at 0; look updates whose OperationId is Guid.Empty are
			// not counted.
			var counts = Repository.Pages.ToDictionary(page => page, page => 0);
			foreach (PageViewModel page in Repository.Pages)
				page.PageLookUpdated += (sender, e) => { if (e.OperationId != Guid.Empty) counts[(PageViewModel)sender]++; };
			return counts;
		}

		[Fact]
		public void VisualSettingReachesEveryPage()
		{
			var counts = CountOperations();
			int updates = 0;
			Repository.PageLookUpdated += (sender, e) => updates++;
			ShadowsType oldValue = GeneralSettings.Settings.StaticShadowsType;
			try
			{
				GeneralSettings.Settings.StaticShadowsType = ShadowsType.Dark;

				// Single throws unless exactly one PageSettingsUpdated event came, so one change
				// gives one event, flagged as visual.
				Assert.True(_updates.Single().IsVisualParameter);
				// With two pages, each page completes exactly one operation.
				Assert.All(counts.Values, count => Assert.Equal(1, count));
				// The repository raises PageLookUpdated once for the whole change, not once per
				// page.
				Assert.Equal(1, updates);
				// Progress is at 100 and loading has ended by the time the setter returns.
				Assert.Equal(100, Repository.LoadingProgress);
				Assert.False(Repository.IsLoading);
			}
			finally
			{
				GeneralSettings.Settings.StaticShadowsType = oldValue;
			}
		}

		[Fact]
		public void OtherSettingChangesNoPage()
		{
			var counts = CountOperations();
			int oldValue = GeneralSettings.Settings.StaticShadowsDepth;
			try
			{
				GeneralSettings.Settings.StaticShadowsDepth = oldValue + 1;

				// A setting that is not visual still raises one event, but no page starts an
				// operation.
				Assert.False(_updates.Single().IsVisualParameter);
				Assert.All(counts.Values, count => Assert.Equal(0, count));
				Assert.False(Repository.IsLoading);
			}
			finally
			{
				GeneralSettings.Settings.StaticShadowsDepth = oldValue;
			}
		}

		[Fact]
		public void BookSizeReachesEveryPageWithinItsBounds()
		{
			var counts = CountOperations();
			// size is the settings' own BookSize object, so setting its Width is enough to reach
			// the pages.
			IntSize size = GeneralSettings.Settings.BookSize;
			int oldWidth = size.Width;
			try
			{
				size.Width = oldWidth + 100;
				Assert.All(counts.Values, count => Assert.Equal(1, count));
				Assert.Equal(100, Repository.LoadingProgress);
				Assert.False(Repository.IsLoading);

				// A width of 99 is refused, and the asserts that follow show that the refused
				// value changes neither the width nor the page counts.
				Assert.Throws<ArgumentOutOfRangeException>(() => size.Width = 99);
				Assert.Equal(oldWidth + 100, size.Width);
				Assert.All(counts.Values, count => Assert.Equal(1, count));
			}
			finally
			{
				size.Width = oldWidth;
			}
		}

		[Fact]
		public void BackgroundReachesEveryPage()
		{
			FlashImage image = GeneralSettings.Settings.BackgroundImage;
			String oldFile = image.File;
			Placement oldPlacement = GeneralSettings.Settings.BackgroundImagePlacement;
			try
			{
				GeneralSettings.Settings.BackgroundImagePlacement = Placement.Tile;
				// Both the placement and the file reach every page.
				image.File = Photo("back.jpg");

				Assert.All(Repository.Pages, page => Assert.Equal(Placement.Tile, page.BackgroundImagePlacement));
				Assert.All(Repository.Pages, page => Assert.Equal(Photo("back.jpg"), page.BackgroundImage));
			}
			finally
			{
				image.File = oldFile;
				GeneralSettings.Settings.BackgroundImagePlacement = oldPlacement;
			}
		}

		[Fact]
		public void EnumValueWithNoRealValueLeavesTheOldValue()
		{
			PreloaderType oldValue = GeneralSettings.Settings.PreloaderType;

			// 42 is cast to the enum; the asserts show that a value the enum doesn't define is
			// ignored, with no event.
			GeneralSettings.Settings.PreloaderType = (PreloaderType)42;

			Assert.Equal(oldValue, GeneralSettings.Settings.PreloaderType);
			Assert.Empty(_updates);
		}

		public override void Dispose()
		{
			// Unsubscribed before the base class disposes the pages and deletes the folder.
			GeneralSettings.PageSettingsUpdated -= OnPageSettingsUpdated;
			base.Dispose();
		}
	}
}
