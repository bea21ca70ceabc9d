/*
 * Paints a rectangle filled with an image of another FrameworkElement, the source, lined up with
 * where that source sits relative to this layer and clipped to a rounded rectangle. The image
 * comes from either a BitmapCacheBrush, drawn through a translate and a scale transform, or a
 * VisualBrush whose Viewbox is moved to the layer's offset instead. ArrangeOverride sizes the clip
 * from the source's descendant bounds and size, RefreshPosition sets Translation to the source's
 * offset from the layer, and OnRender draws with those values. Subscriptions are added on Loaded
 * or becoming visible and removed on Unloaded or hiding, with two flags guarding against double
 * subscription; the static EffectEnabled switch turns all of this off.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Shapes;
using System.Windows.Markup;
using System.ComponentModel;

namespace PritaTia.Behavior
{
    [ContentProperty("SourceFrameworkElement")]
    public class SiCEffectLayer : Shape
    {
        /// <summary>
        /// Brush used while UseVisualBrush is false; its Target is bound to the source only once
        /// that source is loaded.
        /// </summary>
        private BitmapCacheBrush  _bgCacheBrush;
        /// <summary>
        /// Brush used while UseVisualBrush is true; it is only created by
        /// UseVisualBrushPropertyChanged and is null otherwise.
        /// </summary>
        private VisualBrush       _bgVisualBrush;
        /// <summary>
        /// Clip rectangle shared by OnRender and DefiningGeometry; its origin stays at 0,0 and
        /// ArrangeOverride sets its size.
        /// </summary>
        private Rect              _boundsRect;
        /// <summary>
        /// Source's descendant bounds from the last arrange: the offset feeds Translation and the
        /// size gives the size of the drawn rectangle.
        /// </summary>
        private Rect              _sourceDescendantBounds;
        /// <summary>
        /// Offset of the source relative to this layer, written by RefreshPosition; its Changed
        /// event drives HandleTransformChanged while own events are attached.
        /// </summary>
        private TranslateTransform Translation;
        /// <summary>
        /// Pushed after Translation in OnRender, so the image is scaled about its origin first and
        /// then shifted.
        /// </summary>
        private ScaleTransform     Scale;
        /// <summary>
        /// True while Translation.Changed, Scale.Changed and LayoutUpdated are subscribed, so
        /// AttachEvents never adds them twice.
        /// </summary>
        private bool              _ownEventsAttached;
        /// <summary>
        /// True while the source's SizeChanged is subscribed; it must be cleared whenever the
        /// source changes so the new source gets subscribed.
        /// </summary>
        private bool              _sourceEventsAttached;

        /// <summary>
        /// Shared by all layers and read as EffectEnabled ?? true, so null counts as enabled; when
        /// false, arranging skips repositioning, rendering draws nothing, and no events are
        /// attached.
        /// </summary>
        protected static bool? EffectEnabled { get; set; }

        #region SourceFrameworkElement (DependencyProperty)

        [Description("Abzubildendes FrameworkElement.")]
        [Category("SELTALIN")]
        public FrameworkElement SourceFrameworkElement
        {
            get { return (FrameworkElement)GetValue(SourceFrameworkElementProperty); }
            set { this.SetValue(SourceFrameworkElementProperty, value); }
        }

        public static readonly DependencyProperty SourceFrameworkElementProperty =
            DependencyProperty.Register(
                "SourceFrameworkElement",
                typeof(FrameworkElement),
                typeof(SiCEffectLayer),
                new UIPropertyMetadata(null, new PropertyChangedCallback(SourceFrameworkElementChanged)));

        /// <summary>
        /// Moves the wiring from the old source to the new one: an already loaded source is bound
        /// to the brush at once, and otherwise the binding waits for its Loaded event.
        /// </summary>
        private static void SourceFrameworkElementChanged(DependencyObject senderObject, DependencyPropertyChangedEventArgs e)
        {
            var oldSource = e.OldValue as FrameworkElement;
            var newSource = e.NewValue as FrameworkElement;
            var layer = senderObject as SiCEffectLayer;
            if (layer != null)
            {
                if (oldSource != null)
                {
                    oldSource.Loaded -= layer.HandleSourceFrameworkElementLoaded;
                    // The property already holds the new element, so the handler is taken off the
                    // old one here.
                    oldSource.SizeChanged -= layer.HandleSizeChanged;
                    // Cleared so AttachSourceFrameworkElementEvents will subscribe to the new
                    // source instead of treating it as done.
                    layer._sourceEventsAttached = false;
                }
                if (newSource != null)
                {
                    if (newSource.IsLoaded)
                    {
                        layer.InitializeSourceFrameworkElement();
                    }
                    else
                    {
                        newSource.Loaded += layer.HandleSourceFrameworkElementLoaded;
                    }
                }
            }
        }

        #endregion

        #region ScaleFactor (DependencyProperty)

        [Category("SELTALIN")]
        [Description("Skalierungsfaktor für die Darstellung des Abbilds.")]
        public double ScaleFactor
        {
            get { return (double)GetValue(ScaleFactorProperty); }
            set { SetValue(ScaleFactorProperty, value); }
        }

        public static readonly DependencyProperty ScaleFactorProperty =
            DependencyProperty.Register(
                "ScaleFactor", typeof(double), typeof(SiCEffectLayer),
                new UIPropertyMetadata(1.0, new PropertyChangedCallback(ScaleFactorChanged)));

        /// <summary>
        /// Writes straight into Scale, so the Scale transform must exist before any change; while
        /// own events are attached, Scale.Changed then re-arranges and redraws the layer.
        /// </summary>
        private static void ScaleFactorChanged(DependencyObject senderObject, DependencyPropertyChangedEventArgs e)
        {
            var  layer         = senderObject as SiCEffectLayer;
            var  scaleFactor   = (double)e.NewValue;
            
            if (layer != null)
            {
                layer.Scale.ScaleX = scaleFactor;
                layer.Scale.ScaleY = scaleFactor;
            }
        }

        #endregion

        #region RadiusX (DependencyProperty)

        /// <summary>
        /// Horizontal corner radius of the clip and of DefiningGeometry; it is registered without a
        /// change callback, so it is read only when those are next built.
        /// </summary>
        public double RadiusX
        {
            get { return (double)GetValue(RadiusXProperty); }
            set { this.SetValue(RadiusXProperty, value); }
        }

        public static readonly DependencyProperty RadiusXProperty =
            DependencyProperty.Register(
                "RadiusX",
                typeof(double),
                typeof(SiCEffectLayer),
                new UIPropertyMetadata(0.0));

        #endregion

        #region RadiusY (DependencyProperty)

        /// <summary>
        /// Vertical corner radius, used the same way as RadiusX.
        /// </summary>
        public double RadiusY
        {
            get { return (double)GetValue(RadiusYProperty); }
            set { this.SetValue(RadiusYProperty, value); }
        }

        public static readonly DependencyProperty RadiusYProperty =
            DependencyProperty.Register(
                "RadiusY",
                typeof(double),
                typeof(SiCEffectLayer),
                new UIPropertyMetadata(0.0));

        #endregion

        #region UseVisualBrush (DependencyProperty)

        public bool UseVisualBrush
        {
            get { return (bool)GetValue(UseVisualBrushProperty); }
            set { this.SetValue(UseVisualBrushProperty, value); }
        }

        public static readonly DependencyProperty UseVisualBrushProperty =
            DependencyProperty.Register(
                "UseVisualBrush", 
                typeof(bool), typeof(SiCEffectLayer), 
                new UIPropertyMetadata(false, new PropertyChangedCallback(UseVisualBrushPropertyChanged)));



        /// <summary>
        /// Rebuilds the active brush, binds it to the current source if there is one, drops the
        /// other brush and points Fill at the new brush.
        /// </summary>
        public static void UseVisualBrushPropertyChanged(object senderObject, DependencyPropertyChangedEventArgs e)
        {
            var  layer          = senderObject as SiCEffectLayer;
            bool useVisualBrush = (bool)e.NewValue;

            if (useVisualBrush)
            {
                layer._bgVisualBrush = new VisualBrush();
                // Absolute units let HandleTransformChanged give the Viewbox in the source's own
                // coordinates.
                layer._bgVisualBrush.ViewboxUnits = System.Windows.Media.BrushMappingMode.Absolute;
                if (layer.SourceFrameworkElement != null)
                {
                    layer._bgVisualBrush.Visual       = layer.SourceFrameworkElement;
                }
                layer._bgCacheBrush            = null;
                layer.Fill                        = layer._bgVisualBrush;
            }
            else
            {
                layer._bgCacheBrush               = new BitmapCacheBrush();
                if (layer.SourceFrameworkElement != null)
                {
                    layer._bgCacheBrush.Target        = layer.SourceFrameworkElement;
                }
                layer._bgVisualBrush           = null;
                layer.Fill                        =  layer._bgCacheBrush;
            }
        }

        #endregion

        #region Constructors

        public SiCEffectLayer()
            : base()
        {
            _bgCacheBrush    = new BitmapCacheBrush();
            Translation    = new TranslateTransform();
            // Takes the ScaleFactor default here, because ScaleFactorChanged fires only on later
            // changes.
            Scale          = new ScaleTransform(ScaleFactor, ScaleFactor);
            Fill           = _bgCacheBrush;
            // All other subscriptions start from this handler, so nothing is wired until the layer
            // is first loaded.
            Loaded        += this.HandleSiCEffectLayerLoaded;
        }

        #endregion

        /// <summary>
        /// Uses the same rounded rectangle as the clip in OnRender, so the shape's outline and the
        /// drawn image match.
        /// </summary>
        protected override Geometry DefiningGeometry
        {
            get { return new RectangleGeometry(_boundsRect, RadiusX, RadiusY); }
        }

        /// <summary>
        /// Requests only an explicit Width or Height, capped by the constraint; an unset (NaN)
        /// dimension requests 0, e.g. Width 300 under a 200 constraint measures 200 and no Height
        /// measures 0.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            Size r = new Size();

            if (!double.IsNaN(Width))  { r.Width  = Math.Min(Width,  constraint.Width);  }
            if (!double.IsNaN(Height)) { r.Height = Math.Min(Height, constraint.Height); }
            return(r);
        }

        /// <summary>
        /// Sizes the clip to the source's explicit size capped by the arranged size, or to the
        /// arranged size when the source has none; e.g. a source Width of 500 in a finalSize width
        /// of 400 gives 400.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            if (SourceFrameworkElement != null)
            {
                _sourceDescendantBounds = VisualTreeHelper.GetDescendantBounds(SourceFrameworkElement);
                _boundsRect             = _sourceDescendantBounds;

                // Rect.Empty cannot have its X, Y or size set, so it is replaced by a zero
                // rectangle before the assignments below.
                if (Rect.Empty == _boundsRect)
                {
                    _sourceDescendantBounds = new Rect(0, 0, 0, 0);
                    _boundsRect             = new Rect(0, 0, 0, 0);
                }
                // Only the size comes from the source; the clip always starts at the layer's own
                // origin.
                _boundsRect.X = 0.0;
                _boundsRect.Y = 0.0;

                if (!double.IsNaN(SourceFrameworkElement.Width))
                {
                    _boundsRect.Width = Math.Max(0.0, Math.Min(SourceFrameworkElement.Width, finalSize.Width));
                }
                else
                {
                    _boundsRect.Width = Math.Max(0.0, finalSize.Width);
                }
                if (!double.IsNaN(SourceFrameworkElement.Height))
                {
                    _boundsRect.Height = Math.Max(0.0, Math.Min(SourceFrameworkElement.Height, finalSize.Height));
                }
                else
                {
                    _boundsRect.Height = Math.Max(0.0, finalSize.Height);
                }
            }
            else
            {
                _boundsRect.Width  = Math.Max(0.0, finalSize.Width);
                _boundsRect.Height = Math.Max(0.0, finalSize.Height);
            }

            // Repositioning waits for IsLoaded because TranslatePoint in RefreshPosition needs
            // both elements in one visual tree.
            if ( (EffectEnabled ?? true) && IsLoaded)
            {
                RefreshPosition();
            }
            return finalSize;
        }
        
        /// <summary>
        /// Overrides Shape rendering completely: only the source image inside the rounded clip is
        /// drawn, with no stroke.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        { 

            if ((EffectEnabled ?? true))
            {
                if (UseVisualBrush)
                {
                    // The VisualBrush path pushes no transforms, since HandleTransformChanged
                    // shifts its Viewbox instead; this clip is not popped in this method.
                    drawingContext.PushClip(new RectangleGeometry(_boundsRect, RadiusX, RadiusY));
                    drawingContext.DrawRectangle(_bgVisualBrush, null, new Rect(0, 0, _sourceDescendantBounds.Width, _sourceDescendantBounds.Height));
                }
                else
                {
                    // The pop count must match these three pushes, or the rest of the drawing
                    // would stay clipped or transformed.
                    drawingContext.PushClip(new RectangleGeometry(_boundsRect, RadiusX, RadiusY));
                    drawingContext.PushTransform(Translation);
                    drawingContext.PushTransform(Scale);
                    drawingContext.DrawRectangle( _bgCacheBrush, null, new Rect(0, 0, _sourceDescendantBounds.Width, _sourceDescendantBounds.Height));        
                    drawingContext.Pop();
                    drawingContext.Pop();
                    drawingContext.Pop();
                }
            }
            else
            {
                // Disabled: a zero-sized rectangle with no brush or pen, so nothing is visible.
                drawingContext.DrawRectangle(null, null, new Rect(0,0,0,0));
            }
        }

        /// <summary>
        /// Showing the layer rewires its events and refreshes the offset; hiding it unsubscribes so
        /// a hidden layer does no work on layout passes.
        /// </summary>
        private void HandleIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((EffectEnabled ?? true))
            {
                if (IsVisible)
                {
                    AttachEvents();
                    if (SourceFrameworkElement != null)
                    {
                        AttachSourceFrameworkElementEvents();
                        RefreshPosition();
                    }
                }
                else
                {
                    DetachEvents();
                    if (SourceFrameworkElement != null)
                    {
                        DetachSourceFrameworkElementEvents();
                    }
                }
            }
        }

        /// <summary>
        /// Unsubscribes itself first so a source that loads again does not bind the brush a second
        /// time.
        /// </summary>
        private void HandleSourceFrameworkElementLoaded(object sender, RoutedEventArgs e)
        {
            if (SourceFrameworkElement != null)
            {
                SourceFrameworkElement.Loaded -= HandleSourceFrameworkElementLoaded;
                InitializeSourceFrameworkElement();
            }
        }

        /// <summary>
        /// A resized source moves or resizes its image, so the offset is recomputed and the layer
        /// redrawn.
        /// </summary>
        private void HandleSizeChanged(object sender, SizeChangedEventArgs e)
        {
            RefreshPosition();
            InvalidateVisual();
        }

        /// <summary>
        /// Raised by Translation and Scale changes; RefreshPosition writes Translation in both
        /// brush modes, so the VisualBrush Viewbox follows the layer this way too.
        /// </summary>
        private void HandleTransformChanged(object sender, EventArgs e)
        {
            if (_bgVisualBrush != null)
            {
                // Layer origin in source coordinates, e.g. a layer 40,20 to the right of and below
                // the source gives a Viewbox starting at 40,20.
                Point p = this.TranslatePoint(new Point(0, 0), SourceFrameworkElement);

                _bgVisualBrush.Viewbox = new Rect(p.X, p.Y, _sourceDescendantBounds.Width, _sourceDescendantBounds.Height);
            }
            InvalidateArrange();
            InvalidateVisual();
        }

        private void HandleSiCEffectLayerLoaded(object sender, RoutedEventArgs e)
        {
            // Runs once per load: Unloaded subscribes it again. IsVisibleChanged and Unloaded are
            // subscribed only after a load.
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(HandleIsVisibleChanged);
            this.Loaded           -= new RoutedEventHandler(HandleSiCEffectLayerLoaded);
            if ((EffectEnabled ?? true))
            {
                if (IsVisible)
                {
                    AttachEvents();
                    if (SourceFrameworkElement != null)
                    {
                        AttachSourceFrameworkElementEvents();
                        RefreshPosition();
                    }
                }
            }
            Unloaded += HandleSiCEffectLayerUnloaded;

        }

        /// <summary>
        /// Reverses the load wiring and resubscribes Loaded, so the next load rebuilds every
        /// subscription from scratch.
        /// </summary>
        private void HandleSiCEffectLayerUnloaded(object sender, RoutedEventArgs e)
        {
            Unloaded -= HandleSiCEffectLayerUnloaded;
            Loaded   += HandleSiCEffectLayerLoaded;
            IsVisibleChanged       -= HandleIsVisibleChanged;
            DetachSourceFrameworkElementEvents();
            DetachEvents();
        }

        /// <summary>
        /// Layout passes can move the source without resizing it, so the offset is refreshed after
        /// each one.
        /// </summary>
        private void HandleLayoutUpdated(object sender, EventArgs e)
        {
            RefreshPosition();
        }

        /// <summary>
        /// Example: source at 100,50 relative to the layer with descendant bounds starting at -5,0
        /// gives Translation 95,50; writing unchanged values raises no Changed event, which ends
        /// the layout and arrange cycle.
        /// </summary>
        private void RefreshPosition()
        {
            if (SourceFrameworkElement != null)
            {
                Point p = SourceFrameworkElement.TranslatePoint(new Point(0,0), this);

                Translation.X = p.X + _sourceDescendantBounds.X;
                Translation.Y = p.Y + _sourceDescendantBounds.Y;
            }
        }

        /// <summary>
        /// Binds whichever brush is active to the source and starts tracking it; runs once the
        /// source is loaded.
        /// </summary>
        private void InitializeSourceFrameworkElement()
        {
            if (UseVisualBrush)
            {
                _bgVisualBrush.Visual = SourceFrameworkElement;
            }
            else
            {
                _bgCacheBrush.Target = SourceFrameworkElement;
            }
            AttachSourceFrameworkElementEvents();
            RefreshPosition();
            InvalidateVisual();
        }

        /// <summary>
        /// Does nothing without a source, when already subscribed, or while the effect is disabled.
        /// </summary>
        private void AttachSourceFrameworkElementEvents()
        {
            if ( (SourceFrameworkElement != null) && !_sourceEventsAttached)
            {
                if ( (EffectEnabled ?? true) )
                {
                    SourceFrameworkElement.SizeChanged += HandleSizeChanged;
                    _sourceEventsAttached = true;
                }
            }
        }

        private void DetachSourceFrameworkElementEvents()
        {
            if ( (SourceFrameworkElement != null) && _sourceEventsAttached)
            {
                SourceFrameworkElement.SizeChanged -= HandleSizeChanged;
                _sourceEventsAttached = false;
            }
        }

        /// <summary>
        /// Subscribes to the two transforms and to layout passes once, unless the effect is
        /// disabled.
        /// </summary>
        private void AttachEvents()
        {
            if (!_ownEventsAttached)
            {
                if ( (EffectEnabled ?? true))
                {
                    Translation.Changed   += HandleTransformChanged;
                    Scale.Changed         += HandleTransformChanged;
                    this.LayoutUpdated    += HandleLayoutUpdated;
                    _ownEventsAttached = true;
                }
            }
        }

        private void DetachEvents()
        {
            if (_ownEventsAttached)
            {
                Translation.Changed      -= HandleTransformChanged;
                Scale.Changed            -= HandleTransformChanged;
                this.LayoutUpdated       -= HandleLayoutUpdated;
            }
            // Cleared whether or not anything was attached, so the next AttachEvents always
            // subscribes.
            this._ownEventsAttached = false;
        }

    }
}
