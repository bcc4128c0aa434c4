/*
 * Presents a colour square for one hue and keeps three dependency properties in step. HColor is
 * the hue colour at the square's top-right corner. Position is a point inside the template's
 * PART_ImageBorder. SelectedColor is a NotifiedColor whose Color changes are also watched. A
 * change to one of them derives the others through ColorMapData, and the border's image is
 * regenerated when the hue may have moved. The changeSource field guards reentry: each handler
 * marks it, writes the other properties, then clears it, so the callbacks those writes trigger
 * return at once. Mouse drags move Position silently and push the colour under the pointer into
 * SelectedColor.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using SolroRex.RalneVanDesigner.UI.Controls.ColorPicker.Utilities;

namespace SolroRex.RalneVanDesigner.UI.Controls.ColorPicker
{
	/// <summary>
	/// The template must contain a Border named PART_ImageBorder. It hosts the generated image and
	/// receives the mouse input. Its ActualWidth and ActualHeight are the pixel sizes that every
	/// colour and position conversion uses.
	/// </summary>
	[TemplatePart(Name = "PART_ImageBorder", Type = typeof(Border))]
	public class ColorMap : Control
	{
		/// <summary>
		/// Identifies the HColor dependency property.
		/// </summary>
		public static readonly DependencyProperty HColorProperty =
			DependencyProperty.Register(
				"HColor",
				typeof(Color),
				typeof(ColorMap),
				new UIPropertyMetadata(Color.FromRgb(255, 0, 0), OnHColorChanged));


		/// <summary>
		/// Identifies the Position dependency property.
		/// </summary>
		public static readonly DependencyProperty PositionProperty =
			DependencyProperty.Register(
				"Position",
				typeof(Point),
				typeof(ColorMap),
				new UIPropertyMetadata(new Point(0.0, 0.0), OnPositionChanged));

		/// <summary>
		/// Identifies the SelectedColor dependency property.
		/// </summary>
		public static readonly DependencyProperty SelectedColorProperty =
			DependencyProperty.Register(
				"SelectedColor",
				typeof(NotifiedColor),
				typeof(ColorMap),
				new UIPropertyMetadata(new NotifiedColor(255, 255, 255), OnSelectedColorChanged));

		private ColorMapData colorMapHelper = new ColorMapData();

		// internal state of the control
		private InteractionState interactionState = InteractionState.Idle;
		/// <summary>
		/// Every handler compares this only against None, so while any update is in progress all
		/// nested property callbacks return immediately; the specific value only records which
		/// update began.
		/// </summary>
		private ChangeSource changeSource = ChangeSource.None;

		// child controls
		private Border imageBorder;

		public ColorMap()
		{
			// The metadata default is one NotifiedColor instance shared by every map. A current value
			// gives each map its own instance, and a template binding or local value still replaces it.
			SetCurrentValue(SelectedColorProperty, new NotifiedColor(255, 255, 255));
			this.SizeChanged += OnSizeChanged;
		}

		static ColorMap()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof (ColorMap), new FrameworkPropertyMetadata(typeof (ColorMap)));
		}

		// hue
		public Color HColor
		{
			get { return (Color) GetValue(HColorProperty); }
			set { SetValue(HColorProperty, value); }
		}

		private static void OnHColorChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
		{
			var colorMap = o as ColorMap;
			if (colorMap != null)
				colorMap.OnHColorChanged((Color) e.OldValue, (Color) e.NewValue);
		}

		/// <summary>
		/// The point is kept and the colour follows the hue: the image is rebuilt for the new hue,
		/// then the colour under the unchanged Position is recomputed.
		/// </summary>
		protected virtual void OnHColorChanged(Color oldValue, Color newValue)
		{
			if (changeSource != ChangeSource.None)
				return;

			changeSource = ChangeSource.HColor;

			// update ColorMap
			UpdateColorMap();

			// update selected color
			UpdateColorFromPosition();

			changeSource = ChangeSource.None;
		}


		// position
		public Point Position
		{
			get { return (Point) GetValue(PositionProperty); }
			set { SetValue(PositionProperty, value); }
		}

		private static void OnPositionChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
		{
			var colorMap = o as ColorMap;
			if (colorMap != null)
				colorMap.OnPositionChanged((Point) e.OldValue, (Point) e.NewValue);
		}

		protected virtual void OnPositionChanged(Point oldValue, Point newValue)
		{
			if (changeSource != ChangeSource.None)
				return;

			changeSource = ChangeSource.Position;

			// Clamps into the border and writes the result back with SetCurrentValue, so an
			// existing binding stays in place. For example, (250, -5) on a 200-wide border becomes
			// (200, 0). The nested callback this raises returns on the guard.
			newValue = LimitPosition(newValue);
			SetCurrentValue(PositionProperty, newValue);

			UpdateColorFromPosition(newValue);

			changeSource = ChangeSource.None;
		}

		// color
		public NotifiedColor SelectedColor
		{
			get { return (NotifiedColor) GetValue(SelectedColorProperty); }
			set { SetValue(SelectedColorProperty, value); }
		}

		private static void OnSelectedColorChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
		{
			var colorMap = o as ColorMap;
			if (colorMap != null)
				colorMap.OnSelectedColorChanged((NotifiedColor) e.OldValue, (NotifiedColor) e.NewValue);
		}

		protected virtual void OnSelectedColorChanged(NotifiedColor oldValue, NotifiedColor newValue)
		{
			if (changeSource != ChangeSource.None)
				return;

			changeSource = ChangeSource.SelectedColor;

			// Moving the PropertyChanged subscription to the new instance lets in-place edits of
			// its Color reach OnColorPropertyChanged.
			if (oldValue != null)
				oldValue.PropertyChanged -= OnColorPropertyChanged;

			if (newValue != null)
				newValue.PropertyChanged += OnColorPropertyChanged;

			if (imageBorder != null && newValue != null)
			{
				Color hColor = HColor;
				// Hue and point come from the colour's HSV values. The Position and HColor setters
				// raise callbacks that return on the guard, so the image is rebuilt explicitly
				// below.
				Position = colorMapHelper.GetPosition(
					out hColor, 
					(int) imageBorder.ActualWidth, 
					(int) imageBorder.ActualHeight, 
					newValue.Color);
				HColor = hColor;

				// update ColorMap
				UpdateColorMap();
			}

			changeSource = ChangeSource.None;
		}

		private void OnColorPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Color")
			{
				if (changeSource != ChangeSource.None)
					return;

				changeSource = ChangeSource.Color;

				// update position
				if (interactionState != InteractionState.MouseMove && imageBorder != null)
				{
					Color hColor = HColor;
					Position = colorMapHelper.GetPosition(
						out hColor,
						(int) imageBorder.ActualWidth,
						(int) imageBorder.ActualHeight, 
						SelectedColor.Color);
					HColor = hColor;

					// update ColorMap
					UpdateColorMap();
				}

				changeSource = ChangeSource.None;
			}
		}

		public override void OnApplyTemplate()
		{
			// get child controls

			// image border
			imageBorder = GetTemplateChild("PART_ImageBorder") as Border;
			if (imageBorder == null)
				throw new NullReferenceException("Could not find templated part: PART_ImageBorder");

			imageBorder.MouseLeftButtonUp += OnMouseLeftButtonUp;
			imageBorder.MouseLeftButtonDown += OnMouseLeftButtonDown;
			imageBorder.MouseMove += OnMouseMove;

			// Called only after imageBorder is set, since the selected-color handler skips deriving
			// position and hue while the border is null; assigning the same value would not call it.
			OnSelectedColorChanged(SelectedColor, SelectedColor);

			base.OnApplyTemplate();
		}

		private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			interactionState = InteractionState.MouseMove;
			// Capturing the mouse keeps move and button-up events arriving after the pointer
			// leaves the border, and LimitPosition clamps those outside points to the border's
			// edge.
			imageBorder.CaptureMouse();
		}

		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			if (e.LeftButton == MouseButtonState.Pressed)
			{
				// determine position
				var position = e.GetPosition(imageBorder);

				// update position without raising value changed events
				SilentPositionUpdate(position);

				// update color
				UpdateColorFromPosition();
			}
		}

		private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			// determine position
			var position = e.GetPosition(imageBorder);

			// update position without raising value changed events
			SilentPositionUpdate(position);

			// update color
			UpdateColorFromPosition();

			Mouse.Capture(null);

			interactionState = InteractionState.Idle;
		}

		private void UpdateColorFromPosition()
		{
			UpdateColorFromPosition(Position);
		}

		/// <summary>
		/// Writes into the existing NotifiedColor instead of replacing it, so the SelectedColor
		/// callback does not run; only watchers of its Color see the change.
		/// </summary>
		private void UpdateColorFromPosition(Point position)
		{
			if (imageBorder == null || SelectedColor == null)
				return;

			// set position/color
			Color hColor = HColor;
			var color = colorMapHelper.GetColor(
				hColor,
				position,
				(int) imageBorder.ActualWidth,
				(int) imageBorder.ActualHeight);
			// GetColor returns an opaque colour, so the current alpha is carried over.
			color.A = SelectedColor.A;

			// update color
			SelectedColor.Color = color;
		}

		/// <summary>
		/// Clamps, then sets Position under the Position guard so OnPositionChanged returns early;
		/// callers compute the colour themselves afterwards.
		/// </summary>
		private void SilentPositionUpdate(Point newPosition)
		{
			newPosition = LimitPosition(newPosition);

			changeSource = ChangeSource.Position;
			Position = newPosition;
			changeSource = ChangeSource.None;
		}

		private void OnSizeChanged(object sender, SizeChangedEventArgs e)
		{
			// The self-assignment reaches OnColorPropertyChanged only if NotifiedColor raises
			// PropertyChanged for an unchanged value. That handler is what recomputes Position and
			// the image at the new size.
			if (SelectedColor != null)
				SelectedColor.Color = SelectedColor.Color;
		}

		private void UpdateColorMap()
		{
			// Sizes are truncated to whole pixels; below 1 pixel in either direction the previous
			// image is left as it is.
			if (imageBorder != null && (int) imageBorder.ActualWidth > 0 && (int) imageBorder.ActualHeight > 0)
			{
				imageBorder.Child = colorMapHelper.GetColorMap(
					HColor,
					(int) imageBorder.ActualWidth,
					(int) imageBorder.ActualHeight);
			}
		}

		/// <summary>
		/// Clamps each coordinate into [0, ActualWidth] and [0, ActualHeight] of the border; before
		/// a template is applied, every point becomes (0, 0).
		/// </summary>
		private Point LimitPosition(Point position)
		{
			Point newPosition = position;

			if (imageBorder != null)
			{
				// limit position

				position.X = Math.Min(position.X, imageBorder.ActualWidth);
				position.X = Math.Max(position.X, 0.0);

				position.Y = Math.Min(position.Y, imageBorder.ActualHeight);
				position.Y = Math.Max(position.Y, 0.0);

				newPosition = position;
			}
			else
			{
				newPosition.X = 0.0;
				newPosition.Y = 0.0;
			}

			return newPosition;
		}

		private enum ChangeSource
		{
			None,
			SelectedColor,
			Color,
			Position,
			HColor
		}

		/// <summary>
		/// MouseMove lasts from left button down to button up on the border, and makes
		/// OnColorPropertyChanged leave Position and HColor alone.
		/// </summary>
		private enum InteractionState
		{
			Idle,
			MouseMove
		}
	}
}
