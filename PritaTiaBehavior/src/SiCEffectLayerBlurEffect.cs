/*
 * A layer subclass whose instances share one scene source and one conditional visibility through
 * static properties. Setting BlurredSceneSource or ConditionalVisibility on an instance copies it
 * into the matching static property, which raises StaticPropertyChanged, and every subscribed
 * instance then copies the value into its own SourceFrameworkElement or Visibility.
 * IsLayerAlwaysVisible keeps an instance Visible and makes it ignore the shared visibility. The
 * static constructor raises the ScaleFactor default to 4, and the blur radii default to 30 and 30
 * / 4 = 7.5.
 */
using System.Windows;
using System.ComponentModel;
using System.Threading;

namespace PritaTia.Behavior
{
    public class SiCEffectLayerBlurEffect : SiCEffectLayer
    {
        #region Constants

        /// <summary>
        /// Shared scale; the effective radius is derived from it at compile time, 30 / 4 = 7.5.
        /// </summary>
        private const double _scaleFactor       = 4.0;
        private const double _targetBlurRadius  = 30.0;
        private const double _effectiveBlurRadius = _targetBlurRadius / _scaleFactor;

        #endregion

        #region Static ScaleFactorStatic Property

        /// <summary>
        /// Returns the scale factor by which all instances of SiCEffectLayerBlurEffect are
        /// working.
        /// </summary>
        public static double ScaleFactorStatic
        {
            get { return (_scaleFactor); }
        }
        #endregion

        #region Static BlurredSceneSourceStatic Property (DP)

        /// <summary>
        /// Starts as null and is set only by the setter below, so instances built before the first
        /// assignment start with no source.
        /// </summary>
        private static FrameworkElement _blurredSceneSource = null;

        /// <summary>
        /// Gets the source element.
        /// </summary>
        public static FrameworkElement BlurredSceneSourceStatic
        {
            get { return (_blurredSceneSource); }
            set
            {
                // Null and the current element are both ignored, so the shared source cannot be
                // cleared and setting it again raises nothing.
                if (value != null && value != _blurredSceneSource)
                {
                    _blurredSceneSource = value;
                    RaisePropertyChanged("BlurredSceneSourceStatic");
                }
            }
        }
        #endregion

        #region Static ConditionalVisibilityStatic Property

        /// <summary>
        /// Shared visibility handed to every instance that is not always visible.
        /// </summary>
        private static Visibility _conditionalVisibility = Visibility.Visible;

        public static Visibility ConditionalVisibilityStatic
        {
            get { return (_conditionalVisibility); }
            set
            {
                if (value != _conditionalVisibility)
                {
                    _conditionalVisibility = value;
                    RaisePropertyChanged("ConditionalVisibilityStatic");
                }
            }
        }
        #endregion

        #region (Instance) EffectiveBlurRadius Property (D.P)

        /// <summary>
        /// Gets or sets EffectiveBlurRadius.
        /// </summary>
        public double EffectiveBlurRadius
        {
            get { return (double)GetValue(EffectiveBlurRadiusProperty); }
            set { SetValue(EffectiveBlurRadiusProperty, value); }
        }

        /// <summary>
        /// Default 7.5, taken from the derived constant above.
        /// </summary>
        public static readonly DependencyProperty EffectiveBlurRadiusProperty =
            DependencyProperty.Register(
            "EffectiveBlurRadius",
            typeof(double),
            typeof(SiCEffectLayerBlurEffect),
            new UIPropertyMetadata(_effectiveBlurRadius));

        #endregion

        #region TargetBlurRadius Property (D.P)*

        /// <summary>
        /// Gets or sets TargetBlurRadius.  
        /// </summary>
        public double TargetBlurRadius
        {
            get { return (double)GetValue(TargetBlurRadiusProperty); }
            set { SetValue(TargetBlurRadiusProperty, value); }
        }

        public static readonly DependencyProperty TargetBlurRadiusProperty =
            DependencyProperty.Register(
            "TargetBlurRadius",
            typeof(double),
            typeof(SiCEffectLayerBlurEffect),
            new UIPropertyMetadata(_targetBlurRadius));

        #endregion

        #region IsLayerAlwaysVisible Property (D.P)

        public bool IsLayerAlwaysVisible
        {
            get { return (bool)GetValue(IsLayerAlwaysVisibleProperty); }
            set { SetValue(IsLayerAlwaysVisibleProperty, value); }
        }

        public static readonly DependencyProperty IsLayerAlwaysVisibleProperty =
            DependencyProperty.Register(
            "IsLayerAlwaysVisible",
            typeof(bool),
            typeof(SiCEffectLayerBlurEffect),
            new UIPropertyMetadata(false, new PropertyChangedCallback(HandleIsLayerAlwaysVisibleChanged)));

        /// <summary>
        /// Switching to true forces Visible; switching back to false takes the current shared
        /// visibility.
        /// </summary>
        private static void HandleIsLayerAlwaysVisibleChanged(object senderObject, DependencyPropertyChangedEventArgs e)
        {
            var layer = senderObject as SiCEffectLayerBlurEffect;

            if (layer != null)
            {
                bool isAlwaysVisible = (bool)e.NewValue;

                if (!isAlwaysVisible)
                {
                    layer.SetValue(VisibilityProperty, ConditionalVisibilityStatic);
                }
                else
                {
                    layer.SetValue(VisibilityProperty, Visibility.Visible);
                }
            }
        }
        #endregion

        #region BlurredSceneSource Property (D.P)

        public FrameworkElement BlurredSceneSource
        {
            get { return (FrameworkElement)GetValue(BlurredSceneSourceProperty); }
            set { SetValue(BlurredSceneSourceProperty, value); }
        }

        /// <summary>
        /// Its default is _blurredSceneSource as read during type initialization, which is null,
        /// because that field is initialized earlier in the file.
        /// </summary>
        public static readonly DependencyProperty BlurredSceneSourceProperty =
            DependencyProperty.Register(
            "BlurredSceneSource",
            typeof(FrameworkElement),
            typeof(SiCEffectLayerBlurEffect),
            new UIPropertyMetadata(_blurredSceneSource));

        #endregion

        #region ConditionalVisibility Property (D.P)

        public Visibility ConditionalVisibility
        {
            get { return (Visibility)GetValue(ConditionalVisibilityProperty); }
            set { SetValue(ConditionalVisibilityProperty, value); }
        }

        public static readonly DependencyProperty ConditionalVisibilityProperty =
            DependencyProperty.Register(
            "ConditionalVisibility",
            typeof(Visibility),
            typeof(SiCEffectLayerBlurEffect),
            new UIPropertyMetadata(Visibility.Visible));

        #endregion

        #region Static Constructor

        /// <summary>
        /// Only instances of this type see the default of 4; the base class default stays 1.0.
        /// </summary>
        static SiCEffectLayerBlurEffect()
        {
            // Override the default value of the SiCEffectLayer's ScaleFactor dependency 
            // property with SiCEffectLayerBlurEffect's static scale factor.
            SiCEffectLayer.ScaleFactorProperty.OverrideMetadata(
                typeof(SiCEffectLayerBlurEffect),
                new FrameworkPropertyMetadata(_scaleFactor));
        }
        #endregion

        #region Construction & Destruction

        /// <summary>
        /// XAML-set values are applied after the constructor, so IsLayerAlwaysVisible normally
        /// still holds false here; a later true is handled by its change callback.
        /// </summary>
        public SiCEffectLayerBlurEffect()
        {
            SetValue(SiCEffectLayer.SourceFrameworkElementProperty, BlurredSceneSourceStatic);
                        
            if (!IsLayerAlwaysVisible)
            {
                // Initialize ConditionalVisibility property.
                SetValue(VisibilityProperty, ConditionalVisibilityStatic);
            }
            // Interconnect instance and static properties.
            StaticPropertyChanged += HandleStaticPropertyChanged;

            Unloaded += this.SiCEffectLayerBlurEffect_Unloaded;
            Loaded += this.SiCEffectLayerBlurEffect_Loaded;
        }

        private void SiCEffectLayerBlurEffect_Loaded(object sender, RoutedEventArgs e)
        {
            // A reload takes back what Unloaded released; removing first keeps it subscribed once.
            StaticPropertyChanged -= HandleStaticPropertyChanged;
            StaticPropertyChanged += HandleStaticPropertyChanged;
            Unloaded -= this.SiCEffectLayerBlurEffect_Unloaded;
            Unloaded += this.SiCEffectLayerBlurEffect_Unloaded;
        }

        /// <summary>
        /// The static event holds a reference to each subscriber, so removing it on unload stops
        /// updates to an unloaded layer and releases that reference.
        /// </summary>
        private void SiCEffectLayerBlurEffect_Unloaded(object sender, RoutedEventArgs e)
        {
            Unloaded -= this.SiCEffectLayerBlurEffect_Unloaded;
            StaticPropertyChanged -= HandleStaticPropertyChanged;
        }
        #endregion


        #region Event Handlers

        /// <summary>
        /// Applies shared changes to this instance; other property names are ignored.
        /// </summary>
        private void HandleStaticPropertyChanged(object senderObject, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "BlurredSceneSourceStatic":
                    {
                        SetValue(SiCEffectLayer.SourceFrameworkElementProperty, BlurredSceneSourceStatic);            
                        break;
                    }
                case "ConditionalVisibilityStatic":
                    {
                        if (!IsLayerAlwaysVisible) 
                        {
                            SetValue(VisibilityProperty, ConditionalVisibilityStatic);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// A BlurredSceneSource is copied into the shared property only when it goes from null to a
        /// value; later changes stay local to this instance.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            if (e.Property == BlurredSceneSourceProperty)
            {
                if (e.OldValue == null)
                {
                    BlurredSceneSourceStatic = BlurredSceneSource;
                }
            }
            else if (e.Property == ConditionalVisibilityProperty)
            {
                // Copying only a differing value stops an instance from re-raising the change it
                // just received.
                if (ConditionalVisibility != ConditionalVisibilityStatic)
                {
                    ConditionalVisibilityStatic = ConditionalVisibility;
                }
            }
            base.OnPropertyChanged(e);
        }
        #endregion

        #region 

        /* 
        * Like INotifyPropertyChanged, however we require a static interface
        * for the static properties.
        */
        public static event PropertyChangedEventHandler StaticPropertyChanged;

        /// <summary>
        /// Notifies all listeners of StaticPropertyChanged that the named static property has changed.
        /// </summary>
        /// <param name="propertyName"></param>

        protected static void RaisePropertyChanged(string propertyName)
        {
            // Reads the delegate once so a handler removed on another thread cannot leave it null
            // between the check and the call; the null sender marks a static source.
            var handler = Interlocked.CompareExchange(ref StaticPropertyChanged, null, null);

            if (handler != null)
            {
                handler(null, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
