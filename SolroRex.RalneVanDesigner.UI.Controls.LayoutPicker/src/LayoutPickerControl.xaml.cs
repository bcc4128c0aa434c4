using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SolroRex.RalneVanDesigner.UI.Controls.LayoutPicker
{
    /// <summary>
    /// Interaction logic for LayoutPickerControl.xaml
    /// </summary>
    public partial class LayoutPickerControl : UserControl
    {
        #region DependencyProperty LayoutId

        public static readonly DependencyProperty LayoutIdProperty =
            DependencyProperty.Register("LayoutId", typeof(string), typeof(LayoutPickerControl), new UIPropertyMetadata("1.1", OnLayoutIdChanged));
        #endregion
        #region Routed event

        public static readonly RoutedEvent LayoutChangedEvent = EventManager.RegisterRoutedEvent(
       "LayoutChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(LayoutPickerControl));

        public event RoutedEventHandler LayoutChanged
        {
            add { AddHandler(LayoutChangedEvent, value); }
            remove { RemoveHandler(LayoutChangedEvent, value); }
        }

        #endregion

        public LayoutPickerControl()
        {
            InitializeComponent();
            // The default LayoutId raises no change, so its header and checks are set here.
            OnLayoutIdChanged(LayoutId);
        }

        public string LayoutId
        {
            get { return (string)GetValue(LayoutIdProperty); }
            set { SetValue(LayoutIdProperty, value); }
        }

        private static void OnLayoutIdChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((LayoutPickerControl)o).OnLayoutIdChanged((string)e.NewValue);
        }

        // Runs for every change of LayoutId, through the setter, SetValue or a binding.
        private void OnLayoutIdChanged(string value)
        {
            // A new Grid is built each time, since the menu items already own theirs.
            currentLayout.Header =  LayoutLoader.GetLayout(value);

            // Substring throws on an empty id, so the id must have at least one character.
            var numberOfPhotos = value.Substring(0, 1);

            //Select item in menu, that equals to
            //changed value of Designer.Layout.Id
            foreach (var li in currentLayout.Items.OfType<MenuItem>())
            {
                // Parent items are tagged with the photo count, which is the first character
                // of the id; with "3.2" only the item tagged "3" is checked. An id of ten
                // photos or more would match on its first digit only.
                if (li.Tag.ToString() == numberOfPhotos)
                    li.IsChecked = true;
                else
                    li.IsChecked = false;
                if(li.HasItems)
                    foreach (var liSub in li.Items.OfType<MenuItem>())
                    {
                        // Sub-items carry the full id, so exactly one of them stays checked.
                        if (liSub.Tag.ToString() == value)
                        {
                            liSub.IsChecked = true;
                        }
                        else
                        {
                            liSub.IsChecked = false;
                        }
                    }
            }
        }

        //Opens the menu.
        public void ExpandMenu()
        {
            // Opening the submenu from code shows the layout list without a click.
            currentLayout.IsSubmenuOpen = true;
        }

        //raises Layout changed event
        private void RaiseLayoutChangedEvent()
        {
            var args = new RoutedEventArgs(LayoutChangedEvent);
            RaiseEvent(args);
        }
        /// <summary>
        /// Set up which layout has been selected and raises event.
        /// </summary>
        private void LayoutSelected(object sender, RoutedEventArgs e)
        {
            //Reset checks for previous selection
            foreach (var li in currentLayout.Items.OfType<MenuItem>())
            {
                li.IsChecked = false;
                if (li.HasItems)
                    foreach (var liSub in li.Items.OfType<MenuItem>())
                    {
                        liSub.IsChecked = false;
                    }
            }
            // The id is read from the Tag of the Grid in the clicked item's header, so every
            // selectable item needs a Grid header with a Tag. Items with sub-items, the top item
            // among them, open their submenu and raise no Click.
            LayoutId = ((Grid)((MenuItem)(e.OriginalSource)).Header).Tag.ToString();
            var numberOfPhotos = LayoutId.Substring(0, 1);

            //Select item in menu, that equals to
            //changed value of Designer.Layout.Id
            var photoCountItem = currentLayout.Items.OfType<MenuItem>().Where(i => i.Tag.ToString() == numberOfPhotos).FirstOrDefault();
            // The parent match is also done by first character, as in the setter.
            if (photoCountItem != null) 
                photoCountItem.IsChecked = true;
            ((MenuItem)(e.OriginalSource)).IsChecked = true;

            //Sets layout to current layout
            currentLayout.Header = LayoutLoader.GetLayout(LayoutId);

            //Raises layout changed event when layout have been changed
            RaiseLayoutChangedEvent();
        }

        //Closes menu when mouse leave control.
        private void UserControl_MouseLeave(object sender, MouseEventArgs e)
        {
            currentLayout.IsSubmenuOpen = false;
        }
    }
}
