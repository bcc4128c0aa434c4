/*
 * Handles the main window's events and passes them to the PageRepositoryViewModel set as its
 * DataContext. The project buttons clear and reload the pages or save them as XML, and the
 * navigation buttons move the selection. Layout picker changes go to the selected page, and
 * dropped files go to the page they land on. The page area's size goes to GeneralSettings, and the
 * domains button opens a second window as a dialog.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Microsoft.Win32;
using ___codefort;
using SolroRex.RalneVanDesigner.Logic.ViewModel;

namespace SolroRex.RalneVanDesigner.UI.RalneVanDesigner
{
    /// <summary>
    /// The program's window: the pages, the layout picker, the book settings and the licence's domains.
    /// </summary>
    public partial class MainWindow : Window
    {
        private const string ProjectFilter = "Project (*.xml)|*.xml";

        public MainWindow()
        {
            InitializeComponent();
            // InitializeComponent must have set DataContext to a PageRepositoryViewModel by now,
            // or this subscription fails.
            ViewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        private PageRepositoryViewModel ViewModel
        {
            get { return (PageRepositoryViewModel) DataContext; }
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a selection that holds a page moves the picker to its layout; clearing the
            // selection leaves the picker as it was.
            if (e.PropertyName == "SelectedPage" && ViewModel.SelectedPage != null)
            {
                layoutPicker.LayoutId = ViewModel.SelectedPage.LayoutId;
            }
        }

        private void OnNewProjectClick(object sender, RoutedEventArgs e)
        {
            ViewModel.ClearRepository();
            ViewModel.LoadRepositoryWithOnePage();
        }

        private void OnOpenProjectClick(object sender, RoutedEventArgs e)
        {
            var dialog = new OpenFileDialog { Filter = ProjectFilter };
            if (dialog.ShowDialog(this) != true)
            {
                return;
            }
            // The file is read before the repository is cleared, so a file that fails to load
            // leaves the current project in place.
            XElement[] pages = XElement.Load(dialog.FileName).Elements("Page").ToArray();
            ViewModel.ClearRepository();
            // Both flags are set before LoadRepository so they are in place while it builds the
            // pages; nothing here resets them.
            ViewModel.IsProjectLoading = true;
            ViewModel.IsSaveSettingsSuspended = true;
            ViewModel.LoadRepository(pages);
        }

        private void OnSaveProjectClick(object sender, RoutedEventArgs e)
        {
            var dialog = new SaveFileDialog { Filter = ProjectFilter };
            if (dialog.ShowDialog(this) == true)
            {
                ViewModel.SaveRepositoryData().Save(dialog.FileName);
            }
        }

        private void OnPreviousPageClick(object sender, RoutedEventArgs e)
        {
            // With no selection IndexOf gives -1, so nothing changes, just as at the first page.
            int index = ViewModel.Pages.IndexOf(ViewModel.SelectedPage);
            if (index > 0)
            {
                ViewModel.SelectedPage = ViewModel.Pages[index - 1];
            }
        }

        private void OnNextPageClick(object sender, RoutedEventArgs e)
        {
            // With no selection, -1 passes the test and the first page is selected; at index 2 of
            // 3 pages nothing changes.
            int index = ViewModel.Pages.IndexOf(ViewModel.SelectedPage);
            if (index < ViewModel.Pages.Count - 1)
            {
                ViewModel.SelectedPage = ViewModel.Pages[index + 1];
            }
        }

        private void OnLayoutChanged(object sender, RoutedEventArgs e)
        {
            ViewModel.SelectedPageLayoutId = layoutPicker.LayoutId;
        }

        private void OnPageSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ViewModel.SelectedPages = pageList.SelectedItems;
        }

        private void OnPageDrop(object sender, DragEventArgs e)
        {
            // Data without files, or a sender whose DataContext is not a PageViewModel, yields
            // null here, and such drops do nothing.
            var files = e.Data.GetData(DataFormats.FileDrop) as string[];
            var page = ((FrameworkElement) sender).DataContext as PageViewModel;
            if (files != null && page != null)
            {
                page.DropPhotos(files);
            }
        }

        private void OnPageAreaSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Each resize raises GeneralSettings.PageContainerSizeChanged.
            GeneralSettings.PageContainerSize = e.NewSize;
        }

        private void OnDomainsClick(object sender, RoutedEventArgs e)
        {
            // The dialog gets its own view model, built from Session.CurrentUser().GetLicense(),
            // and ShowDialog blocks until it closes.
            var window = new MainWindow2
            {
                Owner = this,
                DataContext = new MainViewModel(Session.CurrentUser().GetLicense())
            };
            window.ShowDialog();
        }
    }
}
