/*
 * Defines a WPF control with no visuals of its own that exposes a select command, a selected tile
 * set and a filter flag for binding. It also exposes a read-only CanSetRating flag. The control
 * itself sets that flag whenever SelectedTileSet changes: it is true only when the new value is a
 * tile set whose status is Active.
 */
using Applications.Tomography.UserInterfaceWpf.Models.TileSet;
using System.Windows;
using System.Windows.Input;

namespace Applications.Tomography.UserInterfaceWpf.Controls
{
    public class TileSetHeaderOverlayControl : System.Windows.Controls.Control
    {
        /// <summary>
        /// The key is private, so only this class can write CanSetRating; everything else can only
        /// read it through CanSetRatingProperty. It starts as false.
        /// </summary>
        private static readonly DependencyPropertyKey CanSetRatingPropertyKey = DependencyProperty.RegisterReadOnly(nameof(CanSetRating), typeof(bool),
            typeof(TileSetHeaderOverlayControl), new PropertyMetadata(false));

        public static readonly DependencyProperty SelectTileSetCommandProperty = DependencyProperty.Register(nameof(SelectTileSetCommand), typeof(ICommand),
            typeof(TileSetHeaderOverlayControl), new PropertyMetadata(null));

        /// <summary>
        /// The change callback recomputes CanSetRating each time a different value is assigned.
        /// </summary>
        public static readonly DependencyProperty SelectedTileSetProperty = DependencyProperty.Register(nameof(SelectedTileSet), typeof(ITileSetDataModel),
            typeof(TileSetHeaderOverlayControl), new PropertyMetadata(null, OnSelectedTileSetPropertyChanged));

        public static readonly DependencyProperty UseTileSetFilterProperty = DependencyProperty.Register(nameof(UseTileSetFilter), typeof(bool),
            typeof(TileSetHeaderOverlayControl), new PropertyMetadata());

        /// <summary>
        /// Public identifier derived from the private key, so XAML bindings and triggers can read
        /// the flag.
        /// </summary>
        public static readonly DependencyProperty CanSetRatingProperty = CanSetRatingPropertyKey.DependencyProperty;

        static TileSetHeaderOverlayControl()
        {
            // Makes WPF look up the default style by this type, so the control's template comes
            // from a theme resource.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TileSetHeaderOverlayControl), new FrameworkPropertyMetadata(typeof(TileSetHeaderOverlayControl)));
        }

        public ICommand SelectTileSetCommand
        {
            get { return (ICommand)GetValue(SelectTileSetCommandProperty); }
            set { SetValue(SelectTileSetCommandProperty, value); }
        }

        public ITileSetDataModel SelectedTileSet
        {
            get { return (ITileSetDataModel)GetValue(SelectedTileSetProperty); }
            set { SetValue(SelectedTileSetProperty, value); }
        }

        public bool UseTileSetFilter
        {
            get { return (bool)GetValue(UseTileSetFilterProperty); }
            set { SetValue(UseTileSetFilterProperty, value); }
        }

        /// <summary>
        /// There is no setter, because the value is only written through the key in the change
        /// callback.
        /// </summary>
        public bool CanSetRating
        {
            get { return (bool)GetValue(CanSetRatingProperty); }
        }

        private static void OnSelectedTileSetPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not TileSetHeaderOverlayControl control)
            {
                return;
            }

            // A null value, or a tile set with any other status, gives false; only Active gives
            // true.
            var isActive = e.NewValue is ITileSetDataModel data && data.Status == BusinessLogic.TileSet.TileSetStatus.Active;
            control.SetValue(CanSetRatingPropertyKey, isActive);
        }
    }
}
