/*
 * Holds the fixed hue stops of the color bar and converts between hue angles and colors. The two
 * background methods build linear gradients from the same seven colors, one running left to right
 * and one top to bottom, while GetColor and GetDegree hand the HSV math to Rgb2HsvConverter.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace SolroRex.RalneVanDesigner.UI.Controls.ColorPicker.Utilities
{
  internal class ColorBarData
  {
    #region Members
    /// <summary>
    /// Stops in gradient order, starting at red and passing through yellow, green, cyan, blue and
    /// magenta.
    /// </summary>
    private Color[] colors = new Color[7];
    #endregion

    #region Constructor

    public ColorBarData()
    {
      colors[0] = Color.FromRgb(255, 0, 0);
      colors[1] = Color.FromRgb(255, 255, 0);
      colors[2] = Color.FromRgb(0, 255, 0);
      colors[3] = Color.FromRgb(0, 255, 255);
      colors[4] = Color.FromRgb(0, 0, 255);
      colors[5] = Color.FromRgb(255, 0, 255);
      colors[6] = Color.FromRgb(255, 0, 1);
    }

    #endregion

    public Brush GetHorizontalBackground()
    {
      LinearGradientBrush result = new LinearGradientBrush();
      result.StartPoint = new Point(0, 0.5);
      result.EndPoint = new Point(1, 0.5);
      for (int i = 0; i < this.colors.Length; i++)
      {
        // Stops are spaced evenly over 0..1 by index: with seven colors, index 3 sits at 3/6 =
        // 0.5.
        GradientStop gs = new GradientStop(colors[i], (double)i / (this.colors.Length - 1));
        result.GradientStops.Add(gs);
      }

      return result;
    }

    public Brush GetVerticalBackground()
    {
      LinearGradientBrush result = new LinearGradientBrush();
      result.StartPoint = new Point(0.5, 0);
      result.EndPoint = new Point(0.5, 1);
      for (int i = 0; i < this.colors.Length; i++)
      {
        GradientStop gs = new GradientStop(colors[i], (double)i / (this.colors.Length - 1));
        result.GradientStops.Add(gs);
      }

      return result;
    }

    public Color GetColor(double degree)
    {
      if (degree > 360 || degree < 0)
      {
        throw new ArgumentOutOfRangeException("Degree is out of range. Must be [0 - 360].");
      }
      // Saturation and value are fixed at 1, so every angle yields a fully saturated,
      // full-brightness hue.
      HSV hsv = new HSV(degree, 1, 1);
      RGB rgb = Rgb2HsvConverter.Hsv2Rgb(hsv);

      Color color = Color.FromRgb(0, 0, 0);
      // Each component is scaled by 255 and truncated by the byte cast.
      color.R = (byte)(rgb.R * 255);
      color.G = (byte)(rgb.G * 255);
      color.B = (byte)(rgb.B * 255);

      return color;
    }

    public double GetDegree(Color color)
    {
      return Rgb2HsvConverter.Color2H(color);
    }

  }
}
