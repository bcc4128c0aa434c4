using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows;
using SolroRex.RalneVanDesigner.Logic.ViewModel.EventArgs;

namespace SolroRex.RalneVanDesigner.Logic.ViewModel
{
	/// <summary>
	/// The program's settings: the book settings, where the pages' files go, and the events that
	/// tell the pages of a change.
	/// </summary>
	public static class GeneralSettings
	{
		#region Fields

		private static Placement _backgroundImagePlacement;

		private static Size _pageContainerSize;

		#endregion Fields

		#region Constructors

		static GeneralSettings()
		{
			PagesFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Pages");

			Settings = new GeneratedSettings.Settings(UpdateValue);
			Texts = new GeneratedSettings.Texts(UpdateValue);

			// The settings are joined by the objects that change, not by the names they report.
			_backgroundImagePlacement = Settings.BackgroundImagePlacement;
			Settings.PropertyChanged += Settings_PropertyChanged;
			Settings.BookSize.PropertyChanged += BookSize_PropertyChanged;
			Settings.BackgroundImage.PropertyChanged += BackgroundImage_PropertyChanged;
		}

		#endregion Constructors

		#region Events

		public static event EventHandler PageContainerSizeChanged;

		public static event EventHandler<PageDesiredSizeChangedEventArgs> PageDesiredSizeChanged;

		public static event EventHandler<PageSettingsUpdatedEventArgs> PageSettingsUpdated;

		public static event EventHandler SceneBackgroundImageChanged;

		public static event EventHandler SceneBackgroundPlacementChanged;

		#endregion Events

		#region Properties

		public static GeneratedSettings.Settings Settings { get; private set; }

		public static GeneratedSettings.Texts Texts { get; private set; }

		/// <summary>
		/// The folder of the pages' files; by default a folder beside the program.
		/// </summary>
		public static String PagesFolder { get; set; }

		/// <summary>
		/// The page ids in the order of the pages
		/// </summary>
		public static List<String> PagesOrder { get; set; }

		public static String BackgroundImage
		{
			get { return Settings.BackgroundImage.File; }
		}

		/// <summary>
		/// The name of the background image's Placement
		/// </summary>
		public static String BackgroundImagePlacement
		{
			get { return Settings.BackgroundImagePlacement.ToString(); }
		}

		/// <summary>
		/// The size of the program's page area
		/// </summary>
		public static Size PageContainerSize
		{
			get { return _pageContainerSize; }
			set
			{
				_pageContainerSize = value;
				Raise(PageContainerSizeChanged);
			}
		}

		#endregion Properties

		#region Methods

		private static void Raise(EventHandler handler)
		{
			if (handler != null)
				handler(null, System.EventArgs.Empty);
		}

		/// <summary>
		/// The book settings' update callback; the first flag tells a change of the pages' look.
		/// </summary>
		private static void UpdateValue(String name, String value, Boolean isVisualParameter, Boolean flag)
		{
			EventHandler<PageSettingsUpdatedEventArgs> handler = PageSettingsUpdated;
			if (handler != null)
				handler(null, new PageSettingsUpdatedEventArgs(isVisualParameter));
		}

		private static void Settings_PropertyChanged(Object sender, PropertyChangedEventArgs e)
		{
			if (Settings.BackgroundImagePlacement == _backgroundImagePlacement) return;

			_backgroundImagePlacement = Settings.BackgroundImagePlacement;
			Raise(SceneBackgroundPlacementChanged);
		}

		private static void BookSize_PropertyChanged(Object sender, PropertyChangedEventArgs e)
		{
			EventHandler<PageDesiredSizeChangedEventArgs> handler = PageDesiredSizeChanged;
			if (handler != null)
				handler(null, new PageDesiredSizeChangedEventArgs(new Size(Settings.BookSize.Width, Settings.BookSize.Height)));
		}

		private static void BackgroundImage_PropertyChanged(Object sender, PropertyChangedEventArgs e)
		{
			Raise(SceneBackgroundImageChanged);
		}

		#endregion Methods
	}
}
