/*
 * Keeps an observable list of page view models in step with a PageRepository: the repository's
 * PageAdded event creates each PageViewModel through AddToCollection, and removal goes to the
 * repository first and then to the collection. The collection's change handler wires and unwires
 * each page's events and rewrites GeneralSettings.PagesOrder after every change. GeneralSettings
 * changes are passed on to every page. For updates that re-render pages (layout, desired size,
 * visual settings), a new Guid is stored in _updateId and handed to the pages.
 * item_pageLookUpdated counts the completions tagged with that id to drive LoadingProgress and
 * clears IsLoading at 100.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using System.Xml.Linq;
using SolroRex.RalneVanDesigner.Logic.Model.DataAccess;
using SolroRex.RalneVanDesigner.Logic.Model;
using SolroRex.RalneVanDesigner.Logic.Model.EventArgs;
using SolroRex.RalneVanDesigner.Logic.ViewModel.EventArgs;
using SolroRex.RalneVanDesigner.Logic.ViewModel.Tools;

namespace SolroRex.RalneVanDesigner.Logic.ViewModel
{
	public sealed class PageRepositoryViewModel : ViewModelBase
    {
		#region Fields

		/// <summary>
		/// property changed event args
		/// </summary>
        private static PropertyChangedEventArgs _isLoadingChangedArgs = PropertyChangedHelper.CreateArgs<PageRepositoryViewModel>(o => o.IsLoading);

		/// <summary>
		/// property changed event args
		/// </summary>
        private static PropertyChangedEventArgs _loadingProgressChangedArgs = PropertyChangedHelper.CreateArgs<PageRepositoryViewModel>(o => o.LoadingProgress);

		/// <summary>
		/// property changed event args
		/// </summary>
        private PropertyChangedEventArgs _selectedPageChangedArgs = PropertyChangedHelper.CreateArgs<PageRepositoryViewModel>(o => o.SelectedPage);

		/// <summary>
		/// property changed event args
		/// </summary>
        private PropertyChangedEventArgs _selectedIndexChangedArgs = PropertyChangedHelper.CreateArgs<PageRepositoryViewModel>(o => o.SelectedIndex);

		/// <summary>
		/// property changed event args
		/// </summary>
        private PropertyChangedEventArgs _selectedPageLayoutIdChangedArgs = PropertyChangedHelper.CreateArgs<PageRepositoryViewModel>(o => o.SelectedPageLayoutId);

		/// <summary>
		/// Commands are created on first access in their property getters and cached in these
		/// fields.
		/// </summary>
		private SimpleCommand _addCommand;

		private SimpleCommand _clearPageCommand;

		private bool _isLoading;

		/// <summary>
		/// Starts true because the view model begins with one page. AddToCollection clears it once
		/// the count exceeds one, and RemoveFromCollection sets it again when the count drops back
		/// to one; RemoveCommand is disabled while it is true.
		/// </summary>
		private bool _isOnePageLeft = true;

		/// <summary>
		/// Read by AddToCollection when building new pages; the property setter also pushes it to
		/// every existing page.
		/// </summary>
		private bool _isSaveSettingsSuspended;

		private int _loadingProgress;

		/// <summary>
		/// Completions seen for the current tracked update; progress is this times 100 divided by
		/// _numberOfPagesToProcess.
		/// </summary>
		private int _numberOfPagesProcessed;

		private int _numberOfPagesToProcess;

		private SimpleCommand _removeCommand;

		private readonly PageRepository _repository;

		private PageViewModel _selectedPage;

		private int _selectedIndex;

		/// <summary>
		/// Id of the most recent tracked update; page completions carrying any other id do not
		/// advance progress.
		/// </summary>
		private Guid _updateId;
        #endregion Fields

        #region Events

		/// <summary>
		/// list of pages changed event raise
		/// </summary>
		public event EventHandler CollectionChanged;

		/// <summary>
		/// page look updated event raise
		/// </summary>
		public event EventHandler PageLookUpdated;

		/// <summary>
		/// files dropped event
		/// </summary>
		public event EventHandler<FilesDroppedEventArgs> PhotoFilesDropped;

        /// <summary>
		/// photo not used event
		/// </summary>
		public event EventHandler<PhotoNotUsedEventArgs> PhotoNotUsed;

		/// <summary>
		/// photos replaced event
		/// </summary>
		public event EventHandler<FilesDroppedEventArgs> DroppedPhotosApplied;

		#endregion Events

		#region Constructors

		/// <summary>
		/// Subscribes to repository and settings events, then requests one blank page and selects
		/// the first page.
		/// </summary>
		public PageRepositoryViewModel()
		{
			_repository = new PageRepository();
			_repository.RepositaryLoaded += OnRepositaryLoaded;
			_repository.PageAdded += OnPageAdded;

			GeneralSettings.PageContainerSizeChanged += GeneralSettings_PageContainerSizeChanged;
			GeneralSettings.PageDesiredSizeChanged += GeneralSettings_PageDesiredSizeChanged;
			GeneralSettings.PageSettingsUpdated += GeneralSettings_PageSettingsUpdated;
			GeneralSettings.SceneBackgroundImageChanged += GeneralSettings_SceneBackgroundImageChanged;
			GeneralSettings.SceneBackgroundPlacementChanged += GeneralSettings_SceneBackgroundPlacementChanged;

			Pages = new ObservableCollection<PageViewModel>();
			// Subscribed before the first page is requested so that page gets its event handlers
			// like every later one.
			Pages.CollectionChanged += Pages_CollectionChanged;

			AddToRepository(null);
			SelectedPage = Pages[0];
		}

		#endregion Constructors

		#region Properties
		
		public ICommand AddCommand
		{
			// The command parameter becomes the layout id; AddToRepository turns null or any
			// non-string into a default page.
			get { return _addCommand ?? (_addCommand = new SimpleCommand(layoutId => AddToRepository(layoutId))); }
		}

		public ICommand ClearPageCommand
        {
			// Enabled only when the selection holds at least one page with a photo container whose
			// Image is set.
			get { return _clearPageCommand ?? (_clearPageCommand = new SimpleCommand(param => ClearPage(), param => SelectedPages != null && SelectedPages.OfType<PageViewModel>().Any(page => page.Photos.Any(i => i.Image != null)))); }
		}

		/// <summary>
		/// Non observable property to wire to XAML binding
		/// </summary>
		public Boolean IsProjectLoading { get; set; }

		public Boolean IsLoading
		{
			get { return _isLoading; }
			set
			{
				if (_isLoading != value)
				{
					_isLoading = value;
					NotifyPropertyChanged(_isLoadingChangedArgs);
				}
			}
		}

		public bool IsSaveSettingsSuspended
		{
			get { return _isSaveSettingsSuspended; }
			set
			{
				if (_isSaveSettingsSuspended == value) return;

				// Only the flag write is locked; the loop that copies the flag to each page runs
				// outside the lock.
				lock (this)
				{
					_isSaveSettingsSuspended = value;
				}

				foreach (PageViewModel page in Pages)
				{
					page.IsSavingToDiskSupressed = _isSaveSettingsSuspended;
				}
			}
		}

		public Int32 LoadingProgress
		{
			get { return _loadingProgress; }
			set
			{
				if (_loadingProgress == value) return;
				
				_loadingProgress = value;
				// Any exception thrown by a change listener is caught and dropped, so the new
				// value stays stored.
				try
				{
					NotifyPropertyChanged(_loadingProgressChangedArgs);
				}

				catch(Exception) { }
			}
		}

        public ObservableCollection<PageViewModel> Pages { get; private set; }

	    public ICommand RemoveCommand
	    {
		    get { return _removeCommand ?? (_removeCommand = new SimpleCommand(param => RemoveSelectedFromRepository(), param => !_isOnePageLeft)); }
	    }

	    /// <summary>
		/// Currently selected page
		/// </summary>
		public PageViewModel SelectedPage
		{
			get { return _selectedPage; }
            set
            {
				// The index and layout id notifications are raised as well, so bindings re-read
				// them for the new page.
				if (ReferenceEquals(_selectedPage, value)) return;

				_selectedPage = value;
				
				NotifyPropertyChanged(_selectedPageChangedArgs);
				NotifyPropertyChanged(_selectedIndexChangedArgs);
				NotifyPropertyChanged(_selectedPageLayoutIdChangedArgs);
            }
		}

	    public Int32 SelectedIndex
	    {
			get { return _selectedIndex; }
			set
			{
				if (_selectedIndex == value) return;
				
				_selectedIndex = value;
				
				NotifyPropertyChanged(_selectedIndexChangedArgs);
			}
	    }

		/// <summary>
		/// Non-observable property to wire to XAML binding
		/// </summary>
        public IList SelectedPages { get; set; }

		/// <summary>
		/// Layout ID of the currently selected page
		/// </summary>
		public String SelectedPageLayoutId
		{
			// Returns an empty string when nothing is selected.
			get { return _selectedPage != null ? _selectedPage.LayoutId : String.Empty; }
            set
            {
				// Starts a tracked layout change and needs SelectedPages to be non-null. Example:
				// three pages selected, two of them on another layout, gives
				// _numberOfPagesToProcess = 2, so each completion adds 50 percent.
				IsLoading = true;

				_numberOfPagesProcessed = 0;
				_numberOfPagesToProcess = SelectedPages.Count;
                LoadingProgress = 0;

				Guid updateId = Guid.NewGuid();
				_updateId = updateId;

				if (SelectedPages.Count > 1) // multiple pages selected
				{
					// Only pages whose layout actually changes are counted, because only they are
					// given the new id.
					_numberOfPagesToProcess = SelectedPages.OfType<PageViewModel>().Count(page => page.LayoutId != value);
					Boolean isLookChanged = false;

					foreach (PageViewModel page in SelectedPages)
					{
						if (page.LayoutId != value)
						{
							isLookChanged = true;
							// The page is tagged with the current operation id before its layout
							// changes, so its completion can be matched against _updateId.
							page.LayoutUpdateOperationId = updateId;
							page.LayoutId = value;
						}
					}

					// No page changed, so no tracked completion is pending and the busy flag is
					// cleared here.
					if (!isLookChanged)
						IsLoading = false;
				}

				else if (_selectedPage.LayoutId != value)
				{
					_selectedPage.LayoutUpdateOperationId = updateId;
					_selectedPage.LayoutId = value;
				}

				else
					IsLoading = false;

				NotifyPropertyChanged(_selectedPageLayoutIdChangedArgs);
            }
        }

		#endregion Properties

		#region Override methods

		/// <summary>
		/// Detaches from the repository, settings and collection events, and removes this object's
		/// look-updated handler from each remaining page.
		/// </summary>
		protected override void OnDispose()
		{
			_repository.RepositaryLoaded -= OnRepositaryLoaded;
			_repository.PageAdded -= OnPageAdded;

			GeneralSettings.PageContainerSizeChanged -= GeneralSettings_PageContainerSizeChanged;
			GeneralSettings.PageDesiredSizeChanged -= GeneralSettings_PageDesiredSizeChanged;
			GeneralSettings.PageSettingsUpdated -= GeneralSettings_PageSettingsUpdated;
			GeneralSettings.SceneBackgroundImageChanged -= GeneralSettings_SceneBackgroundImageChanged;
			GeneralSettings.SceneBackgroundPlacementChanged -= GeneralSettings_SceneBackgroundPlacementChanged;

			Pages.CollectionChanged -= Pages_CollectionChanged;
			
			foreach (PageViewModel item in Pages)
			{
				item.PageLookUpdated -= item_pageLookUpdated;
			}
		}

		#endregion Override methods

		#region Methods

		private void AddToCollection(Page page)
		{
            PageViewModel pageVm = null;
	        // The third constructor argument is true only while a project is loading.
	        if (IsProjectLoading)
	            pageVm = new PageViewModel(page, IsSaveSettingsSuspended, true);
	        else
	            pageVm = new PageViewModel(page, IsSaveSettingsSuspended, false);
			Pages.Add(pageVm);

		    // While a project is loading only the first page added is selected; otherwise each new
		    // page becomes the selection.
		    if (!IsProjectLoading)
                SelectedPage = pageVm;
            else
                if(Pages.Count == 1)
		            SelectedPage = Pages[0];

		    if(!_isOnePageLeft)
		        return;

		    // Cleared once a second page exists, which enables RemoveCommand.
		    if (_isOnePageLeft && Pages.Count > 1)
		        _isOnePageLeft = false;
		}

	    private void AddToRepository(Object layoutId)
	    {
			// IsLoading is cleared again in OnRepositaryLoaded.
			if (!IsLoading)
				IsLoading = true;
		    
			// Null and any non-string value both produce a default Page.
			if (layoutId == null || !(layoutId is String))
				_repository.AddPages(new Page());

            else
				_repository.AddPages(new Page((String)layoutId));
	    }

		/// <summary>
		/// Clear the selected pages
		/// </summary>
        private void ClearPage()
        {
            // With one page selected, SelectedPage is cleared rather than the entry in
            // SelectedPages.
            if (SelectedPages.Count == 1)
                SelectedPage.ClearPage();

            else
                foreach (PageViewModel page in SelectedPages.OfType<PageViewModel>())
                {
                    page.ClearPage();
                }
        }

		private void RemoveFromCollection(Page page)
		{
		    // Removing the page from Pages triggers the Remove branch of Pages_CollectionChanged,
		    // which unwires and disposes it.
		    PageViewModel pageToDelete =
		        Pages.Where(i => i.PageId == page.PageId).FirstOrDefault();

		    pageToDelete.DeletePageFiles();
			Pages.Remove(pageToDelete);

		    if (Pages.Count == 1)
			    _isOnePageLeft = true;
		}

	    private void RemoveFromCollection(Guid pageId)
	    {
		    PageViewModel pageToDelete = Pages.Where(i => i.PageId == pageId).FirstOrDefault();
            pageToDelete.DeletePageFiles();
            Pages.Remove(pageToDelete);

			if (Pages.Count == 1)
				_isOnePageLeft = true;
        }

		/// <summary>
		/// Remove all pages from the repository
		/// </summary>
		public void RemoveFromRepositoryAllPages()
		{
            // The ids are copied first because RemoveFromCollection shrinks Pages while the loop
            // below walks the ids.
            Guid[] pageIds = Pages.Select(p => p.PageId).ToArray();
            for (int pageIndex = 0; pageIndex < Pages.Count; pageIndex++)
            {
                // Each page is marked for deletion before it is cleared.
                Pages[pageIndex].IsMarkedForDeletion = true;
                Pages[pageIndex].ClearPage();
            }

            // The repository is emptied in one call, then each view model is removed from the
            // collection by id.
            _repository.RemovePages();
            foreach (Guid pageId in pageIds)
            {
                RemoveFromCollection(pageId);
            }
		    
		}

        private void RemoveSelectedFromRepository()
		{
			PageViewModel[] pagesRemoved = SelectedPages.OfType<PageViewModel>().ToArray();
            // The sorted sequence is re-enumerated by First and Last. Example: pages 0 to 4 with
            // {1,3} selected selects page 4; with {3,4} selected, last is 4, so page 2 is
            // selected.
            IOrderedEnumerable<int> indexes = pagesRemoved.Select(p => Pages.IndexOf(p)).OrderBy(index => index);

            int first = indexes.First();
            int last = indexes.Last();
            if (last < Pages.Count -1)
                SelectedPage = Pages[last + 1];
            else if (first > 0)
                SelectedPage = Pages[first - 1];
            
            // If all pages were selected, the selection falls back to the last selected page,
            // which the loop keeps as the one page left.
            if(SelectedPage == null || pagesRemoved.Contains(SelectedPage))
                SelectedPage = pagesRemoved.Last();
            

            _isSaveSettingsSuspended = true; 
			// if not suspended, clearpage() will save page settings
			// page will therefore reappear in next session

            for (int i = 0; i < pagesRemoved.Length; i++)
            {
                // When the repository holds two pages, the second-to-last iteration also
                // re-enables saving. Only one of the two is deleted; the other goes to the else
                // branch and is kept. Example: two selected out of two, so saving is restored at i
                // = 0.
                if (i == pagesRemoved.Length - 1 || (i == pagesRemoved.Length - 2 && _repository.Pages.Count == 2))
                {
                    // this is the last page to remove 
                    // restore opt param to false
                    _isSaveSettingsSuspended = false;
                }

                pagesRemoved[i].IsMarkedForDeletion = true;
                pagesRemoved[i].ClearPage();

                // The repository always keeps one page; the last page is unmarked and re-rendered
                // as a cleared page instead of being deleted.
                if (_repository.Pages.Count > 1)
                {
                    _repository.RemovePages(pagesRemoved[i].PageId);
                    RemoveFromCollection(pagesRemoved[i].PageId);
                }
                else
                {
                    pagesRemoved[i].IsMarkedForDeletion = false;
                    pagesRemoved[i].GeneratePageThumbnailAndImages();
                }
            }

            // Raised once after every selected page has been handled.
            EventHandler handler = CollectionChanged;
            if (handler != null)
                handler(this, System.EventArgs.Empty);

            // Collects, waits for finalizers, then collects again so objects released by
            // finalizers are reclaimed too.
            GC.Collect();
		    GC.WaitForPendingFinalizers();
            GC.Collect();
        }

		public void ClearRepository()
		{
            RemoveFromRepositoryAllPages();

            GC.Collect();
		    GC.WaitForPendingFinalizers();
            GC.Collect();
		}

		public void GenerateScreenshots()
		{
			foreach (PageViewModel page in Pages)
			{
				page.GeneratePageThumbnailAndImages();
			}
		}

		/// <summary>
		/// Get a list of photo paths used in the repository
		/// </summary>
		/// <returns>List of string</returns>
		public String[] GetUsedPhotos()
		{
			// Flattens every photo container's path across all pages and removes duplicates.
			return Pages.SelectMany(page => page.Photos, (page, photo) => photo.FilePath)
						.Distinct()
						.ToArray();
		}

		/// <summary>
		/// Load the repository with a single empty page
		/// </summary>
		public void LoadRepositoryWithOnePage()
		{
			AddToRepository(null);
		}

		/// <summary>
		/// Each element must have an "id" attribute, whose value is passed to the Page constructor;
		/// the element itself is kept as PagePredefinedLayout, and all pages are added in one
		/// repository call.
		/// </summary>
		public void LoadRepository(XElement[] pages)
		{
			List<Page> pagesList = new List<Page>();
			Page page;

			foreach (XElement item in pages)
			{
				page = new Page(item.Attribute("id").Value);
				page.PagePredefinedLayout = item;
				pagesList.Add(page);
			}

			_repository.AddPages(pagesList.ToArray());
		}

		/// <summary>
		/// Remove the photos from the photo containers used in the current scene and containing
		/// paths from the parameter array
		/// </summary>
		/// <param name="paths">Array of strings</param>
		public void RemovePhotosFromPages(String[] paths)
		{
			// A null list leaves every page untouched.
			if (paths == null) return;

			// The query is evaluated during the loop below, and every container whose path is in
			// the list has its image cleared.
			IEnumerable<PhotoContainerViewModel> photosToRemove = (
				from page in Pages
				from photo in page.Photos
				select new { page, photo })
				.Where(a => paths.Contains(a.photo.FilePath))
				.Select(a => a.photo);

			foreach (PhotoContainerViewModel item in photosToRemove)
			{
				item.Image = null;
			}
		}

		/// <summary>
		/// Create a xml tree that represents the viewmodel
		/// </summary>
		/// <returns>Xml element</returns>
        public XElement SaveRepositoryData()
        {
            // One child per page, in collection order.
            var element = new XElement("PageRepository");

			foreach (PageViewModel page in Pages)
            {
				element.Add(page.SavePageData());
            }

            return element;
        }

		#endregion Methods

		#region Events handler

		private void OnRepositaryLoaded(Object sender, System.EventArgs e)
		{
			IsLoading = false;
			IsProjectLoading = false; //When loading is complete
			// Set through the property so every page gets saving to disk re-enabled.
			IsSaveSettingsSuspended = false;
		}

		private void OnPageAdded(Object sender, PageAddedEventArgs e)
		{
			AddToCollection(e.NewPage);
		}

		private void Pages_CollectionChanged(Object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			// Add wires the four page handlers and Remove unwires them and disposes the page;
			// other actions change no wiring.
			switch (e.Action)
			{
				case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
					foreach (PageViewModel item in e.NewItems)
					{
					    item.PageLookUpdated += item_pageLookUpdated;
						item.PhotoFilesDropped += item_photoFilesDropped;
						item.DroppedPhotosApplied += item_droppedPhotosApplied;
						item.PhotoNotUsed += item_photoNotUsed;
					}
					break;

				case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
					foreach (PageViewModel item in e.OldItems)
					{
					    item.PageLookUpdated -= item_pageLookUpdated;
						item.PhotoFilesDropped -= item_photoFilesDropped;
						item.DroppedPhotosApplied -= item_droppedPhotosApplied;
						item.PhotoNotUsed -= item_photoNotUsed;
						item.Dispose();
					}
					break;
			}

			// Runs for every action; each entry is a page id followed by ";".
			IEnumerable<String> pageOrder = Pages.Select(p => p.PageId + ";").Distinct();
			GeneralSettings.PagesOrder = pageOrder.ToList();
		}

		private void item_photoNotUsed(Object sender, PhotoNotUsedEventArgs e)
		{
			// The raising page is included in the check, so the event goes on only when no page in
			// the collection still uses that path.
			Boolean isUsed = Pages.Where(p => p.Photos.Any(item => item.FilePath == e.RemovedPhotoPath)).Any();
			
			EventHandler<PhotoNotUsedEventArgs> handler = PhotoNotUsed;
			if (!isUsed && handler != null)
				handler(this, e);
		}

		private void GeneralSettings_PageContainerSizeChanged(Object sender, System.EventArgs e)
		{
			foreach (PageViewModel item in Pages)
			{
				item.UpdateLayoutSize();
			}
		}

		private void GeneralSettings_PageDesiredSizeChanged(Object sender, PageDesiredSizeChangedEventArgs e)
		{
			// Every page is tracked, so progress reaches 100 after one matching completion per
			// page.
			IsLoading = true;

			_numberOfPagesProcessed = 0;
			_numberOfPagesToProcess = Pages.Count;
			LoadingProgress = 0;

			Guid updateId = Guid.NewGuid();
			_updateId = updateId;
			foreach (PageViewModel item in Pages)
			{
				item.UpdateDesiredSize(e.NewSize, updateId);
			}
		}

		private void GeneralSettings_PageSettingsUpdated(Object sender, PageSettingsUpdatedEventArgs e)
		{
			// Only visual changes turn on the busy flag and reset the counters; every change still
			// gets a fresh id.
			if(e.IsVisualParameter)
			{
				IsLoading = true;

				_numberOfPagesProcessed = 0;
				_numberOfPagesToProcess = Pages.Count;
				LoadingProgress = 0;
			}

			Guid updateId = Guid.NewGuid();
			_updateId = updateId;
			foreach (PageViewModel item in Pages)
			{
				item.UpdateSettings(e.IsVisualParameter, updateId);
			}
		}

		private void GeneralSettings_SceneBackgroundImageChanged(Object sender, System.EventArgs e)
		{
			foreach (PageViewModel item in Pages)
			{
				item.BackgroundImage = GeneralSettings.BackgroundImage;
			}
		}

		private void GeneralSettings_SceneBackgroundPlacementChanged(Object sender, System.EventArgs e)
		{
			Placement placement;

			// An unparsable placement string leaves all pages unchanged.
			if (Enum.TryParse<Placement>(GeneralSettings.BackgroundImagePlacement, out placement))
			{
				foreach (PageViewModel item in Pages)
				{
					item.BackgroundImagePlacement = placement;
				}
			}
		}

		private void item_pageLookUpdated(Object sender, OperationCompletedEventArgs e)
		{
			// Example: with four pages tracked, the third matching completion gives 75 and the
			// fourth gives 100, which clears IsLoading and raises PageLookUpdated.
			if (e.OperationId != default(Guid) && e.OperationId == _updateId)
			{
				Interlocked.Increment(ref _numberOfPagesProcessed);

				LoadingProgress = _numberOfPagesProcessed * 100 / _numberOfPagesToProcess;

				if (LoadingProgress == 100)
				{
					IsLoading = false;

					EventHandler handler = PageLookUpdated;
					if (handler != null)
						handler(this, System.EventArgs.Empty);
				}
			}
			
			else
			{
				// Completions with an empty or outdated id are passed on at once without touching
				// progress.
				EventHandler handler = PageLookUpdated;
				if (handler != null)
					handler(this, System.EventArgs.Empty);
			}
		}

		private void item_photoFilesDropped(Object sender, System.EventArgs e)
		{
			EventHandler<FilesDroppedEventArgs> handler = PhotoFilesDropped;
			// The sender must be a PageViewModel; its dropped photos are copied into the forwarded
			// arguments.
			if (handler != null)
				handler(this, new FilesDroppedEventArgs(((PageViewModel)sender).DroppedPhotos.ToArray()));
		}

		private void item_droppedPhotosApplied(object sender, System.EventArgs e)
		{
			EventHandler<FilesDroppedEventArgs> handler = DroppedPhotosApplied;
			if (handler != null)
				handler(this, new FilesDroppedEventArgs(((PageViewModel)sender).UsedPhotos.ToArray()));
		}

		#endregion Events handler
    }
}
