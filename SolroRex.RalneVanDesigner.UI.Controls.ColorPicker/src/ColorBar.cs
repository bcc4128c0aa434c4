/*
 * A hue bar control: it paints its template panel with a hue gradient along the chosen orientation
 * and turns left-button presses and drags on that panel into a fully saturated color in HColor.
 * Pointer coordinates are divided by the panel's actual width or height, clamped to 0..1 and
 * scaled to 0..360 degrees before ColorBarData turns them into a color. Every HColor change,
 * whether from dragging or set from outside, goes through the change callback into Degree and a
 * pixel Position along the panel. The panel is only known after OnApplyTemplate, so background and
 * position updates are skipped until then.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using SolroRex.RalneVanDesigner.UI.Controls.ColorPicker.Utilities;

namespace SolroRex.RalneVanDesigner.UI.Controls.ColorPicker
{
  /// <summary>
  /// The template must provide a Panel with this name; OnApplyTemplate throws if it is missing.
  /// </summary>
  [TemplatePart(Name = "PART_ColorPanel", Type = typeof(Panel))]
  public class ColorBar : Control
  {
    #region Constructor

    public ColorBar()
    {
    }

    static ColorBar()
    {
      // Makes the control look up its default style under its own type key instead of the Control
      // base style.
      DefaultStyleKeyProperty.OverrideMetadata(typeof(ColorBar), new FrameworkPropertyMetadata(typeof(ColorBar)));
    }

    #endregion

    #region Members

    /// <summary>
    /// Template panel that both shows the gradient and receives the mouse input; null until
    /// OnApplyTemplate runs.
    /// </summary>
    private Panel colorPanel;
    /// <summary>
    /// Offset in device-independent pixels from the panel's start along the active axis; only this
    /// class writes it.
    /// </summary>
    public static readonly DependencyProperty PositionProperty = DependencyProperty.Register("Position", typeof(double), typeof(ColorBar), new UIPropertyMetadata(0.0));
    /// <summary>
    /// Hue angle of the current HColor as returned by ColorBarData.GetDegree; only this class
    /// writes it.
    /// </summary>
    public static readonly DependencyProperty DegreeProperty = DependencyProperty.Register("Degree", typeof(double), typeof(ColorBar), new UIPropertyMetadata(0.0));
    /// <summary>
    /// Defaults to pure red; the callback keeps Degree and Position in step with every change.
    /// </summary>
    public static readonly DependencyProperty HColorProperty = DependencyProperty.Register("HColor", typeof(Color), typeof(ColorBar), new UIPropertyMetadata(Color.FromRgb(255, 0, 0), new PropertyChangedCallback(OnHColorChanged)));
    /// <summary>
    /// Defaults to vertical; a change repaints the gradient so it runs along the new axis.
    /// </summary>
    public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register("Orientation", typeof(Orientation), typeof(ColorBar), new UIPropertyMetadata(Orientation.Vertical, new PropertyChangedCallback(OnOrientationChanged)));
    private ColorBarData colorHelper = new ColorBarData(); 
    #endregion

    #region Properties

    public double Position
    {
      get { return (double)GetValue(PositionProperty); }
      private set { SetValue(PositionProperty, value); }
    }

    public double Degree
    {
      get { return (double)GetValue(DegreeProperty); }
      private set { SetValue(DegreeProperty, value); }
    }

    public Color HColor
    {
      get { return (Color)GetValue(HColorProperty); }
      set { SetValue(HColorProperty, value); }
    }

    private static void OnHColorChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
    {
      ColorBar colorBar = o as ColorBar;
      if (colorBar != null)
      {
        colorBar.OnHColorChanged((Color)e.OldValue, (Color)e.NewValue);
      }
    }

    /// <summary>
    /// Order matters: SetPosition reads Degree, so Degree must be refreshed from the new color
    /// first.
    /// </summary>
    protected virtual void OnHColorChanged(Color oldValue, Color newValue)
    {
      this.SetDegree(newValue);
      this.SetPosition(this.Degree);
    }

    public Orientation Orientation
    {
      get { return (Orientation)GetValue(OrientationProperty); }
      set { SetValue(OrientationProperty, value); }
    }

    private static void OnOrientationChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
    {
      ColorBar colorBar = o as ColorBar;
      if (colorBar != null)
      {
        colorBar.OnOrientationChanged((Orientation)e.OldValue, (Orientation)e.NewValue);
      }
    }

    protected virtual void OnOrientationChanged(Orientation oldValue, Orientation newValue)
    {
      this.SetBackground();
    }

    #endregion

    #region Overrides

    public override void OnApplyTemplate()
    {
      this.colorPanel = this.GetTemplateChild("PART_ColorPanel") as Panel;
      if (this.colorPanel == null)
      {
        throw new NullReferenceException("Could not find templated part: PART_ColorPanel");
      }
      this.colorPanel.MouseLeftButtonUp += new MouseButtonEventHandler(OnColorPanelMouseLeftButtonUp);
      this.colorPanel.MouseLeftButtonDown += new MouseButtonEventHandler(OnColorPanelMouseLeftButtonDown);
      this.colorPanel.MouseMove += new MouseEventHandler(OnColorPanelMouseMove);

      // Paints the gradient now, since an Orientation change before this point found no panel and
      // did nothing.
      this.SetBackground();
      base.OnApplyTemplate();
    }

    #endregion

    #region Methods

    private void OnColorPanelMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      // Capturing keeps MouseMove and MouseLeftButtonUp arriving while the pointer is dragged
      // outside the panel; the press itself does not change the color.
      this.colorPanel.CaptureMouse();
    }

    private void OnColorPanelMouseMove(object sender, MouseEventArgs e)
    {
      // Only drags with the left button held update the color; plain hovering is ignored.
      if (e.LeftButton == MouseButtonState.Pressed)
      {
        var position = e.GetPosition(this.colorPanel);
        this.UpdateColorBar(position);
      }
    }

    private void OnColorPanelMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      var position = e.GetPosition(this.colorPanel);
      this.UpdateColorBar(position);
      // Releases the capture taken on button down.
      Mouse.Capture(null);
    }

    private void UpdateColorBar(Point newPosition)
    {
      var relativePosition = this.GetRelativePosition(newPosition);
      // Example: a vertical bar 200 high with the pointer at Y 50 gives 0.25, so 90 degrees;
      // assigning HColor fires OnHColorChanged, which recomputes Degree and Position from the
      // resulting color.
      this.HColor = this.colorHelper.GetColor(relativePosition*360);
    }

    private void SetDegree(Color color)
    {
      this.Degree = this.colorHelper.GetDegree(color);
    }

    private void SetDegree(double relativePosition)
    {
      Degree = relativePosition * 360;
    }

    private void SetPosition(Point currentPosition)
    {
      if (this.Orientation == Orientation.Horizontal)
        this.Position = currentPosition.X;
      else
        this.Position = currentPosition.Y;
    }

    private void SetPosition(double degree)
    {
      if (this.colorPanel != null)
      {
        // Maps the angle back to pixels: 90 degrees on a horizontal panel 400 wide gives a
        // Position of 100.
        if (this.Orientation == Orientation.Horizontal)
          this.Position = (degree/360) * this.colorPanel.ActualWidth;
        else
          this.Position = (degree/360) * this.colorPanel.ActualHeight;
      }
    }

    private double GetRelativePosition(Point absolutePosition)
    {
      // Stays 0 when no template panel exists yet.
      double result = 0;
      if (this.colorPanel != null)
      {
        if (this.Orientation == Orientation.Horizontal)
        {
          result = absolutePosition.X / this.colorPanel.ActualWidth;
        }
        else
        {
          result = absolutePosition.Y / this.colorPanel.ActualHeight;
        }
      }
      // Clamping keeps the angle passed to GetColor within 0 to 360, which it would otherwise
      // reject with an exception when the pointer is dragged past either end under capture.
      result = this.LimitPosition(result);

      return result;
    }

    private double LimitPosition(double value)
    {
      if (value < 0)
        value = 0;
      if (value > 1)
        value = 1;

      return value;
    }

    private void SetBackground()
    {
      if (this.colorPanel != null)
      {
        if (this.Orientation == Orientation.Horizontal)
          this.colorPanel.Background = this.colorHelper.GetHorizontalBackground();
        else
          this.colorPanel.Background = this.colorHelper.GetVerticalBackground();
      }
    }
    #endregion
  }
}
