/*
 * Holds the editable settings of a book designer in three independent groups, Settings, Colors and
 * Texts, each shown in a property grid through component-model attributes and each reporting
 * changes through INotifyPropertyChanged. Each group is built with one update delegate that takes
 * a key string, a text value and two flags. Every setter stores the new value, turns it into text,
 * sends it through that delegate under the property's key, and then raises PropertyChanged with
 * that same key. If the conversion, the delegate or a PropertyChanged handler throws, the setter
 * puts the old value back and swallows the exception. Sizes, images and sounds are created lazily
 * on first read and receive the same delegate, so they send their own changes without going
 * through these setters.
 */
using System;
using System.ComponentModel;
using SolroRex.RalneVanDesigner.Logic.ViewModel.Tools;
using System.Windows;
using System.Windows.Media;
using System.Collections.Generic;

namespace SolroRex.RalneVanDesigner.Logic.ViewModel
{
    /// <summary>
    /// A container only: the three nested classes share no state, and each one gets its own update
    /// delegate through its constructor.
    /// </summary>
    public static class GeneratedSettings
    {

        /// <summary>
        /// Covers the page size, the interface toggles, the shadow, engine and sound settings.
        /// Booleans, ints and enums sit in plain backing fields, while the IntSize, FlashImage and
        /// FlashSound members are created on first read. Every write, including those made by the
        /// lazily created members, goes out through _updateValue.
        /// </summary>
        public sealed class Settings : INotifyPropertyChanged
        {

            /// <summary>
            /// Raised only after the delegate has accepted a value. PropertyName carries the
            /// setting's key string and not the C# property name, so a listener that filters on
            /// names like "ZoomEnabled" will not see a match.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// Public, so code outside the class can raise the event as well. Inside the class it
            /// is called only from setters, and only after _updateValue returned normally.
            /// </summary>
            public void OnPropertyChanged(PropertyChangedEventArgs e)
            {
                // With no subscribers the event field is null, so nothing is raised and no
                // exception occurs.
                if (PropertyChanged != null)
                    PropertyChanged(this, e);
            }

            /// <summary>
            /// The setting keys for this group, the same strings the setters and lazy members below
            /// pass to the delegate. Because this is a HashSet, each distinct string is kept once,
            /// so entries repeated in the initializer collapse into one, and the set's Count is
            /// smaller than the number of entries written.
            /// </summary>
            public HashSet<string> propertyNames = new HashSet<string>()
                { @"~SSPHo^XZLjQSP^[",@"~SH^FLpOZQZ[",@"~JKPySVOlVEZ",@"",@"",@"}PPTwZVXWK",@"}PPThV[KW",@"|ZQKZM}PPT",@"|SPLZlOZZ[",@"{MPOlW^[PHzQ^]SZ[",@"{MPOlW^[PHwV[ZhWZQySVOOVQX",@"{FQ^RV\lW^[PHL{ZOKW",@"ySVO|PMQZM~RPJQK",@"ySVO|PMQZM~QXSZ",@"ySVO|PMQZMoS^FlPJQ[",@"ySVO|PMQZMoPLVKVPQ",@"ySVO|PMQZMmZSZ^LZ",@"ySVO|PMQZMlKFSZ",@"ySVO|PMQZMiV]M^KZ",@"ySVOpQ|SV\T",@"ySVOlPJQ[",@"",@"xPKPlOZZ[",@"w^Q[pIZM|PMQZM",@"w^Q[pIZMo^XZ",@"w^M[\PIZM",@"w^M[\PIZMlPJQ[",@"w^M[\PIZMkWV\TQZLL",@"",@"",@"rPIZlOZZ[",@"q^IVX^KVPQySVOpYYLZK",@"oWPKPr^MXVQ",@"",@"oMZSP^[ZMkFOZ",@"oMVQKzQ^]SZ[",@"mVXV[o^XZL",@"mVXV[o^XZlOZZ[",@"",@"lK^KV\lW^[PHL{ZOKW",@"lK^KV\lW^[PHLkFOZ",@"jLZ|JLKPR|JMLPML",@"ePPRzQ^]SZ[",@"ePPRwVQKzQ^]SZ[",@"ePPRvR^XZwZVXWK",@"",@"" };

            /// <summary>
            /// Stays null until the first read of BookSize. That read creates the IntSize and later
            /// reads return the same instance, so every size change flows through one object and
            /// one delegate.
            /// </summary>
            private IntSize _BookSize;
            /// <summary>
            /// On creation the IntSize gets two groups of key, default, minimum and maximum: 438
            /// and 584 as defaults, each bounded to 100..2880, which is the same range these
            /// attributes declare.
            /// </summary>
            [Maximum(2880)]
            [Category(@"Sizing")]
            [Description(@"Sets the page size")]
            [IsExpandedCategory(true)]
            [Minimum(100)]
            [DisplayName(@"Page Size")]
            public IntSize BookSize
            { get { return _BookSize == null ? _BookSize = new IntSize(_updateValue, @"}PPThV[KW", 438, 100, 2880, @"}PPTwZVXWK", 584, 100, 2880) : _BookSize; } }

            /// <summary>
            /// Created lazily in the same way as _BookSize. Its defaults are 1050 and 1400, each
            /// bounded to 100..2880, matching the Minimum and Maximum attributes.
            /// </summary>
            private IntSize _ZoomedPage;
            [Description(@"Sets the book zoomed page size")]
            [Category(@"Sizing")]
            [DisplayName(@"Zoomed Page Size")]
            [IsExpandedCategory(true)]
            [Minimum(100)]
            [Maximum(2880)]
            public IntSize ZoomedPage
            { get { return _ZoomedPage == null ? _ZoomedPage = new IntSize(_updateValue, @"", 1050, 100, 2880, @"ePPRvR^XZwZVXWK", 1400, 100, 2880) : _ZoomedPage; } }

            /// <summary>
            /// Starts true. The constructor only stores the delegate and never sends initial
            /// values, so the receiver hears nothing of this setting until the first assignment.
            /// </summary>
            private bool _ZoomEnabled = true;
            [IsExpandedCategory(true)]
            [DisplayName(@"Zoom Enabled")]
            [Description(@"")]
            [Category(@"User Interface")]
            public bool ZoomEnabled
            {
                get { return _ZoomEnabled; }
                // Every setter in this file follows the same steps: save the old value, store the
                // new one, send it as text through the delegate, raise PropertyChanged, and
                // restore the old value if any of those steps throws.
                set
                {
                    // Kept so that a rejected update can be undone in the catch block.
                    bool _OldValue = _ZoomEnabled;
                    // Assigned before the delegate runs, so code reached from the delegate or from
                    // a PropertyChanged handler already reads the new value through the getter.
                    _ZoomEnabled = value;
                    try
                    {
                        // Booleans are sent as lower-case text: true becomes "True" from ToString
                        // and then "true". The third flag is false for booleans, ints and strings
                        // and true only in the enum and colour setters. The fourth flag is false
                        // in every setter.
                        _updateValue.Invoke(@"ePPRzQ^]SZ[", value.ToString().ToLower(), false, false);
                        // Reached only when the delegate did not throw, so listeners are never
                        // told about a value the receiver refused.
                        OnPropertyChanged(new PropertyChangedEventArgs(@"ePPRzQ^]SZ["));
                    }
                    catch
                    {
                        // Catches any exception from the delegate or from a handler. The field
                        // reverts, no second PropertyChanged is raised and nothing is rethrown, so
                        // the caller gets no error and the next read returns the old value. If a
                        // handler was the one that threw, the delegate has already received the
                        // new value.
                        _ZoomEnabled = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Defaults to true and uses the same store, send, notify and roll-back sequence as
            /// ZoomEnabled.
            /// </summary>
            private bool _ZoomOnClick = true;
            [Category(@"User Interface")]
            [Description(@"")]
            [IsExpandedCategory(true)]
            [DisplayName(@"Zoom On Click")]
            public bool ZoomOnClick
            {
                get { return _ZoomOnClick; }
                set
                {
                    bool _OldValue = _ZoomOnClick;
                    _ZoomOnClick = value;
                    try
                    {
                        _updateValue.Invoke(@"", value.ToString().ToLower(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@""));
                    }
                    catch
                    {
                        _ZoomOnClick = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Defaults to true. Nothing in this class reads the ZoomHint text held by Texts, so
            /// the two settings are kept apart and are linked only by whatever receives the
            /// delegate calls.
            /// </summary>
            private bool _ZoomHintEnabled = true;
            [DisplayName(@"Zoom Hint Enabled")]
            [Description(@"")]
            [IsExpandedCategory(true)]
            [Category(@"User Interface")]
            public bool ZoomHintEnabled
            {
                get { return _ZoomHintEnabled; }
                set
                {
                    bool _OldValue = _ZoomHintEnabled;
                    _ZoomHintEnabled = value;
                    try
                    {
                        _updateValue.Invoke(@"ePPRwVQKzQ^]SZ[", value.ToString().ToLower(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"ePPRwVQKzQ^]SZ["));
                    }
                    catch
                    {
                        _ZoomHintEnabled = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Defaults to true. As with every boolean here, the value reaches the delegate only as
            /// "true" or "false".
            /// </summary>
            private bool _CenterBook = true;
            [IsExpandedCategory(true)]
            [Description(@"")]
            [DisplayName(@"Center Book")]
            [Category(@"User Interface")]
            public bool CenterBook
            {
                get { return _CenterBook; }
                set
                {
                    bool _OldValue = _CenterBook;
                    _CenterBook = value;
                    try
                    {
                        _updateValue.Invoke(@"|ZQKZM}PPT", value.ToString().ToLower(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"|ZQKZM}PPT"));
                    }
                    catch
                    {
                        _CenterBook = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Defaults to true. A failed send leaves the field at its previous value, so reading
            /// it after an assignment shows whether the receiver accepted the change.
            /// </summary>
            private bool _UseCustomCursors = true;
            [IsExpandedCategory(true)]
            [DisplayName(@"Use Custom Cursors")]
            [Category(@"User Interface")]
            [Description(@"")]
            public bool UseCustomCursors
            {
                get { return _UseCustomCursors; }
                set
                {
                    bool _OldValue = _UseCustomCursors;
                    _UseCustomCursors = value;
                    try
                    {
                        _updateValue.Invoke(@"jLZ|JLKPR|JMLPML", value.ToString().ToLower(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"jLZ|JLKPR|JMLPML"));
                    }
                    catch
                    {
                        _UseCustomCursors = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Created on first read and then reused. The FlashImage gets the delegate, a key and
            /// two equal string arguments, and it sends its own changes rather than going through a
            /// setter in this class.
            /// </summary>
            private FlashImage _BackgroundImage;
            [Description(@"")]
            [DisplayName(@"Background Image")]
            [Category(@"User Interface")]
            [IsExpandedCategory(true)]
            public FlashImage BackgroundImage
            { get { return _BackgroundImage == null ? _BackgroundImage = new FlashImage(_updateValue, @"", "[ZY^JSK\u0010]PPT}^\\TXMPJQ[\u0011UOX", "[ZY^JSK\u0010]PPT}^\\TXMPJQ[\u0011UOX") : _BackgroundImage; } }

            /// <summary>
            /// Has no initializer, so it starts at the enum's zero value. The receiver is not told
            /// about this default until something assigns the property.
            /// </summary>
            private Placement _BackgroundImagePlacement;
            [IsExpandedCategory(true)]
            [Description(@"")]
            [Category(@"User Interface")]
            [DisplayName(@"Background Image Placement")]
            public Placement BackgroundImagePlacement
            {
                get { return _BackgroundImagePlacement; }
                set
                {
                    Placement _OldValue = _BackgroundImagePlacement;
                    _BackgroundImagePlacement = value;
                    try
                    {
                        // An enum is sent by name lookup: value.ToString() gives the member name,
                        // EnumNamesConverter.EnumRealValues maps that name to another value, and
                        // String.Format turns the result into text. If the lookup throws, the
                        // catch below restores the previous member. The third flag is true here,
                        // as in every enum setter.
                        _updateValue.Invoke(@"", String.Format(@"{0}", EnumNamesConverter.EnumRealValues[value.ToString()]), true, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@""));
                    }
                    catch
                    {
                        _BackgroundImagePlacement = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Defaults to true and follows the usual boolean path through the delegate.
            /// </summary>
            private bool _PrintEnabled = true;
            [IsExpandedCategory(true)]
            [DisplayName(@"Print Enabled")]
            [Description(@"")]
            [Category(@"User Interface")]
            public bool PrintEnabled
            {
                get { return _PrintEnabled; }
                set
                {
                    bool _OldValue = _PrintEnabled;
                    _PrintEnabled = value;
                    try
                    {
                        _updateValue.Invoke(@"oMVQKzQ^]SZ[", value.ToString().ToLower(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"oMVQKzQ^]SZ["));
                    }
                    catch
                    {
                        _PrintEnabled = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Starts at the enum's zero value because the field has no initializer. Its category,
            /// Shadows, is marked as not expanded, unlike the Sizing and User Interface groups.
            /// </summary>
            private ShadowsType _StaticShadowsType;
            [DisplayName(@"Static Shadows Type")]
            [Category(@"Shadows")]
            [Description(@"")]
            [IsExpandedCategory(false)]
            public ShadowsType StaticShadowsType
            {
                get { return _StaticShadowsType; }
                set
                {
                    ShadowsType _OldValue = _StaticShadowsType;
                    _StaticShadowsType = value;
                    try
                    {
                        // The same name-to-value lookup as the other enum setters. Whatever the
                        // lookup or the delegate throws is caught, and the field returns to the
                        // earlier member.
                        _updateValue.Invoke(@"lK^KV\lW^[PHLkFOZ", String.Format(@"{0}", EnumNamesConverter.EnumRealValues[value.ToString()]), true, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"lK^KV\lW^[PHLkFOZ"));
                    }
                    catch
                    {
                        _StaticShadowsType = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Defaults to 1. The attributes declare a range of 0..10, but the setter does not
            /// check it: any int is stored and sent, and only an exception from the delegate undoes
            /// the change.
            /// </summary>
            private int _StaticShadowsDepth = 1;
            [Category(@"Shadows")]
            [DisplayName(@"Static Shadows Depth")]
            [Maximum(10)]
            [Description(@"")]
            [IsExpandedCategory(false)]
            [Minimum(0)]
            public int StaticShadowsDepth
            {
                get { return _StaticShadowsDepth; }
                set
                {
                    int _OldValue = _StaticShadowsDepth;
                    _StaticShadowsDepth = value;
                    try
                    {
                        // An int is sent in its plain ToString form, so a depth of 4 goes out as
                        // "4" with both flags false.
                        _updateValue.Invoke(@"lK^KV\lW^[PHL{ZOKW", value.ToString(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"lK^KV\lW^[PHL{ZOKW"));
                    }
                    catch
                    {
                        _StaticShadowsDepth = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Defaults to 1 with a declared range of 0..10, the same as StaticShadowsDepth. It is
            /// stored and sent independently under its own key.
            /// </summary>
            private int _DynamicShadowsDepth = 1;
            [DisplayName(@"Dynamic Shadows Depth")]
            [Maximum(10)]
            [Category(@"Shadows")]
            [Description(@"")]
            [IsExpandedCategory(false)]
            [Minimum(0)]
            public int DynamicShadowsDepth
            {
                get { return _DynamicShadowsDepth; }
                set
                {
                    int _OldValue = _DynamicShadowsDepth;
                    _DynamicShadowsDepth = value;
                    try
                    {
                        // As with every int here, values outside 0..10 are still sent; any
                        // enforcement of the range happens in the editor or the receiver, not
                        // here.
                        _updateValue.Invoke(@"{FQ^RV\lW^[PHL{ZOKW", value.ToString(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"{FQ^RV\lW^[PHL{ZOKW"));
                    }
                    catch
                    {
                        _DynamicShadowsDepth = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Has no initializer, so it starts false, unlike most booleans in this class, which
            /// start true.
            /// </summary>
            private bool _DropShadowEnabled;
            [Category(@"Shadows")]
            [IsExpandedCategory(false)]
            [DisplayName(@"Drop Shadow Enabled")]
            [Description(@"")]
            public bool DropShadowEnabled
            {
                get { return _DropShadowEnabled; }
                set
                {
                    bool _OldValue = _DropShadowEnabled;
                    _DropShadowEnabled = value;
                    try
                    {
                        _updateValue.Invoke(@"{MPOlW^[PHzQ^]SZ[", value.ToString().ToLower(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"{MPOlW^[PHzQ^]SZ["));
                    }
                    catch
                    {
                        _DropShadowEnabled = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Defaults to true. The class does not link it to DropShadowEnabled: either can be set
            /// without affecting the other.
            /// </summary>
            private bool _DropShadowHideWhenFlipping = true;
            [Description(@"")]
            [DisplayName(@"Drop Shadow Hide When Flipping")]
            [Category(@"Shadows")]
            [IsExpandedCategory(false)]
            public bool DropShadowHideWhenFlipping
            {
                get { return _DropShadowHideWhenFlipping; }
                set
                {
                    bool _OldValue = _DropShadowHideWhenFlipping;
                    _DropShadowHideWhenFlipping = value;
                    try
                    {
                        _updateValue.Invoke(@"{MPOlW^[PHwV[ZhWZQySVOOVQX", value.ToString().ToLower(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"{MPOlW^[PHwV[ZhWZQySVOOVQX"));
                    }
                    catch
                    {
                        _DropShadowHideWhenFlipping = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Starts false. HardcoverThickness and HighlightHardcover are separate properties and
            /// do not read this value.
            /// </summary>
            private bool _Hardcover;
            [DisplayName(@"Hardcover")]
            [IsExpandedCategory(false)]
            [Category(@"Book Engine")]
            [Description(@"")]
            public bool Hardcover
            {
                get { return _Hardcover; }
                set
                {
                    bool _OldValue = _Hardcover;
                    _Hardcover = value;
                    try
                    {
                        _updateValue.Invoke(@"w^M[\PIZM", value.ToString().ToLower(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"w^M[\PIZM"));
                    }
                    catch
                    {
                        _Hardcover = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Defaults to 3 with a declared range of 0..10. For example, setting 7 sends "7" and
            /// then raises PropertyChanged with this property's key.
            /// </summary>
            private int _HardcoverThickness = 3;
            [Category(@"Book Engine")]
            [Maximum(10)]
            [DisplayName(@"Hardcover Thickness")]
            [Description(@"")]
            [IsExpandedCategory(false)]
            [Minimum(0)]
            public int HardcoverThickness
            {
                get { return _HardcoverThickness; }
                set
                {
                    int _OldValue = _HardcoverThickness;
                    _HardcoverThickness = value;
                    try
                    {
                        _updateValue.Invoke(@"w^M[\PIZMkWV\TQZLL", value.ToString(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"w^M[\PIZMkWV\TQZLL"));
                    }
                    catch
                    {
                        _HardcoverThickness = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Defaults to true and is sent as "true" or "false" like the other boolean engine
            /// settings.
            /// </summary>
            private bool _HighlightHardcover = true;
            [Category(@"Book Engine")]
            [DisplayName(@"Highlight Hardcover")]
            [Description(@"")]
            [IsExpandedCategory(false)]
            public bool HighlightHardcover
            {
                get { return _HighlightHardcover; }
                set
                {
                    bool _OldValue = _HighlightHardcover;
                    _HighlightHardcover = value;
                    try
                    {
                        _updateValue.Invoke(@"", value.ToString().ToLower(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@""));
                    }
                    catch
                    {
                        _HighlightHardcover = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Defaults to 10 with a declared range of 0..40, which it shares with PhotoMargin.
            /// </summary>
            private int _FrameWidth = 10;
            [DisplayName(@"Frame Width")]
            [Description(@"")]
            [Category(@"Book Engine")]
            [IsExpandedCategory(false)]
            [Minimum(0)]
            [Maximum(40)]
            public int FrameWidth
            {
                get { return _FrameWidth; }
                set
                {
                    int _OldValue = _FrameWidth;
                    _FrameWidth = value;
                    try
                    {
                        _updateValue.Invoke(@"", value.ToString(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@""));
                    }
                    catch
                    {
                        _FrameWidth = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Defaults to 5 with a declared range of 0..40. Its Description is the only non-empty
            /// one in the Book Engine category.
            /// </summary>
            private int _PhotoMargin = 5;
            [Category(@"Book Engine")]
            [Description(@"Sets the margin between photos")]
            [DisplayName(@"Photo Margin")]
            [IsExpandedCategory(false)]
            [Minimum(0)]
            [Maximum(40)]
            public int PhotoMargin
            {
                get { return _PhotoMargin; }
                set
                {
                    int _OldValue = _PhotoMargin;
                    _PhotoMargin = value;
                    try
                    {
                        _updateValue.Invoke(@"oWPKPr^MXVQ", value.ToString(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"oWPKPr^MXVQ"));
                    }
                    catch
                    {
                        _PhotoMargin = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Defaults to 50 with a declared range of 0..100. If the delegate throws for a value
            /// such as 150, the field goes back to its previous value.
            /// </summary>
            private int _AutoFlipSize = 50;
            [Category(@"Book Engine")]
            [DisplayName(@"Auto Flip Size")]
            [Maximum(100)]
            [Description(@"")]
            [IsExpandedCategory(false)]
            [Minimum(0)]
            public int AutoFlipSize
            {
                get { return _AutoFlipSize; }
                set
                {
                    int _OldValue = _AutoFlipSize;
                    _AutoFlipSize = value;
                    try
                    {
                        _updateValue.Invoke(@"~JKPySVOlVEZ", value.ToString(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"~JKPySVOlVEZ"));
                    }
                    catch
                    {
                        _AutoFlipSize = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Defaults to 30 with a declared range of 0..100, and is sent as decimal text.
            /// </summary>
            private int _NavigationFlipOffset = 30;
            [DisplayName(@"Navigation Flip Offset")]
            [Maximum(100)]
            [Category(@"Book Engine")]
            [Description(@"")]
            [IsExpandedCategory(false)]
            [Minimum(0)]
            public int NavigationFlipOffset
            {
                get { return _NavigationFlipOffset; }
                set
                {
                    int _OldValue = _NavigationFlipOffset;
                    _NavigationFlipOffset = value;
                    try
                    {
                        _updateValue.Invoke(@"q^IVX^KVPQySVOpYYLZK", value.ToString(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"q^IVX^KVPQySVOpYYLZK"));
                    }
                    catch
                    {
                        _NavigationFlipOffset = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Defaults to true and is sent as "true" or "false".
            /// </summary>
            private bool _FlipOnClick = true;
            [IsExpandedCategory(false)]
            [Category(@"Book Engine")]
            [Description(@"")]
            [DisplayName(@"Flip On Click")]
            public bool FlipOnClick
            {
                get { return _FlipOnClick; }
                set
                {
                    bool _OldValue = _FlipOnClick;
                    _FlipOnClick = value;
                    try
                    {
                        _updateValue.Invoke(@"ySVOpQ|SV\T", value.ToString().ToLower(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"ySVOpQ|SV\T"));
                    }
                    catch
                    {
                        _FlipOnClick = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Defaults to true. It is independent of HandOverPage, and the two are sent under
            /// different keys.
            /// </summary>
            private bool _HandOverCorner = true;
            [Description(@"")]
            [DisplayName(@"Hand Over Corner")]
            [Category(@"Book Engine")]
            [IsExpandedCategory(false)]
            public bool HandOverCorner
            {
                get { return _HandOverCorner; }
                set
                {
                    bool _OldValue = _HandOverCorner;
                    _HandOverCorner = value;
                    try
                    {
                        _updateValue.Invoke(@"w^Q[pIZM|PMQZM", value.ToString().ToLower(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"w^Q[pIZM|PMQZM"));
                    }
                    catch
                    {
                        _HandOverCorner = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Defaults to true and follows the same boolean path as HandOverCorner.
            /// </summary>
            private bool _HandOverPage = true;
            [DisplayName(@"Hand Over Page")]
            [IsExpandedCategory(false)]
            [Category(@"Book Engine")]
            [Description(@"")]
            public bool HandOverPage
            {
                get { return _HandOverPage; }
                set
                {
                    bool _OldValue = _HandOverPage;
                    _HandOverPage = value;
                    try
                    {
                        _updateValue.Invoke(@"w^Q[pIZMo^XZ", value.ToString().ToLower(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"w^Q[pIZMo^XZ"));
                    }
                    catch
                    {
                        _HandOverPage = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Has no initializer, so it starts false.
            /// </summary>
            private bool _AlwaysOpened;
            [IsExpandedCategory(false)]
            [DisplayName(@"Always Opened")]
            [Category(@"Book Engine")]
            [Description(@"")]
            public bool AlwaysOpened
            {
                get { return _AlwaysOpened; }
                set
                {
                    bool _OldValue = _AlwaysOpened;
                    _AlwaysOpened = value;
                    try
                    {
                        _updateValue.Invoke(@"~SH^FLpOZQZ[", value.ToString().ToLower(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"~SH^FLpOZQZ["));
                    }
                    catch
                    {
                        _AlwaysOpened = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Defaults to 2. MoveSpeed, CloseSpeed, GotoSpeed and RigidPageSpeed all declare the
            /// range 0..20.
            /// </summary>
            private int _MoveSpeed = 2;
            [Minimum(0)]
            [DisplayName(@"Move Speed")]
            [Category(@"Book Engine")]
            [Description(@"")]
            [IsExpandedCategory(false)]
            [Maximum(20)]
            public int MoveSpeed
            {
                get { return _MoveSpeed; }
                set
                {
                    int _OldValue = _MoveSpeed;
                    _MoveSpeed = value;
                    try
                    {
                        _updateValue.Invoke(@"rPIZlOZZ[", value.ToString(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"rPIZlOZZ["));
                    }
                    catch
                    {
                        _MoveSpeed = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Defaults to 3 within the declared range of 0..20.
            /// </summary>
            private int _CloseSpeed = 3;
            [DisplayName(@"Close Speed")]
            [Category(@"Book Engine")]
            [Description(@"")]
            [IsExpandedCategory(false)]
            [Minimum(0)]
            [Maximum(20)]
            public int CloseSpeed
            {
                get { return _CloseSpeed; }
                set
                {
                    int _OldValue = _CloseSpeed;
                    _CloseSpeed = value;
                    try
                    {
                        _updateValue.Invoke(@"|SPLZlOZZ[", value.ToString(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"|SPLZlOZZ["));
                    }
                    catch
                    {
                        _CloseSpeed = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Defaults to 3, the same as CloseSpeed, but it is sent under its own key.
            /// </summary>
            private int _GotoSpeed = 3;
            [Category(@"Book Engine")]
            [DisplayName(@"Goto Speed")]
            [Description(@"")]
            [IsExpandedCategory(false)]
            [Minimum(0)]
            [Maximum(20)]
            public int GotoSpeed
            {
                get { return _GotoSpeed; }
                set
                {
                    int _OldValue = _GotoSpeed;
                    _GotoSpeed = value;
                    try
                    {
                        _updateValue.Invoke(@"xPKPlOZZ[", value.ToString(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"xPKPlOZZ["));
                    }
                    catch
                    {
                        _GotoSpeed = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Defaults to 5. The setter does not read RigidPages, so this speed is stored and sent
            /// whether or not rigid pages are turned on.
            /// </summary>
            private int _RigidPageSpeed = 5;
            [Category(@"Book Engine")]
            [DisplayName(@"Rigid Page Speed")]
            [Minimum(0)]
            [Description(@"")]
            [IsExpandedCategory(false)]
            [Maximum(20)]
            public int RigidPageSpeed
            {
                get { return _RigidPageSpeed; }
                set
                {
                    int _OldValue = _RigidPageSpeed;
                    _RigidPageSpeed = value;
                    try
                    {
                        _updateValue.Invoke(@"mVXV[o^XZlOZZ[", value.ToString(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"mVXV[o^XZlOZZ["));
                    }
                    catch
                    {
                        _RigidPageSpeed = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Unlike the other enum fields, this one starts at the named member Thin instead of
            /// the zero value.
            /// </summary>
            private PreloaderType _PreloaderType = PreloaderType.Thin;
            [IsExpandedCategory(false)]
            [DisplayName(@"Preloader Type")]
            [Category(@"Book Engine")]
            [Description(@"")]
            public PreloaderType PreloaderType
            {
                get { return _PreloaderType; }
                set
                {
                    PreloaderType _OldValue = _PreloaderType;
                    _PreloaderType = value;
                    try
                    {
                        // For example, PreloaderType.Thin gives "Thin" from ToString. That name is
                        // looked up in EnumRealValues and the value found is formatted as text
                        // before the delegate call.
                        _updateValue.Invoke(@"oMZSP^[ZMkFOZ", String.Format(@"{0}", EnumNamesConverter.EnumRealValues[value.ToString()]), true, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"oMZSP^[ZMkFOZ"));
                    }
                    catch
                    {
                        _PreloaderType = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Defaults to true and follows the standard boolean path.
            /// </summary>
            private bool _LoadOnDemand = true;
            [IsExpandedCategory(false)]
            [Description(@"")]
            [DisplayName(@"Load On Demand")]
            [Category(@"Book Engine")]
            public bool LoadOnDemand
            {
                get { return _LoadOnDemand; }
                set
                {
                    bool _OldValue = _LoadOnDemand;
                    _LoadOnDemand = value;
                    try
                    {
                        _updateValue.Invoke(@"", value.ToString().ToLower(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@""));
                    }
                    catch
                    {
                        _LoadOnDemand = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Defaults to true. The class does not link it to LoadOnDemand.
            /// </summary>
            private bool _AllowPagesUnload = true;
            [IsExpandedCategory(false)]
            [DisplayName(@"Allow Pages Unload")]
            [Category(@"Book Engine")]
            [Description(@"")]
            public bool AllowPagesUnload
            {
                get { return _AllowPagesUnload; }
                set
                {
                    bool _OldValue = _AllowPagesUnload;
                    _AllowPagesUnload = value;
                    try
                    {
                        _updateValue.Invoke(@"~SSPHo^XZLjQSP^[", value.ToString().ToLower(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"~SSPHo^XZLjQSP^["));
                    }
                    catch
                    {
                        _AllowPagesUnload = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Has no initializer, so it starts false.
            /// </summary>
            private bool _ShowUnderlyingPages;
            [Description(@"")]
            [IsExpandedCategory(false)]
            [DisplayName(@"Show Underlying Pages")]
            [Category(@"Book Engine")]
            public bool ShowUnderlyingPages
            {
                get { return _ShowUnderlyingPages; }
                set
                {
                    bool _OldValue = _ShowUnderlyingPages;
                    _ShowUnderlyingPages = value;
                    try
                    {
                        _updateValue.Invoke(@"", value.ToString().ToLower(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@""));
                    }
                    catch
                    {
                        _ShowUnderlyingPages = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Defaults to true, and a failure restores the previous value just as in every other
            /// setter.
            /// </summary>
            private bool _PlayOnDemand = true;
            [Description(@"")]
            [Category(@"Book Engine")]
            [IsExpandedCategory(false)]
            [DisplayName(@"Play On Demand")]
            public bool PlayOnDemand
            {
                get { return _PlayOnDemand; }
                set
                {
                    bool _OldValue = _PlayOnDemand;
                    _PlayOnDemand = value;
                    try
                    {
                        _updateValue.Invoke(@"", value.ToString().ToLower(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@""));
                    }
                    catch
                    {
                        _PlayOnDemand = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Starts false. The property is a boolean flag and RigidPageSpeed is a separate int,
            /// and neither setter reads the other.
            /// </summary>
            private bool _RigidPages;
            [DisplayName(@"Rigid Pages")]
            [Description(@"")]
            [IsExpandedCategory(false)]
            [Category(@"Book Engine")]
            public bool RigidPages
            {
                get { return _RigidPages; }
                set
                {
                    bool _OldValue = _RigidPages;
                    _RigidPages = value;
                    try
                    {
                        _updateValue.Invoke(@"mVXV[o^XZL", value.ToString().ToLower(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"mVXV[o^XZL"));
                    }
                    catch
                    {
                        _RigidPages = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Starts at the enum's zero value and is sent through the EnumRealValues name lookup.
            /// </summary>
            private CornerStyle _FlipCornerStyle;
            [IsExpandedCategory(false)]
            [DisplayName(@"Flip Corner Style")]
            [Category(@"Book Engine")]
            [Description(@"")]
            public CornerStyle FlipCornerStyle
            {
                get { return _FlipCornerStyle; }
                set
                {
                    CornerStyle _OldValue = _FlipCornerStyle;
                    _FlipCornerStyle = value;
                    try
                    {
                        // The third flag is true here, as in every enum and colour setter in this
                        // file.
                        _updateValue.Invoke(@"ySVO|PMQZMlKFSZ", String.Format(@"{0}", EnumNamesConverter.EnumRealValues[value.ToString()]), true, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"ySVO|PMQZMlKFSZ"));
                    }
                    catch
                    {
                        _FlipCornerStyle = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Starts at the enum's zero value. It uses the same lookup as FlipCornerStyle, but it
            /// is a different enum type with its own member names.
            /// </summary>
            private Position _FlipCornerPosition;
            [Description(@"")]
            [IsExpandedCategory(false)]
            [DisplayName(@"Flip Corner Position")]
            [Category(@"Book Engine")]
            public Position FlipCornerPosition
            {
                get { return _FlipCornerPosition; }
                set
                {
                    Position _OldValue = _FlipCornerPosition;
                    _FlipCornerPosition = value;
                    try
                    {
                        _updateValue.Invoke(@"ySVO|PMQZMoPLVKVPQ", String.Format(@"{0}", EnumNamesConverter.EnumRealValues[value.ToString()]), true, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"ySVO|PMQZMoPLVKVPQ"));
                    }
                    catch
                    {
                        _FlipCornerPosition = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Defaults to 50 with a declared range of 0..100.
            /// </summary>
            private int _FlipCornerAmount = 50;
            [DisplayName(@"Flip Corner Amount")]
            [Maximum(100)]
            [Category(@"Book Engine")]
            [Description(@"")]
            [IsExpandedCategory(false)]
            [Minimum(0)]
            public int FlipCornerAmount
            {
                get { return _FlipCornerAmount; }
                set
                {
                    int _OldValue = _FlipCornerAmount;
                    _FlipCornerAmount = value;
                    try
                    {
                        _updateValue.Invoke(@"ySVO|PMQZM~RPJQK", value.ToString(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"ySVO|PMQZM~RPJQK"));
                    }
                    catch
                    {
                        _FlipCornerAmount = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Defaults to 20. It declares the same 0..100 range as FlipCornerAmount, and the value
            /// is sent as decimal text without any check.
            /// </summary>
            private int _FlipCornerAngle = 20;
            [IsExpandedCategory(false)]
            [Minimum(0)]
            [Category(@"Book Engine")]
            [Description(@"")]
            [DisplayName(@"Flip Corner Angle")]
            [Maximum(100)]
            public int FlipCornerAngle
            {
                get { return _FlipCornerAngle; }
                set
                {
                    int _OldValue = _FlipCornerAngle;
                    _FlipCornerAngle = value;
                    try
                    {
                        _updateValue.Invoke(@"ySVO|PMQZM~QXSZ", value.ToString(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"ySVO|PMQZM~QXSZ"));
                    }
                    catch
                    {
                        _FlipCornerAngle = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Defaults to true and follows the standard boolean path.
            /// </summary>
            private bool _FlipCornerRelease = true;
            [DisplayName(@"Flip Corner Release")]
            [IsExpandedCategory(false)]
            [Category(@"Book Engine")]
            [Description(@"")]
            public bool FlipCornerRelease
            {
                get { return _FlipCornerRelease; }
                set
                {
                    bool _OldValue = _FlipCornerRelease;
                    _FlipCornerRelease = value;
                    try
                    {
                        _updateValue.Invoke(@"ySVO|PMQZMmZSZ^LZ", value.ToString().ToLower(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"ySVO|PMQZMmZSZ^LZ"));
                    }
                    catch
                    {
                        _FlipCornerRelease = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Defaults to true, and it is the last of the flip-corner booleans kept in this class.
            /// </summary>
            private bool _FlipCornerVibrate = true;
            [Category(@"Book Engine")]
            [IsExpandedCategory(false)]
            [Description(@"")]
            [DisplayName(@"Flip Corner Vibrate")]
            public bool FlipCornerVibrate
            {
                get { return _FlipCornerVibrate; }
                set
                {
                    bool _OldValue = _FlipCornerVibrate;
                    _FlipCornerVibrate = value;
                    try
                    {
                        _updateValue.Invoke(@"ySVO|PMQZMiV]M^KZ", value.ToString().ToLower(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"ySVO|PMQZMiV]M^KZ"));
                    }
                    catch
                    {
                        _FlipCornerVibrate = _OldValue;
                    }
                }
            }

            /// <summary>
            /// The only constructor. It stores the delegate used by every setter and by the lazily
            /// created members. If null is passed, every assignment throws inside the try block and
            /// is rolled back, so no setting can change.
            /// </summary>
            public Settings(Action<string, string, bool, bool> updateValue)
            {
                _updateValue = updateValue;
            }

            /// <summary>
            /// Created on first read with the delegate, its key and two equal string arguments.
            /// HardcoverSound receives the same pair of strings.
            /// </summary>
            private FlashSound _FlipSound;
            [DisplayName(@"Flip Sound")]
            [IsExpandedCategory(false)]
            [Category(@"Sounds")]
            [Description(@"Sets book flip sound")]
            public FlashSound FlipSound
            { get { return _FlipSound == null ? _FlipSound = new FlashSound(_updateValue, @"ySVOlPJQ[", "[ZY^JSK\u0010\u000F\r\u0011RO\u000C", "[ZY^JSK\u0010\u000F\r\u0011RO\u000C") : _FlipSound; } }

            /// <summary>
            /// Created lazily like FlipSound, with the same string pair but a different key. The
            /// two sounds therefore start alike but are stored and sent separately.
            /// </summary>
            private FlashSound _HardcoverSound;
            [DisplayName(@"Hardcover Sound")]
            [IsExpandedCategory(false)]
            [Category(@"Sounds")]
            [Description(@"Sets book hardcover flip sound")]
            public FlashSound HardcoverSound
            { get { return _HardcoverSound == null ? _HardcoverSound = new FlashSound(_updateValue, @"w^M[\PIZMlPJQ[", "[ZY^JSK\u0010\u000F\r\u0011RO\u000C", "[ZY^JSK\u0010\u000F\r\u0011RO\u000C") : _HardcoverSound; } }

            /// <summary>
            /// Starts false. Its DisplayName, "Flip Corner Sound", differs from the property name,
            /// so the grid shows a different label from the one used in code.
            /// </summary>
            private bool _FlipCornerPlaySound;
            [DisplayName(@"Flip Corner Sound")]
            [Category(@"Sounds")]
            [IsExpandedCategory(false)]
            [Description(@"Sets flip corner sound enabled/disabled")]
            public bool FlipCornerPlaySound
            {
                get { return _FlipCornerPlaySound; }
                set
                {
                    bool _OldValue = _FlipCornerPlaySound;
                    _FlipCornerPlaySound = value;
                    try
                    {
                        _updateValue.Invoke(@"ySVO|PMQZMoS^FlPJQ[", value.ToString().ToLower(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"ySVO|PMQZMoS^FlPJQ["));
                    }
                    catch
                    {
                        _FlipCornerPlaySound = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Assigned only in the constructor. It is read by every setter and passed to each
            /// lazily created member, so all of them send through the same callback.
            /// </summary>
            private Action<string, string, bool, bool> _updateValue;
        }


        /// <summary>
        /// Colour settings for pages, the interface and the shadows, plus one frame opacity value.
        /// It uses the same store, send, notify and roll-back pattern as Settings, but colours are
        /// sent as hexadecimal text.
        /// </summary>
        public sealed class Colors : INotifyPropertyChanged
        {

            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// Behaves the same as Settings.OnPropertyChanged, and is raised with the key string
            /// after a successful send.
            /// </summary>
            public void OnPropertyChanged(PropertyChangedEventArgs e)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, e);
            }

            /// <summary>
            /// The keys for this group. Because this is a HashSet, repeated entries in the
            /// initializer are stored once, so the set holds fewer strings than the initializer
            /// lists.
            /// </summary>
            public HashSet<string> propertyNames = new HashSet<string>()
                { @"",@"{FQ^RV\lW^[PHL{^MT|PSPM",@"{FQ^RV\lW^[PHLsVXWK|PSPM",@"yM^RZ~SOW^",@"yM^RZ|PSPM",@"w^M[\PIZMz[XZ|PSPM",@"",@"lK^KV\lW^[PHL{^MT|PSPM",@"lK^KV\lW^[PHLsVXWK|PSPM",@"ePPRjv|PSPM" };
            /// <summary>
            /// Each default colour is built once per instance by parsing three strings as
            /// hexadecimal bytes. Color.FromRgb sets alpha to 255.
            /// </summary>
            private Color _HardcoverEdgeColor = Color.FromRgb(byte.Parse(@"yy", System.Globalization.NumberStyles.HexNumber), byte.Parse(@"yy", System.Globalization.NumberStyles.HexNumber), byte.Parse(@"yy", System.Globalization.NumberStyles.HexNumber));
            [DisplayName(@"Hardcover Edge Color")]
            [Description(@"")]
            [IsExpandedCategory(true)]
            [Category(@"Book Page Colors")]
            public Color HardcoverEdgeColor
            {
                get { return _HardcoverEdgeColor; }
                set
                {
                    Color _OldValue = _HardcoverEdgeColor;
                    _HardcoverEdgeColor = value;
                    try
                    {
                        // An sRGB Color formats as "#AARRGGBB", so Substring(3) drops the "#" and
                        // the alpha pair and keeps RRGGBB, which is then sent after a fixed
                        // prefix. For example, #80123456 sends "123456" with the prefix: the alpha
                        // 0x80 stays in the field but is not sent.
                        _updateValue.Invoke(@"w^M[\PIZMz[XZ|PSPM", "\u000FG" + value.ToString().Substring(3), true, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"w^M[\PIZMz[XZ|PSPM"));
                    }
                    catch
                    {
                        // Reverts silently, as in Settings. A colour whose ToString is shorter
                        // than three characters would throw from Substring and also land here.
                        _HardcoverEdgeColor = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Same conversion as HardcoverEdgeColor. Opacity is not taken from this Color, because
            /// the alpha is cut off, and is set through FrameAlpha instead.
            /// </summary>
            private Color _FrameColor = Color.FromRgb(byte.Parse(@"yy", System.Globalization.NumberStyles.HexNumber), byte.Parse(@"yy", System.Globalization.NumberStyles.HexNumber), byte.Parse(@"yy", System.Globalization.NumberStyles.HexNumber));
            [DisplayName(@"Frame Color")]
            [Description(@"")]
            [IsExpandedCategory(true)]
            [Category(@"Book Page Colors")]
            public Color FrameColor
            {
                get { return _FrameColor; }
                set
                {
                    Color _OldValue = _FrameColor;
                    _FrameColor = value;
                    try
                    {
                        _updateValue.Invoke(@"yM^RZ|PSPM", "\u000FG" + value.ToString().Substring(3), true, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"yM^RZ|PSPM"));
                    }
                    catch
                    {
                        _FrameColor = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Defaults to 100, with a declared range of 0..100 and a DisplayName showing it as a
            /// percentage. Unlike the colours, it is sent as plain decimal text with the third flag
            /// false.
            /// </summary>
            private int _FrameAlpha = 100;
            [DisplayName(@"Frame Opacity (%)")]
            [Maximum(100)]
            [Category(@"Book Page Colors")]
            [Description(@"")]
            [IsExpandedCategory(true)]
            [Minimum(0)]
            public int FrameAlpha
            {
                get { return _FrameAlpha; }
                set
                {
                    int _OldValue = _FrameAlpha;
                    _FrameAlpha = value;
                    try
                    {
                        _updateValue.Invoke(@"yM^RZ~SOW^", value.ToString(), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"yM^RZ~SOW^"));
                    }
                    catch
                    {
                        _FrameAlpha = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Uses the same default channel strings as the other light colours in this class, and
            /// is sent through the same RRGGBB conversion.
            /// </summary>
            private Color _PageBackgroundColor = Color.FromRgb(byte.Parse(@"yy", System.Globalization.NumberStyles.HexNumber), byte.Parse(@"yy", System.Globalization.NumberStyles.HexNumber), byte.Parse(@"yy", System.Globalization.NumberStyles.HexNumber));
            [DisplayName(@"Page Background Color")]
            [IsExpandedCategory(true)]
            [Category(@"Book Page Colors")]
            [Description(@"")]
            public Color PageBackgroundColor
            {
                get { return _PageBackgroundColor; }
                set
                {
                    Color _OldValue = _PageBackgroundColor;
                    _PageBackgroundColor = value;
                    try
                    {
                        _updateValue.Invoke(@"", "\u000FG" + value.ToString().Substring(3), true, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@""));
                    }
                    catch
                    {
                        _PageBackgroundColor = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Its channel strings differ from the page colours, and it is grouped under User
            /// Interface Colors. The conversion sends only RGB.
            /// </summary>
            private Color _ZoomUIColor = Color.FromRgb(byte.Parse("\u0006\u000E", System.Globalization.NumberStyles.HexNumber), byte.Parse("\u0006[", System.Globalization.NumberStyles.HexNumber), byte.Parse("\t\\", System.Globalization.NumberStyles.HexNumber));
            [Description(@"")]
            [IsExpandedCategory(true)]
            [DisplayName(@"Zoom UI Color")]
            [Category(@"User Interface Colors")]
            public Color ZoomUIColor
            {
                get { return _ZoomUIColor; }
                set
                {
                    Color _OldValue = _ZoomUIColor;
                    _ZoomUIColor = value;
                    try
                    {
                        _updateValue.Invoke(@"ePPRjv|PSPM", "\u000FG" + value.ToString().Substring(3), true, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"ePPRjv|PSPM"));
                    }
                    catch
                    {
                        _ZoomUIColor = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Also in User Interface Colors, with its own default channel strings. Changes follow
            /// the shared colour path.
            /// </summary>
            private Color _BackgroundColor = Color.FromRgb(byte.Parse("\u000B\u0006", System.Globalization.NumberStyles.HexNumber), byte.Parse("\u0008\u000C", System.Globalization.NumberStyles.HexNumber), byte.Parse("\u0007\u0007", System.Globalization.NumberStyles.HexNumber));
            [DisplayName(@"Background Color")]
            [Description(@"")]
            [IsExpandedCategory(true)]
            [Category(@"User Interface Colors")]
            public Color BackgroundColor
            {
                get { return _BackgroundColor; }
                set
                {
                    Color _OldValue = _BackgroundColor;
                    _BackgroundColor = value;
                    try
                    {
                        _updateValue.Invoke(@"", "\u000FG" + value.ToString().Substring(3), true, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@""));
                    }
                    catch
                    {
                        _BackgroundColor = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Paired with StaticShadowsDarkColor. The setters do not depend on each other, so each
            /// colour is sent alone.
            /// </summary>
            private Color _StaticShadowsLightColor = Color.FromRgb(byte.Parse(@"yy", System.Globalization.NumberStyles.HexNumber), byte.Parse(@"yy", System.Globalization.NumberStyles.HexNumber), byte.Parse(@"yy", System.Globalization.NumberStyles.HexNumber));
            [IsExpandedCategory(true)]
            [DisplayName(@"Static Shadows Light Color")]
            [Category(@"Book Engine Colors")]
            [Description(@"")]
            public Color StaticShadowsLightColor
            {
                get { return _StaticShadowsLightColor; }
                set
                {
                    Color _OldValue = _StaticShadowsLightColor;
                    _StaticShadowsLightColor = value;
                    try
                    {
                        _updateValue.Invoke(@"lK^KV\lW^[PHLsVXWK|PSPM", "\u000FG" + value.ToString().Substring(3), true, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"lK^KV\lW^[PHLsVXWK|PSPM"));
                    }
                    catch
                    {
                        _StaticShadowsLightColor = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Its default channels come from a different parse string than the light colour's.
            /// </summary>
            private Color _StaticShadowsDarkColor = Color.FromRgb(byte.Parse("\u000F\u000F", System.Globalization.NumberStyles.HexNumber), byte.Parse("\u000F\u000F", System.Globalization.NumberStyles.HexNumber), byte.Parse("\u000F\u000F", System.Globalization.NumberStyles.HexNumber));
            [Description(@"")]
            [IsExpandedCategory(true)]
            [DisplayName(@"Static Shadows Dark Color")]
            [Category(@"Book Engine Colors")]
            public Color StaticShadowsDarkColor
            {
                get { return _StaticShadowsDarkColor; }
                set
                {
                    Color _OldValue = _StaticShadowsDarkColor;
                    _StaticShadowsDarkColor = value;
                    try
                    {
                        _updateValue.Invoke(@"lK^KV\lW^[PHL{^MT|PSPM", "\u000FG" + value.ToString().Substring(3), true, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"lK^KV\lW^[PHL{^MT|PSPM"));
                    }
                    catch
                    {
                        _StaticShadowsDarkColor = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Initialized from the same strings as StaticShadowsLightColor, but stored and sent
            /// under a separate key.
            /// </summary>
            private Color _DynamicShadowsLightColor = Color.FromRgb(byte.Parse(@"yy", System.Globalization.NumberStyles.HexNumber), byte.Parse(@"yy", System.Globalization.NumberStyles.HexNumber), byte.Parse(@"yy", System.Globalization.NumberStyles.HexNumber));
            [IsExpandedCategory(true)]
            [DisplayName(@"Dynamic Shadows Light Color")]
            [Category(@"Book Engine Colors")]
            [Description(@"")]
            public Color DynamicShadowsLightColor
            {
                get { return _DynamicShadowsLightColor; }
                set
                {
                    Color _OldValue = _DynamicShadowsLightColor;
                    _DynamicShadowsLightColor = value;
                    try
                    {
                        _updateValue.Invoke(@"{FQ^RV\lW^[PHLsVXWK|PSPM", "\u000FG" + value.ToString().Substring(3), true, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"{FQ^RV\lW^[PHLsVXWK|PSPM"));
                    }
                    catch
                    {
                        _DynamicShadowsLightColor = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Uses the same defaults as StaticShadowsDarkColor and is sent under its own key.
            /// </summary>
            private Color _DynamicShadowsDarkColor = Color.FromRgb(byte.Parse("\u000F\u000F", System.Globalization.NumberStyles.HexNumber), byte.Parse("\u000F\u000F", System.Globalization.NumberStyles.HexNumber), byte.Parse("\u000F\u000F", System.Globalization.NumberStyles.HexNumber));
            [DisplayName(@"Dynamic Shadows Dark Color")]
            [Description(@"")]
            [IsExpandedCategory(true)]
            [Category(@"Book Engine Colors")]
            public Color DynamicShadowsDarkColor
            {
                get { return _DynamicShadowsDarkColor; }
                set
                {
                    Color _OldValue = _DynamicShadowsDarkColor;
                    _DynamicShadowsDarkColor = value;
                    try
                    {
                        _updateValue.Invoke(@"{FQ^RV\lW^[PHL{^MT|PSPM", "\u000FG" + value.ToString().Substring(3), true, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"{FQ^RV\lW^[PHL{^MT|PSPM"));
                    }
                    catch
                    {
                        _DynamicShadowsDarkColor = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Stores the delegate used by every colour setter. As in Settings, no initial values
            /// are sent from here.
            /// </summary>
            public Colors(Action<string, string, bool, bool> updateValue)
            {
                _updateValue = updateValue;
            }

            /// <summary>
            /// Assigned only in the constructor and read by every setter in this class.
            /// </summary>
            private Action<string, string, bool, bool> _updateValue;
        }


        /// <summary>
        /// Free-text captions. Each string is sent unchanged through the delegate with both flags
        /// false, under the same store, send, notify and roll-back pattern.
        /// </summary>
        public sealed class Texts : INotifyPropertyChanged
        {

            public event PropertyChangedEventHandler PropertyChanged;
            public void OnPropertyChanged(PropertyChangedEventArgs e)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, e);
            }

            /// <summary>
            /// One key for each of the three text properties in this class.
            /// </summary>
            public HashSet<string> propertyNames = new HashSet<string>()
                { @"oMVQKkVKSZ",@"oJ]SV\^KVPQq^RZ",@"ePPRwVQK" };
            /// <summary>
            /// The Description and DisplayName are the same text.
            /// </summary>
            private string _PublicationName = @"";
            [IsExpandedCategory(false)]
            [Category(@"Titles")]
            [Description(@"Publication Name")]
            [DisplayName(@"Publication Name")]
            public string PublicationName
            {
                get { return _PublicationName; }
                set
                {
                    string _OldValue = _PublicationName;
                    _PublicationName = value;
                    try
                    {
                        // value.ToString() throws for null, so assigning null is caught and leaves
                        // the previous text. Any other string, including an empty one, is sent as
                        // it is, because String.Format with "{0}" adds nothing.
                        _updateValue.Invoke(@"oJ]SV\^KVPQq^RZ", String.Format(@"{0}", (value.ToString())), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"oJ]SV\^KVPQq^RZ"));
                    }
                    catch
                    {
                        _PublicationName = _OldValue;
                    }
                }
            }

            /// <summary>
            /// A string default set once per instance. It is sent only if the property is assigned
            /// later.
            /// </summary>
            private string _ZoomHint = "{PJ]SZ\u001F\\SV\\T\u001FYPM\u001FEPPRVQX\u0011";
            [DisplayName(@"Zoom Hint")]
            [IsExpandedCategory(false)]
            [Category(@"Titles")]
            [Description(@"")]
            public string ZoomHint
            {
                get { return _ZoomHint; }
                set
                {
                    string _OldValue = _ZoomHint;
                    _ZoomHint = value;
                    try
                    {
                        // Whether a zoom hint is shown is controlled by Settings.ZoomHintEnabled;
                        // this setter changes only the text.
                        _updateValue.Invoke(@"ePPRwVQK", String.Format(@"{0}", (value.ToString())), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"ePPRwVQK"));
                    }
                    catch
                    {
                        _ZoomHint = _OldValue;
                    }
                }
            }

            /// <summary>
            /// A default caption for the print window, which is also sent only after the first
            /// assignment.
            /// </summary>
            private string _PrintTitle = "oMVQK\u001Fo^XZL";
            [Description(@"Print window title")]
            [Category(@"Print Window Texts")]
            [IsExpandedCategory(false)]
            [DisplayName(@"Print Window Title")]
            public string PrintTitle
            {
                get { return _PrintTitle; }
                set
                {
                    string _OldValue = _PrintTitle;
                    _PrintTitle = value;
                    try
                    {
                        _updateValue.Invoke(@"oMVQKkVKSZ", String.Format(@"{0}", (value.ToString())), false, false);
                        OnPropertyChanged(new PropertyChangedEventArgs(@"oMVQKkVKSZ"));
                    }
                    catch
                    {
                        _PrintTitle = _OldValue;
                    }
                }
            }

            /// <summary>
            /// Stores the delegate for all three text setters. A null delegate makes every
            /// assignment roll back.
            /// </summary>
            public Texts(Action<string, string, bool, bool> updateValue)
            {
                _updateValue = updateValue;
            }

            /// <summary>
            /// Assigned only in the constructor and shared by the three setters.
            /// </summary>
            private Action<string, string, bool, bool> _updateValue;
        }

    }

}
