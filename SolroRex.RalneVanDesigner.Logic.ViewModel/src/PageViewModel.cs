using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using SolroRex.RalneVanDesigner.Logic.Model;
using SolroRex.RalneVanDesigner.Logic.ViewModel.EventArgs;
using SolroRex.RalneVanDesigner.Logic.ViewModel.Tools;
using SolroRex.RalneVanDesigner.UI.Controls.LayoutPicker;

namespace SolroRex.RalneVanDesigner.Logic.ViewModel
{
	/// <summary>
	/// A page of the book: its layout, one photo cell per photo of the layout, and its files in the
	/// pages folder.
	/// </summary>
	public sealed class PageViewModel : ViewModelBase
	{
		#region Fields

		private static PropertyChangedEventArgs _layoutIdChangedArgs = PropertyChangedHelper.CreateArgs<PageViewModel>(o => o.LayoutId);

		private const Double ThumbnailWidth = 100;

		private readonly Page _page;

		private Size _desiredSize;

		#endregion Fields

		#region Events

		/// <summary>
		/// page look updated event, with the operation it completes
		/// </summary>
		public event EventHandler<OperationCompletedEventArgs> PageLookUpdated;

		/// <summary>
		/// files dropped on the page, kept in DroppedPhotos
		/// </summary>
		public event EventHandler PhotoFilesDropped;

		/// <summary>
		/// dropped files placed in the cells, kept in UsedPhotos
		/// </summary>
		public event EventHandler DroppedPhotosApplied;

		/// <summary>
		/// photo taken out of a cell
		/// </summary>
		public event EventHandler<PhotoNotUsedEventArgs> PhotoNotUsed;

		#endregion Events

		#region Constructors

		public PageViewModel(Page page, Boolean isSavingToDiskSupressed, Boolean isProjectLoading)
		{
			_page = page;
			IsSavingToDiskSupressed = isSavingToDiskSupressed;
			Photos = new ObservableCollection<PhotoContainerViewModel>();
			DroppedPhotos = new List<String>();
			UsedPhotos = new List<String>();

			_desiredSize = new Size(GeneralSettings.Settings.BookSize.Width, GeneralSettings.Settings.BookSize.Height);
			BackgroundImage = GeneralSettings.BackgroundImage;
			BackgroundImagePlacement = GeneralSettings.Settings.BackgroundImagePlacement;

			// A page loaded from a project takes its photos, cell by cell, from the saved page data.
			IEnumerable<String> photos = page.PagePredefinedLayout != null
				? page.PagePredefinedLayout.Elements("Photo").Select(photo => photo.Value)
				: Enumerable.Empty<String>();
			ArrangePhotos(photos.ToList());

			// A new page is saved at once; a page loaded from a project is kept in the project's file.
			if (!isProjectLoading)
				SavePage();
		}

		#endregion Constructors

		#region Properties

		public String BackgroundImage { get; set; }

		public Placement BackgroundImagePlacement { get; set; }

		public List<String> DroppedPhotos { get; private set; }

		public Boolean IsMarkedForDeletion { get; set; }

		public Boolean IsSavingToDiskSupressed { get; set; }

		/// <summary>
		/// Layout of the page; a new layout rearranges the photos into its cells
		/// </summary>
		public String LayoutId
		{
			get { return _page.LayoutId; }
			set
			{
				_page.LayoutId = value;
				ArrangePhotos(Photos.Where(photo => photo.Image != null).Select(photo => photo.FilePath).ToList());

				NotifyPropertyChanged(_layoutIdChangedArgs);
				SavePage();
				OnPageLookUpdated(LayoutUpdateOperationId);
			}
		}

		/// <summary>
		/// The operation a change of LayoutId completes
		/// </summary>
		public Guid LayoutUpdateOperationId { get; set; }

		public Guid PageId
		{
			get { return _page.PageId; }
		}

		public ObservableCollection<PhotoContainerViewModel> Photos { get; private set; }

		public List<String> UsedPhotos { get; private set; }

		#endregion Properties

		#region Methods

		/// <summary>
		/// Empties every cell
		/// </summary>
		public void ClearPage()
		{
			foreach (PhotoContainerViewModel photo in Photos.Where(item => item.Image != null).ToList())
			{
				String file = photo.FilePath;
				photo.Image = null;
				OnPhotoNotUsed(file);
			}

			SavePage();
		}

		public void DeletePageFiles()
		{
			if (!Directory.Exists(GeneralSettings.PagesFolder)) return;

			foreach (String file in Directory.GetFiles(GeneralSettings.PagesFolder, PageId + "*"))
			{
				File.Delete(file);
			}
		}

		/// <summary>
		/// Puts the files dropped on the page into its cells, in order
		/// </summary>
		public void DropPhotos(String[] files)
		{
			DroppedPhotos = new List<String>(files);
			EventHandler droppedHandler = PhotoFilesDropped;
			if (droppedHandler != null)
				droppedHandler(this, System.EventArgs.Empty);

			UsedPhotos = new List<String>();
			for (int i = 0; i < files.Length && i < Photos.Count; i++)
			{
				String replaced = Photos[i].FilePath;
				Photos[i].Image = new Uri(files[i]);
				UsedPhotos.Add(files[i]);

				if (replaced != null)
					OnPhotoNotUsed(replaced);
			}

			EventHandler appliedHandler = DroppedPhotosApplied;
			if (appliedHandler != null)
				appliedHandler(this, System.EventArgs.Empty);

			SavePage();
		}

		/// <summary>
		/// Renders the page at the desired size into a page image and a thumbnail in the pages folder
		/// </summary>
		public void GeneratePageThumbnailAndImages()
		{
			var layout = LayoutLoader.GetLayout(LayoutId);
			layout.Width = _desiredSize.Width;
			layout.Height = _desiredSize.Height;

			System.Windows.Controls.Border[] cells = layout.Children.OfType<System.Windows.Controls.Border>().ToArray();
			for (int i = 0; i < cells.Length && i < Photos.Count; i++)
			{
				if (Photos[i].Image != null)
					cells[i].Child = new System.Windows.Controls.Image { Source = new BitmapImage(Photos[i].Image), Stretch = Stretch.UniformToFill };
			}

			if (File.Exists(BackgroundImage))
				layout.Background = CreateBackgroundBrush();

			layout.Measure(_desiredSize);
			layout.Arrange(new Rect(_desiredSize));
			layout.UpdateLayout();

			var page = new RenderTargetBitmap((int)_desiredSize.Width, (int)_desiredSize.Height, 96, 96, PixelFormats.Pbgra32);
			page.Render(layout);

			Double scale = ThumbnailWidth / _desiredSize.Width;
			Directory.CreateDirectory(GeneralSettings.PagesFolder);
			SavePng(page, PageId + ".png");
			SavePng(new TransformedBitmap(page, new ScaleTransform(scale, scale)), PageId + "_thumb.png");

			OnPageLookUpdated(default(Guid));
		}

		/// <summary>
		/// Xml data of the page: its layout id and the file of each cell
		/// </summary>
		public XElement SavePageData()
		{
			return new XElement("Page",
				new XAttribute("id", LayoutId),
				Photos.Select(photo => new XElement("Photo", photo.FilePath)));
		}

		public void UpdateDesiredSize(Size size, Guid operationId)
		{
			_desiredSize = size;
			OnPageLookUpdated(operationId);
		}

		public void UpdateLayoutSize()
		{
			OnPageLookUpdated(default(Guid));
		}

		public void UpdateSettings(Boolean isVisualParameter, Guid operationId)
		{
			if (isVisualParameter)
				OnPageLookUpdated(operationId);
		}

		/// <summary>
		/// Gives the page one cell per photo of its layout and fills them with the files in order;
		/// the files that don't fit are not used any more.
		/// </summary>
		private void ArrangePhotos(IList<String> files)
		{
			int numberOfPhotos = Int32.Parse(LayoutId.Substring(0, 1));

			Photos.Clear();
			for (int i = 0; i < numberOfPhotos; i++)
			{
				Photos.Add(new PhotoContainerViewModel
				{
					Image = i < files.Count && !String.IsNullOrEmpty(files[i]) ? new Uri(files[i]) : null
				});
			}

			foreach (String file in files.Skip(numberOfPhotos).Where(file => !String.IsNullOrEmpty(file)))
			{
				OnPhotoNotUsed(file);
			}
		}

		private ImageBrush CreateBackgroundBrush()
		{
			var brush = new ImageBrush(new BitmapImage(new Uri(Path.GetFullPath(BackgroundImage))));
			switch (BackgroundImagePlacement)
			{
				case Placement.Center:
					brush.Stretch = Stretch.None;
					break;
				case Placement.Tile:
					brush.Stretch = Stretch.None;
					brush.TileMode = TileMode.Tile;
					brush.ViewportUnits = BrushMappingMode.Absolute;
					brush.Viewport = new Rect(0, 0, brush.ImageSource.Width, brush.ImageSource.Height);
					break;
				default:
					brush.Stretch = Stretch.Fill;
					break;
			}
			return brush;
		}

		private void OnPageLookUpdated(Guid operationId)
		{
			EventHandler<OperationCompletedEventArgs> handler = PageLookUpdated;
			if (handler != null)
				handler(this, new OperationCompletedEventArgs(operationId));
		}

		private void OnPhotoNotUsed(String file)
		{
			EventHandler<PhotoNotUsedEventArgs> handler = PhotoNotUsed;
			if (handler != null)
				handler(this, new PhotoNotUsedEventArgs(file));
		}

		private static void SavePng(BitmapSource bitmap, String fileName)
		{
			var encoder = new PngBitmapEncoder();
			encoder.Frames.Add(BitmapFrame.Create(bitmap));
			using (FileStream stream = File.Create(Path.Combine(GeneralSettings.PagesFolder, fileName)))
			{
				encoder.Save(stream);
			}
		}

		/// <summary>
		/// Writes the page data to the pages folder, unless saving is suppressed or the page is
		/// being deleted
		/// </summary>
		private void SavePage()
		{
			if (IsSavingToDiskSupressed || IsMarkedForDeletion) return;

			Directory.CreateDirectory(GeneralSettings.PagesFolder);
			SavePageData().Save(Path.Combine(GeneralSettings.PagesFolder, PageId + ".xml"));
		}

		#endregion Methods
	}
}
