/*
 * A color picker control that exposes the chosen color as a NotifiedColor object and seeds it from
 * InitialColor. InitialColor is copied into SelectedColor.Color both when the control is loaded
 * and whenever InitialColor changes afterwards, so the selected object is updated in place rather
 * than replaced.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using SolroRex.RalneVanDesigner.UI.Controls.ColorPicker.Utilities;

namespace SolroRex.RalneVanDesigner.UI.Controls.ColorPicker
{
  public class ColorPickerControl : Control
  {
    #region Constructor

    public ColorPickerControl()
    {
      // Gives each instance its own object; the metadata default given at registration is a single
      // instance shared by every control that never sets the property.
      this.SelectedColor = new NotifiedColor();
      this.Loaded += new RoutedEventHandler(OnColorPickerLoaded);
    }

    static ColorPickerControl()
    {
      DefaultStyleKeyProperty.OverrideMetadata(typeof(ColorPickerControl), new FrameworkPropertyMetadata(typeof(ColorPickerControl)));
    }

    #endregion

    #region Members

    public static readonly DependencyProperty InitialColorProperty = DependencyProperty.Register("InitialColor", typeof(Color), typeof(ColorPickerControl), new UIPropertyMetadata(Color.FromRgb(0, 0, 0), new PropertyChangedCallback(OnInitialColorChanged)));
    public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register("SelectedColor", typeof(NotifiedColor), typeof(ColorPickerControl), new UIPropertyMetadata(new NotifiedColor()));

    #endregion

    #region Properties

    public Color InitialColor
    {
      get { return (Color)GetValue(InitialColorProperty); }
      set { SetValue(InitialColorProperty, value); }
    }

    private static void OnInitialColorChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
    {
      ColorPickerControl colorPickerControl = o as ColorPickerControl;
      if (colorPickerControl != null)
      {
        colorPickerControl.OnInitialColorChanged((Color)e.OldValue, (Color)e.NewValue);
      }
    }

    protected virtual void OnInitialColorChanged(Color oldValue, Color newValue)
    {
      // Mutates the existing SelectedColor object instead of assigning a new one, so anything
      // holding that object sees the change on the same instance.
      this.SelectedColor.Color = newValue;
    }

    public NotifiedColor SelectedColor
    {
      get { return (NotifiedColor)GetValue(SelectedColorProperty); }
      private set { SetValue(SelectedColorProperty, value); }
    }

    #endregion

    #region Methods

    private void OnColorPickerLoaded(object sender, RoutedEventArgs e)
    {
      // Covers the default black InitialColor: the change callback fires only when the value
      // changes, so without this an unset InitialColor would never reach SelectedColor.
      this.SelectedColor.Color = this.InitialColor;
    }

    #endregion
  }
}
