/*
 * Draws a shadow for a FrameworkElement as a separate bitmap in an Image placed behind it, instead
 * of applying an Effect to the element itself. OnAttached hosts that Image either by wrapping the
 * element and the Image in a transparent Grid inside the element's Panel or Decorator parent, or
 * by adding the Image to the element when the element is itself a Panel. Dependency property
 * changes feed a private DropShadowEffect and an offset, clear the cached bitmap and call
 * RefreshImage, which renders only once the element is loaded and Opacity is above 0.
 * renderToImage draws the element twice, without and with the effect, and BitmapDiff subtracts the
 * two so that only the shadow remains. HandleLoaded and HandleUnloaded add and remove the size and
 * visibility handlers on each load, and Opacity changes can fade through a reused Storyboard.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using System.Windows.Interactivity;
using System.Windows.Media.Imaging;
using System.ComponentModel;

namespace PritaTia.Behavior
{
    /// <summary>
    /// Diese Klasse bietet eine alternativen Schatteneffekt für FrameworkElements.
    /// </summary>
    public class SiCDropShadowBehavior : Behavior<FrameworkElement>
    {
        #region fields and properties

        /// <summary>
        /// Prefix joined with the element's Name to name the wrapper Grid in OnAttached.
        /// </summary>
        private const string _gridName = "DropShadowGrid_for_";
        /// <summary>
        /// Prefix joined with the element's Name to name the shadow Image in OnAttached.
        /// </summary>
        private const string _imageName = "DropShadowImage_for_";
        /// <summary>
        /// Visual parent found in OnAttached; it is set to null when that parent is neither a Panel
        /// nor a Decorator, which sends OnAttached into the element-as-panel branch.
        /// </summary>
        private DependencyObject _treeParent;
        /// <summary>
        /// Wrapper holding the shadow Image and then the element, so the Image is drawn first,
        /// under the element; null when the element is a Panel that holds the Image itself.
        /// </summary>
        private Grid _myGrid;
        private Image _shadowImage;
        /// <summary>
        /// Shadow offset in device-independent units, computed from Direction and ShadowDepth; it
        /// shifts both the rendering rectangle and the Image margin.
        /// </summary>
        private Point _shadowOffset;
        /// <summary>
        /// Effect used only for offscreen rendering in renderToImage; its color always has alpha
        /// 255, because the shadow's transparency is applied through the Image's Opacity.
        /// </summary>
        private DropShadowEffect _myDropShadowEffect;
        /// <summary>
        /// The parent references are kept so that OnDetaching can put the element back where it
        /// was.
        /// </summary>
        private Panel _parentPanel;
        private ContentControl _parentContentControl;
        private Decorator _parentDecorator;
        private FrameworkElement _shadowedElement;
        /// <summary>
        /// A single storyboard with a single animation, retargeted at the Image for every fade.
        /// </summary>
        private Storyboard _fadingSB;
        private DoubleAnimation _fadingAnimation;
        /// <summary>
        /// Size last seen by RefreshImage; when ActualWidth or ActualHeight differ from it, the
        /// cached bitmap is discarded and rendered again.
        /// </summary>
        private Size _shadowedElementSize;

        #region public

        /// <summary>
        /// Radius für die Weichzeichnung des Schattens.
        /// </summary> 
        public static readonly DependencyProperty BlurRadiusProperty =
        DependencyProperty.Register("BlurRadius", typeof(double), typeof(SiCDropShadowBehavior),
        new UIPropertyMetadata(16D));

        /// <summary>
        /// The CLR wrappers only forward to GetValue and SetValue; all reactions live in
        /// OnPropertyChanged, so bindings and animations that bypass the setters still take effect.
        /// </summary>
        [Category("SELTALIN")]
        [Description("Radius für die Weichzeichnung des Schattens.")]

        public double BlurRadius
        {
            get { return (double)GetValue(BlurRadiusProperty); }
            set { SetValue(BlurRadiusProperty, value); }
        }


        /// <summary>
        /// Farbe des Schattens.
        /// </summary>        
        public static readonly DependencyProperty ColorProperty =
        DependencyProperty.Register("Color", typeof(Color), typeof(SiCDropShadowBehavior),
            new UIPropertyMetadata(Color.FromArgb(255, 255, 255, 255)));

        /// <summary>
        /// Default is opaque white; when only the alpha changes, OnPropertyChanged turns it into
        /// Opacity as A/255 and does not render again.
        /// </summary>
        [Category("SELTALIN")]
        [Description("Farbe des Schattens.")]
        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        /// <summary>
        /// Abstand des Schattens vom Element in Pixel.
        /// </summary>
        public static readonly DependencyProperty ShadowDepthProperty =
        DependencyProperty.Register("ShadowDepth", typeof(double), typeof(SiCDropShadowBehavior),
            new UIPropertyMetadata(0D));

        /// <summary>
        /// Zero gives no offset; any change that alters the effect's depth causes a new rendering.
        /// </summary>
        [Category("SELTALIN")]
        [Description("Abstand des Schattens vom Element in Pixel.")]
        public double ShadowDepth
        {
            get { return (double)GetValue(ShadowDepthProperty); }
            set { SetValue(ShadowDepthProperty, value); }
        }


        /// <summary>
        /// Richtung des Schattenswurfs.
        /// </summary> 
        public static readonly DependencyProperty DirectionProperty =
        DependencyProperty.Register("Direction", typeof(double), typeof(SiCDropShadowBehavior),
            new UIPropertyMetadata(0D));

        /// <summary>
        /// In degrees; OnPropertyChanged turns it into an x/y offset together with ShadowDepth.
        /// </summary>
        [Category("SELTALIN")]
        [Description("Richtung des Schattenswurfs.")]
        public double Direction
        {
            get { return (double)GetValue(DirectionProperty); }
            set { SetValue(DirectionProperty, value); }
        }

        /// <summary>
        /// Opazität des Schatteneffekts.
        /// </summary>
        public static readonly DependencyProperty OpacityProperty =
        DependencyProperty.Register("Opacity", typeof(double), typeof(SiCDropShadowBehavior),
            new UIPropertyMetadata(0D));

        /// <summary>
        /// The default is 0, and RefreshImage renders nothing while Opacity is 0, so the shadow
        /// stays hidden until this is raised; values above the element's own Opacity are lowered to
        /// it.
        /// </summary>
        [Category("SELTALIN")]
        [Description("Opazität des Schatteneffekts.")]
        public double Opacity
        {
            get { return (double)GetValue(OpacityProperty); }
            set { SetValue(OpacityProperty, value); }
        }

        /// <summary>
        /// DropShadowEffect, der auf das FrameworkElement angewendet werden soll.
        /// </summary>
        public static readonly DependencyProperty EffectProperty =
        DependencyProperty.Register("Effect", typeof(DropShadowEffect), typeof(SiCDropShadowBehavior),
            new UIPropertyMetadata(null));

        /// <summary>
        /// When set, UpdateEffect copies its values into Direction, ShadowDepth, Color, BlurRadius
        /// and Opacity; the effect itself is never applied to any element.
        /// </summary>
        [Category("SELTALIN")]
        [Description("DropShadowEffect, der auf das FrameworkElement angewendet werden soll.")]
        public DropShadowEffect Effect
        {
            get { return (DropShadowEffect)GetValue(EffectProperty); }
            set { SetValue(EffectProperty, value); }
        }

        /// <summary>
        /// True erzwingt ein neu-Rendern des Schattens.
        /// </summary>
        public static readonly DependencyProperty ForceRenderProperty =
        DependencyProperty.Register("ForceRender", typeof(bool), typeof(SiCDropShadowBehavior),
            new UIPropertyMetadata(false));

        /// <summary>
        /// A one-shot trigger: OnPropertyChanged resets it to false after rendering, so setting it
        /// to true again renders again.
        /// </summary>
        [Category("SELTALIN")]
        [Browsable(false)]
        [Description("True erzwingt ein neu-Rendern des Schattens.")]
        public bool ForceRender
        {
            get { return (bool)GetValue(ForceRenderProperty); }
            set { SetValue(ForceRenderProperty, value); }
        }

        /// <summary>
        /// Bei true wird nach einem erzwungenen neu-Rendern geprüft, ob sich die Maus über dem FrameworkElement befindet und ggf. der Effekt wieder gezeigt.
        /// </summary>
        public static readonly DependencyProperty CheckMouseOverProperty = DependencyProperty.Register("CheckMouseOver", typeof(bool), typeof(SiCDropShadowBehavior),
            new UIPropertyMetadata(false));

        /// <summary>
        /// Read only in the ForceRender branch of OnPropertyChanged.
        /// </summary>
        [Category("SELTALIN")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Description("Bei true wird nach einem erzwungenen neu-Rendern geprüft, ob sich die Maus über dem FrameworkElement befindet und ggf. der Effekt wieder gezeigt.")]
        public bool CheckMouseOver
        {
            get { return (bool)GetValue(CheckMouseOverProperty); }
            set { SetValue(CheckMouseOverProperty, value); }
        }

        /// <summary>
        /// Gibt die Dauer der Ein- und Ausblendeanimation an.
        /// </summary>
        public static readonly DependencyProperty FadingDurationProperty = DependencyProperty.Register("FadingDuration", typeof(double), typeof(SiCDropShadowBehavior),
            new UIPropertyMetadata(0D));

        /// <summary>
        /// In seconds (TimeSpan.FromSeconds); 0 or less sets the Image opacity at once with no
        /// animation.
        /// </summary>
        [Category("SELTALIN")]
        [Description("Gibt die Dauer der Ein- und Ausblendeanimation an.")]
        public double FadingDuration
        {
            get { return (double)GetValue(FadingDurationProperty); }
            set { SetValue(FadingDurationProperty, value); }
        }

        /// <summary>
        /// Gibt die Richtung der Ein- bzw. Ausblendeanimation an.
        /// </summary>
        public static readonly DependencyProperty CurrentFadingDirectionProperty = DependencyProperty.Register("FadingDirection", typeof(FadingDirection), typeof(SiCDropShadowBehavior),
            new UIPropertyMetadata(FadingDirection.None));

        [Category("SELTALIN")]
        [Description("Gibt die Richtung der Ein- bzw. Ausblendeanimation an.")]
        public FadingDirection CurrentFadingDirection
        {
            get { return (FadingDirection)GetValue(CurrentFadingDirectionProperty); }
            set { SetValue(CurrentFadingDirectionProperty, value); }
        }

        /// <summary>
        /// Alle Ausgabe-Farbwerte werden mit diesem Faktor multiplziert
        /// </summary>
        public static readonly DependencyProperty ColorScalingFactorProperty = DependencyProperty.Register("ColorScalingFactor", typeof(double), typeof(SiCDropShadowBehavior),
            new UIPropertyMetadata(1D));

        /// <summary>
        /// Passed to BitmapDiff; exactly 1 takes the plain subtraction path, any other value
        /// multiplies each channel difference and caps it at 255.
        /// </summary>
        [Category("SELTALIN")]
        [Description("Alle Ausgabe-Farbwerte werden mit diesem Faktor multiplziert")]
        public double ColorScalingFactor
        {
            get { return (double)GetValue(ColorScalingFactorProperty); }
            set { SetValue(ColorScalingFactorProperty, value); }
        }

        #region enums

        /// <summary>
        /// None animates no change, FadeIn animates only increases, FadeOut only decreases, and
        /// Both animates either.
        /// </summary>
        public enum FadingDirection
        {
            None, FadeOut, FadeIn, Both
        }

        #endregion enums

        #endregion public

        #endregion fields and properties

        #region constructor

        /// <summary>
        /// Erzeugt eine neue Instanz der Klasse SiCDropShadowBehavior.
        /// </summary>
        public SiCDropShadowBehavior()
        {
            // An alpha-0 brush keeps the wrapper invisible while giving it a non-null background,
            // which in WPF makes its whole area hit-testable.
            _myGrid = new Grid();
            _myGrid.Background = new SolidColorBrush(Color.FromArgb(0, 255, 0, 0));
            _shadowImage = new Image();
            // Mouse input passes through the shadow to whatever lies under it.
            _shadowImage.IsHitTestVisible = false;
            // At construction every dependency property still has its default, so this is 0 and
            // the effect gets depth 0, direction 0, white and blur 16; values set later arrive
            // through OnPropertyChanged.
            _shadowImage.Opacity = Opacity;
            _shadowImage.SnapsToDevicePixels = true;
            _shadowedElementSize = new Size();

            _myDropShadowEffect = new DropShadowEffect();
            _myDropShadowEffect.Direction = Direction;
            _myDropShadowEffect.ShadowDepth = ShadowDepth;
            _myDropShadowEffect.Color = Color;
            _myDropShadowEffect.BlurRadius = BlurRadius;

            // Built once and reused; OnPropertyChanged stops it before each new fade.
            _fadingSB = new Storyboard();
            _fadingAnimation = new DoubleAnimation();
            _fadingSB.Children.Add(_fadingAnimation);
        }

        #endregion constructor

        #region overrides

        protected override void OnAttached()
        {
            base.OnAttached();
            _shadowedElement = AssociatedObject;
            // The element must already have a visual parent here; with none, the cast checks below
            // fail and only the element-as-panel branch can place the Image.
            _treeParent = VisualTreeHelper.GetParent(_shadowedElement);

            if (_treeParent is Panel)
            {
                _parentPanel = _treeParent as Panel;
                // The element must leave the panel before it can become a child of the wrapper,
                // because a visual has only one parent; Add appends, so the wrapper goes to the
                // end of the panel's children.
                _parentPanel.Children.Remove(_shadowedElement);

                _parentPanel.Children.Add(_myGrid);
                // The Image is added before the element so that it is drawn underneath.
                _myGrid.Children.Add(_shadowImage);
                _myGrid.Children.Add(_shadowedElement);

                _myGrid.HorizontalAlignment = _shadowedElement.HorizontalAlignment;
                _myGrid.VerticalAlignment = _shadowedElement.VerticalAlignment;
                _myGrid.Margin = _shadowedElement.Margin;
                // The wrapper takes over the element's margin, so it is zeroed on the element to
                // keep it from being applied twice.
                _shadowedElement.Margin = new Thickness(0);
                _shadowImage.VerticalAlignment = _shadowedElement.VerticalAlignment;
                _shadowImage.HorizontalAlignment = _shadowedElement.HorizontalAlignment;

                // Grid positions are copied only when they differ from the defaults (row or column
                // 0, span 1).
                if (_parentPanel as Grid != null)
                {
                    if ((int)_shadowedElement.GetValue(Grid.ColumnProperty) > 0)
                        _myGrid.SetValue(Grid.ColumnProperty, _shadowedElement.GetValue(Grid.ColumnProperty));
                    if ((int)_shadowedElement.GetValue(Grid.RowProperty) > 0)
                        _myGrid.SetValue(Grid.RowProperty, _shadowedElement.GetValue(Grid.RowProperty));
                    if ((int)_shadowedElement.GetValue(Grid.ColumnSpanProperty) > 1)
                        _myGrid.SetValue(Grid.ColumnSpanProperty, _shadowedElement.GetValue(Grid.ColumnSpanProperty));
                    if ((int)_shadowedElement.GetValue(Grid.RowSpanProperty) > 1)
                        _myGrid.SetValue(Grid.RowSpanProperty, _shadowedElement.GetValue(Grid.RowSpanProperty));
                }
                else if (_parentPanel as Canvas != null)
                {
                    // Unset Canvas offsets are NaN, and NaN != 0 is true, so unset values are
                    // copied too, leaving the wrapper as unpositioned as the element.
                    if ((double)_shadowedElement.GetValue(Canvas.LeftProperty) != 0)
                        _myGrid.SetValue(Canvas.LeftProperty, _shadowedElement.GetValue(Canvas.LeftProperty));
                    if ((double)_shadowedElement.GetValue(Canvas.TopProperty) != 0)
                        _myGrid.SetValue(Canvas.TopProperty, _shadowedElement.GetValue(Canvas.TopProperty));
                    if ((double)_shadowedElement.GetValue(Canvas.RightProperty) != 0)
                        _myGrid.SetValue(Canvas.RightProperty, _shadowedElement.GetValue(Canvas.RightProperty));
                    if ((double)_shadowedElement.GetValue(Canvas.BottomProperty) != 0)
                        _myGrid.SetValue(Canvas.BottomProperty, _shadowedElement.GetValue(Canvas.BottomProperty));
                }

                // A non-panel element passes its explicit Width and Height to the wrapper (NaN
                // keeps automatic sizing); for a panel element the Image is aligned to the
                // opposite side instead.
                if ((_shadowedElement as Panel) == null)
                {
                    _myGrid.Height = _shadowedElement.Height;
                    _myGrid.Width = _shadowedElement.Width;
                }
                else
                {
                    switch (_shadowedElement.HorizontalAlignment)
                    {
                        case HorizontalAlignment.Left:
                            _shadowImage.HorizontalAlignment = HorizontalAlignment.Right;
                            break;
                        case HorizontalAlignment.Right:
                            _shadowImage.HorizontalAlignment = HorizontalAlignment.Left;
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                // A ContentControl parent is stored but gets no wrapper; with no Decorator,
                // _treeParent becomes null below.
                _parentContentControl = _treeParent as ContentControl;

                _parentDecorator = _treeParent as Decorator;
                // Replacing the decorator's child releases the element from the decorator first,
                // which is what allows it to be added to the wrapper afterwards.
                if (_parentDecorator != null)
                    _parentDecorator.Child = _myGrid;

                // Any parent that is neither a Panel nor a Decorator, a ContentControl included,
                // clears _treeParent so the next block can try the element itself.
                if (_parentDecorator != null)
                {
                    _myGrid.Children.Add(_shadowImage);
                    _myGrid.Children.Add(_shadowedElement);
                }
                else
                    _treeParent = null;
            }
            // If the element is not a Panel either, the Image is placed in no tree at all.
            if (_treeParent == null)
            {
                _parentPanel = _shadowedElement as Panel;
                if (_parentPanel != null)
                {
                    _parentPanel.Children.Add(_shadowImage);
                    // ZIndex -1 puts the Image below the panel's children, which keep the default
                    // 0.
                    Panel.SetZIndex(_shadowImage, -1);
                    _myGrid = null;
                }
            }

            // Rendering needs a laid-out element, so the rest of the setup waits for Loaded in
            // HandleLoaded.
            if (AssociatedObject != null)
                AssociatedObject.Loaded += new RoutedEventHandler(HandleLoaded);

            // Both names are set after the branches, so _myGrid is null here in panel mode and
            // only the Image is named.
            _shadowImage.Name = _imageName + _shadowedElement.Name;
            if (_myGrid != null)
                _myGrid.Name = _gridName + _shadowedElement.Name;
        }
             
        protected override void OnDetaching()
        {
            AssociatedObject.Loaded -= new RoutedEventHandler(HandleLoaded);
            // The element may stay in the tree, so the handlers that HandleLoaded added go too.
            AssociatedObject.IsVisibleChanged -= new DependencyPropertyChangedEventHandler(HandleIsVisibleChanged);
            AssociatedObject.SizeChanged -= new SizeChangedEventHandler(HandleSizeChanged);
            AssociatedObject.Unloaded -= new RoutedEventHandler(HandleUnloaded);

            if (_parentPanel != null)
            {
                // A null _myGrid marks the element as a panel that hosts the image itself.
                if (_myGrid != null)
                {
                    // The wrapper leaves the panel first; the element is still its child until the
                    // next block.
                    _parentPanel.Children.Remove(_myGrid);

                    if (_myGrid != null)
                    {
                        // The element has to leave the wrapper before Add can give it back to the
                        // panel; its margin is restored from the wrapper, which took it at attach,
                        // and its Grid or Canvas values were copied rather than moved, so it still
                        // carries them.
                        _myGrid.Children.Remove(_shadowedElement);
                        _shadowedElement.Margin = _myGrid.Margin;
                        _parentPanel.Children.Add(_shadowedElement);
                        _myGrid.Children.Remove(_shadowImage);
                    }
                }
                else
                {
                    // In panel mode only the Image added to the element's children has to go.
                    _parentPanel.Children.Remove(_shadowImage);
                }
            }
            else if (_parentDecorator != null)
            {
                // The element leaves the wrapper before it can be the decorator's child again.
                _myGrid.Children.Remove(_shadowedElement);
                _myGrid.Children.Remove(_shadowImage);
                _parentDecorator.Child = _shadowedElement;
            }
            // This mirrors HandleLoaded and returns the other behaviors to the element. Attach does
            // not move them in the collections, so they are still listed on the element.
            if (_myGrid != null)
            {
               foreach(System.Windows.Interactivity.Behavior b in Interaction.GetBehaviors(AssociatedObject))
               {
                    if (b != this)
                    {
                        b.Detach();
                        b.Attach(AssociatedObject);
                    }
                }
            }
            // This runs while the fields are still set: if an Effect was present, the change
            // unsubscribes its Changed handler and UpdateEffect sets Opacity to 0.
            Effect = null;
            // The references are dropped so the behavior no longer holds the element, its parent
            // or the rendered bitmap.
            _shadowedElement = null;
            _shadowImage = null;
            _fadingAnimation = null;
            _fadingSB = null;
            _myDropShadowEffect = null;
            _myGrid = null;
            _treeParent = null;
            _parentContentControl = null;
            _parentDecorator = null;
            _parentPanel = null;
            base.OnDetaching();
        }
   
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.Property == OpacityProperty)
            {
                if (_shadowedElement != null)
                {
                    // A value above the element's own Opacity is replaced by the element's
                    // Opacity; that assignment re-enters this method, e.g. element 0.8 and request
                    // 1.0 lead to a second call with 0.8.
                    if ((double)e.NewValue <= _shadowedElement.Opacity)
                    {
                        if(FadingDuration > 0)
                        {
                            // Stopping first removes any running animation value, so
                            // _shadowImage.Opacity below reads the base value.
                            _fadingSB.Stop();
                            bool fading = false;

                            if (CurrentFadingDirection == FadingDirection.Both || CurrentFadingDirection == FadingDirection.FadeIn)
                            {

                                if (_shadowImage.Opacity < (double)e.NewValue)
                                {
                                    // The base value is set to the target before Begin, and
                                    // FillBehavior.Stop returns to that base when the animation
                                    // ends, e.g. From 0 To 0.5 over 0.3 s and then a steady 0.5.
                                    _fadingAnimation.From = _shadowImage.Opacity;
                                    _shadowImage.Opacity = Opacity;
                                    _fadingAnimation.To = (double)e.NewValue;
                                    _fadingAnimation.Duration = new Duration(TimeSpan.FromSeconds(FadingDuration));
                                    Storyboard.SetTarget(_fadingAnimation, _shadowImage);
                                    Storyboard.SetTargetProperty(_fadingAnimation, new PropertyPath(UIElement.OpacityProperty));
                                    _fadingSB.FillBehavior = FillBehavior.Stop;
                                    _fadingSB.Begin();
                                    fading = true;
                                }
                            }
                            // This reads the Image opacity after the fade-in block may already
                            // have set it to the new value, so with Both at most one of the two
                            // blocks runs.
                            if ((CurrentFadingDirection == FadingDirection.Both || CurrentFadingDirection == FadingDirection.FadeOut) && (_shadowImage.Opacity > (double)e.NewValue))
                            {
                                _fadingAnimation.From = _shadowImage.Opacity;
                                _shadowImage.Opacity = Opacity;
                                _fadingAnimation.To = (double)e.NewValue;
                                _fadingAnimation.Duration = new Duration(TimeSpan.FromSeconds(FadingDuration));
                                Storyboard.SetTarget(_fadingAnimation, _shadowImage);
                                Storyboard.SetTargetProperty(_fadingAnimation, new PropertyPath(UIElement.OpacityProperty));
                                _fadingSB.FillBehavior = FillBehavior.Stop;
                                _fadingSB.Begin();
                                fading = true;
                            }
                            // A change the fading direction does not animate is shown at once.
                            if (!fading)
                                _shadowImage.Opacity = Opacity;
                        }
                        else
                        {
                            // Without a duration the new opacity applies at once.
                            if (_shadowImage != null)
                            {
                                _shadowImage.Opacity = Opacity;
                            }
                        }
                        // Raising Opacity from 0 makes RefreshImage render the first bitmap, since
                        // it renders nothing while Opacity is 0.
                        RefreshImage();
                        return; 
                    }
                    else if(_shadowedElement != null)
                        Opacity = _shadowedElement.Opacity;
               }
               else             
                   if (_shadowImage != null)
                    {
                        _shadowImage.Opacity = Opacity;
                        return;
                    }
            }
            else if (e.Property == ForceRenderProperty && ForceRender)
            {
                if (_shadowedElement != null)
                {
                    // UpdateLayout brings ActualWidth and ActualHeight up to date before the
                    // bitmap is cleared and rendered again.
                    _shadowedElement.UpdateLayout();
                    InvalidateImage();
                    RefreshImage();
                    if (CheckMouseOver)
                    {
                        // Re-setting Opacity to the element's Opacity shows the shadow again when
                        // the pointer is over the element.
                        if (_shadowedElement.IsMouseOver)
                            Opacity = _shadowedElement.Opacity;
                    }
                }
                // SetCurrentValue resets the trigger without replacing a binding; the re-entrant
                // call does nothing, because ForceRender is now false.
                SetCurrentValue(ForceRenderProperty, false);
            }
            else if (e.Property == EffectProperty)
            {
                DropShadowEffect oldEffect = e.OldValue as DropShadowEffect;
                // A frozen effect cannot change, so only unfrozen effects are subscribed to and
                // later unsubscribed from.
                if (oldEffect != null && !oldEffect.IsFrozen)
                    oldEffect.Changed -= Effect_Changed;
                DropShadowEffect newEffect = e.NewValue as DropShadowEffect;
                if (newEffect != null && !newEffect.IsFrozen)
                    newEffect.Changed += Effect_Changed;
                UpdateEffect();
            }
            else if (e.Property == ColorProperty)
            {
                // The same RGB with a different alpha is treated as an opacity change, e.g. opaque
                // black to alpha 128 black gives Opacity 128/255, about 0.502, and no new
                // rendering.
                if (Color.A != Opacity && _myDropShadowEffect.Color.R == Color.R && _myDropShadowEffect.Color.G == Color.G && _myDropShadowEffect.Color.B == Color.B)
                    Opacity = Color.A / 255.0;
                else
                {
                    // Otherwise only the RGB goes to the effect, at full alpha, and the shadow is
                    // rendered again; the new alpha is not carried into Opacity.
                    _myDropShadowEffect.Color = Color.FromArgb(255, Color.R, Color.G, Color.B);
                    InvalidateImage();
                    RefreshImage();
                }
            }
            else if (e.Property == BlurRadiusProperty)
            {
                // An odd whole radius is raised by one: 15 becomes 16, which re-enters this method
                // once with 16 and stays there.
                BlurRadius = (BlurRadius + BlurRadius % 2);
                _myDropShadowEffect.BlurRadius = BlurRadius;
                InvalidateImage();
                RefreshImage();
            }
            else if (e.Property == ShadowDepthProperty || e.Property == DirectionProperty)
            {
                // Direction is taken in degrees minus 90: Direction 0 with depth 5 gives an offset
                // of about (-5, 0), and Direction 90 gives (0, 5).
                double angle = ((Math.PI * (Direction - 90)) / (180.0));
                _shadowOffset.X = Math.Sin(angle) * ShadowDepth;
                _shadowOffset.Y = Math.Cos(angle) * ShadowDepth;
                // Compared before the effect is updated below; with depth 0 a direction change
                // alters nothing, so the bitmap is kept.
                if (_myDropShadowEffect.ShadowDepth != ShadowDepth || (ShadowDepth > 0 && _myDropShadowEffect.Direction != Direction))
                    InvalidateImage();
                _myDropShadowEffect.ShadowDepth = ShadowDepth;
                _myDropShadowEffect.Direction = Direction;
                RefreshImage();
            }
            else if (e.Property == ColorScalingFactorProperty)
            {
                // The factor only affects BitmapDiff, so the shadow is rendered again.
                InvalidateImage();
                RefreshImage();
            }
        }
   
        #endregion overrides

        #region eventhandler

        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            // These handlers are added on each load and removed again in HandleUnloaded.
            _shadowedElement.IsVisibleChanged += new DependencyPropertyChangedEventHandler(HandleIsVisibleChanged);
           _shadowedElement.SizeChanged += new SizeChangedEventHandler(HandleSizeChanged);
            _shadowedElement.Unloaded += new RoutedEventHandler(HandleUnloaded);
            // The handler runs once per load; HandleUnloaded subscribes it again. A new delegate
            // with the same target and method unsubscribes the existing one.
            AssociatedObject.Loaded -= new RoutedEventHandler(HandleLoaded);

            // First rendering once the element has a layout and an ActualWidth and ActualHeight.
            RefreshImage();
            // Other behaviors are moved from the element to the wrapper; OnDetaching moves them
            // back. A panel that hosts the image itself has no wrapper, and keeps them.
            if (_myGrid != null)
            foreach (System.Windows.Interactivity.Behavior b in Interaction.GetBehaviors(AssociatedObject))
            {
                if (b != this)
                {
                    b.Detach();
                    b.Attach(_myGrid);
                }
            }
        }

        /// <summary>
        /// An unloaded element keeps no size or visibility handlers; subscribing to Loaded again
        /// repeats the setup on the next load.
        /// </summary>
        private void HandleUnloaded(object sender, RoutedEventArgs e)
        {

            _shadowedElement.IsVisibleChanged -= new DependencyPropertyChangedEventHandler(HandleIsVisibleChanged);
            _shadowedElement.SizeChanged -= new SizeChangedEventHandler(HandleSizeChanged);
            _shadowedElement.Unloaded -= new RoutedEventHandler(HandleUnloaded);
            AssociatedObject.Loaded += new RoutedEventHandler(HandleLoaded);
        }

        private void HandleIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Visibility is copied to the wrapper, or to the Image in panel mode, so hiding or
            // collapsing the element hides the shadow too.
            if(_myGrid != null)
                _myGrid.Visibility = _shadowedElement.Visibility;
            else
                _shadowImage.Visibility = _shadowedElement.Visibility;
            RefreshImage();
        }

        /// <summary>
        /// RefreshImage compares the new size itself and renders again only when it differs.
        /// </summary>
        private void HandleSizeChanged(object sender, SizeChangedEventArgs e)
        {
            RefreshImage();
        }

        #endregion eventhandler

        #region methods
        
        /// <summary>
        /// Raised when an unfrozen Effect is changed after being set.
        /// </summary>
        void Effect_Changed(object sender, EventArgs e)
        {
            UpdateEffect();
        }

        void UpdateEffect()
        {
            // Each assignment re-enters OnPropertyChanged and may render; Opacity comes last, so
            // it overrides any opacity that the Color branch derived from the effect color's
            // alpha.
            if (Effect != null)
            {
                Direction = Effect.Direction;
                ShadowDepth = Effect.ShadowDepth;
                Color = Effect.Color;
                BlurRadius = Effect.BlurRadius;
                Opacity = Effect.Opacity;
                RefreshImage();
            }
            else
                Opacity = 0;
        }

        /// <summary>
        /// RefreshImage renders only while Source is null, so clearing it forces the next call to
        /// render; before attach nothing happens.
        /// </summary>
        private void InvalidateImage()
        {
            if (_shadowedElement != null)
                _shadowImage.Source = null;
        }

        private void RefreshImage()
        {
            // Nothing renders until the element is attached and loaded and Opacity is above 0; a
            // bitmap cleared meanwhile stays empty until a later call.
            if (_shadowedElement != null && Opacity > 0 && _shadowedElement.IsLoaded)
            {
                Size shadowedElementCurrentSize = new Size(_shadowedElement.ActualWidth, _shadowedElement.ActualHeight);
                if (shadowedElementCurrentSize != _shadowedElementSize)
                {
                    _shadowedElementSize = shadowedElementCurrentSize;
                 
                    InvalidateImage();
                }

                if (_shadowImage.Source == null)
                {
                    // A negative margin of BlurRadius lets the Image reach past the element on
                    // every side by the blur width.
                    double marginSize = -BlurRadius;
                    _shadowImage.Source = renderToImage();
                    // Inside the bitmap the element is drawn at BlurRadius plus the offset, and
                    // this margin shifts the Image back by the same amount, so the drawn element
                    // lines up with the real one; e.g. blur 16 and X -5 give a left margin of -11
                    // and a drawing at 11, which meet at 0.
                    _shadowImage.Margin = new Thickness(marginSize - _shadowOffset.X, marginSize - _shadowOffset.Y, marginSize + _shadowOffset.X, marginSize + _shadowOffset.Y);
                    if(_shadowImage.Source!= null)
                    {
                        // The bitmap's size in device-independent units is fixed on the Image, so
                        // layout does not stretch it.
                        _shadowImage.Width = _shadowImage.Source.Width;
                        _shadowImage.Height = _shadowImage.Source.Height;
                    }
                }
            }
        }

        BitmapSource renderToImage()
        {
            BitmapSource resultImage = null;
            // The element is drawn fully opaque for the capture, and its opacity is restored in
            // both branches.
            double opacity = _shadowedElement.Opacity;
            _shadowedElement.Opacity = 1;
            Rect bounds = VisualTreeHelper.GetDescendantBounds(_shadowedElement);

            // Bounds narrower or shorter than one unit after truncation give no bitmap, and null
            // is returned.
            if ((int)bounds.Width > 0 && (int)bounds.Height > 0 && _myDropShadowEffect != null)
            {
                // In panel mode the Image is a child of the element and would otherwise show up in
                // its own capture.
                double opacityShadow = _shadowImage.Opacity;
                _shadowImage.Opacity = 0;
                Size dpiFactor = CalculateDpiFactors();
                // Shifting by BlurRadius leaves room for the blur on the top and left; the offset
                // moves the drawing so that the margin set in RefreshImage can move it back.
                Rect shadowRenderingBounds = new Rect(BlurRadius + _shadowOffset.X + bounds.Left, BlurRadius + _shadowOffset.Y + bounds.Top, bounds.Width, bounds.Height);
                Size estimatedSize = new Size(_shadowedElement.ActualWidth, _shadowedElement.ActualHeight);
                // Pixel size is the size plus twice the blur, scaled by the DPI factor, at 96
                // times that factor DPI, e.g. width 100, blur 16, factor 1.5 gives 198 pixels at
                // 144 DPI, which is 132 units.
                RenderTargetBitmap rtbBlank = new RenderTargetBitmap((int)((estimatedSize.Width +  2 * BlurRadius) * dpiFactor.Width), (int)((estimatedSize.Height + 2 * BlurRadius) * dpiFactor.Height), dpiFactor.Width * 96, dpiFactor.Height * 96, PixelFormats.Pbgra32);
                DrawingVisual visual = new DrawingVisual();
                VisualBrush vb = new VisualBrush(_shadowedElement);

                using (DrawingContext context = visual.RenderOpen())
                {
                    context.DrawRectangle(vb, null, shadowRenderingBounds);
                }
                // First pass without the effect; Clone keeps a copy of it before Clear empties the
                // bitmap for the second pass.
                rtbBlank.Render(visual);
                BitmapSource imgBlank = rtbBlank.Clone();
                rtbBlank.Clear();

                // Second pass draws the same rectangle with the drop shadow into the same bitmap.
                visual.Effect = _myDropShadowEffect;
                using (DrawingContext context = visual.RenderOpen())
                {
                    context.DrawRectangle(vb, null, shadowRenderingBounds);
                }
                rtbBlank.Render(visual);
                _shadowImage.Opacity = opacityShadow;
                _shadowedElement.Opacity = opacity;
                // The effect pass minus the plain pass keeps the pixels that the effect added.
                resultImage = BitmapDiff(rtbBlank, imgBlank, ColorScalingFactor);
            }
            else
                _shadowedElement.Opacity = opacity;
            return resultImage;
        }

        /// <summary>
        /// Reads the device transform of the application's main window; M11 and M22 are the
        /// horizontal and vertical scale to device pixels.
        /// </summary>
        private static Size CalculateDpiFactors()
        {
            Window window = Application.Current.MainWindow;
            PresentationSource source = PresentationSource.FromVisual(window);
            // A window that is not yet shown has no presentation source, and 96 DPI (factor 1) is
            // used.
            if (source == null) return new Size(1, 1);
            Matrix matrix = source.CompositionTarget.TransformToDevice;
            return new Size(matrix.M11, matrix.M22);
        }

        /// <summary>
        /// Subtracts Subtrahend from Minuend byte by byte; it returns null unless both are non-null
        /// and match in pixel width, height and format.
        /// </summary>
        public static BitmapSource BitmapDiff(BitmapSource Minuend, BitmapSource Subtrahend, double ColorScalingFactor)
        {
            BitmapSource returnValue = null;
            if (Minuend != null && Subtrahend != null && Minuend.PixelHeight == Subtrahend.PixelHeight && Minuend.PixelWidth == Subtrahend.PixelWidth && Minuend.Format == Subtrahend.Format)
            {
                WriteableBitmap resultBitmap = new WriteableBitmap(Minuend.PixelWidth, Minuend.PixelHeight, Minuend.DpiX, Minuend.DpiY, Minuend.Format, Minuend.Palette);
                // Bits are rounded up to whole bytes, so 32 bits give 4; the stride is width times
                // that with no padding.
                int bytesPerPixel = (Minuend.Format.BitsPerPixel + 7) / 8;
                int stride = Minuend.PixelWidth * bytesPerPixel;
                byte[] PixelBuffer1 = new byte[Minuend.PixelHeight * stride];
                byte[] PixelBuffer2 = new byte[Minuend.PixelHeight * stride];

                Minuend.CopyPixels(PixelBuffer1, stride, 0);
                Subtrahend.CopyPixels(PixelBuffer2, stride, 0);

                // The loops step one pixel at a time and write four bytes, matching the Pbgra32
                // bitmaps from renderToImage.
                if (1 != ColorScalingFactor)
                {
                    for (int i = 0; i < resultBitmap.PixelHeight * stride; i += bytesPerPixel)
                    {
                        // The scaled difference is capped at 255 before the cast truncates it,
                        // e.g. 30 times 1.5 gives 45, and 150 times 2 gives 255.
                        PixelBuffer1[i] = (byte)Math.Min((PixelBuffer1[i] - PixelBuffer2[i]) * ColorScalingFactor, 255);
                        PixelBuffer1[i + 1] = (byte)Math.Min((PixelBuffer1[i + 1] - PixelBuffer2[i + 1]) * ColorScalingFactor, 255);
                        PixelBuffer1[i + 2] = (byte)Math.Min((PixelBuffer1[i + 2] - PixelBuffer2[i + 2]) * ColorScalingFactor, 255);
                        PixelBuffer1[i + 3] = (byte)Math.Min((PixelBuffer1[i + 3] - PixelBuffer2[i + 3]) * ColorScalingFactor, 255);
                    }
                }
                else
                    for (int i = 0; i < resultBitmap.PixelHeight * stride; i += bytesPerPixel)
                    {
                        // With a factor of 1 the plain byte difference is stored.
                        PixelBuffer1[i] = (byte)(PixelBuffer1[i] - PixelBuffer2[i]);
                        PixelBuffer1[i + 1] = (byte)(PixelBuffer1[i + 1] - PixelBuffer2[i + 1]);
                        PixelBuffer1[i + 2] = (byte)(PixelBuffer1[i + 2] - PixelBuffer2[i + 2]);
                        PixelBuffer1[i + 3] = (byte)(PixelBuffer1[i + 3] - PixelBuffer2[i + 3]);
                    }
                // PixelBuffer1 holds the results in place and is written into the new bitmap.
                resultBitmap.WritePixels(new Int32Rect(0, 0, Minuend.PixelWidth, Minuend.PixelHeight), PixelBuffer1, stride, 0);
                returnValue = resultBitmap;
            }
            return returnValue;
        }
        #endregion methods

        #region Freezable Overrides

        /// <summary>
        /// Only these fields are copied, and as references, so a clone shares the source's element,
        /// Image, storyboard and effect; the wrapper, parents and offset keep the new instance's
        /// constructor values.
        /// </summary>
        private void copyPrivateMembers(Freezable source, SiCDropShadowBehavior target)
        {
            SiCDropShadowBehavior d = source as SiCDropShadowBehavior;
            if (d != null)
            {
                target._shadowedElement = d._shadowedElement;
                target._shadowImage = d._shadowImage;
                target._fadingAnimation = d._fadingAnimation;
                target._fadingSB = d._fadingSB;
                target._myDropShadowEffect = d._myDropShadowEffect;
                target._shadowedElementSize = d._shadowedElementSize;
            }
        }

        /// <summary>
        /// Private members come first, so the property changes caused by the base copy already find
        /// the shared fields.
        /// </summary>
        protected override void CloneCore(Freezable sourceFreezable)
        {
            copyPrivateMembers(sourceFreezable, this);
            base.CloneCore(sourceFreezable);
            // If an Effect was copied, clearing it removes the Changed subscription the copy
            // added, and UpdateEffect sets Opacity to 0.
            Effect = null;
        }

        /// <summary>
        /// Same order as CloneCore, for the current-value clone.
        /// </summary>
        protected override void CloneCurrentValueCore(Freezable sourceFreezable)
        {
            copyPrivateMembers(sourceFreezable, this);
            base.CloneCurrentValueCore(sourceFreezable);
            Effect = null;
        }

        /// <summary>
        /// The constructor builds a fresh wrapper, Image, storyboard and effect for each new
        /// instance.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new SiCDropShadowBehavior();
        }

        /// <summary>
        /// Same order as CloneCore, for the frozen copy.
        /// </summary>
        protected override void GetAsFrozenCore(Freezable sourceFreezable)
        {
            copyPrivateMembers(sourceFreezable, this);
            base.GetAsFrozenCore(sourceFreezable);
            Effect = null;
        }

        /// <summary>
        /// Same order as CloneCore, for the frozen current-value copy.
        /// </summary>
        protected override void GetCurrentValueAsFrozenCore(Freezable sourceFreezable)
        {
            copyPrivateMembers(sourceFreezable, this);
            base.GetCurrentValueAsFrozenCore(sourceFreezable);
            Effect = null;
        }

        #endregion
    }
}
