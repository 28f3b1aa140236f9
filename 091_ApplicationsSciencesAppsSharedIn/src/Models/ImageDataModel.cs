/*
 * Stores a microscope image with a label, a description and a highlight rectangle, and raises
 * PropertyChanged for each change. MainImage is a nested view made once in the constructor that
 * reads the image back from its owner, so it always reflects the current image; for that reason,
 * setting MicroscopeImage also announces MainImage. Reset clears the image and description through
 * their setters, so listeners are told, while Dispose drops the image without any notice.
 */
using System.ComponentModel;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Rendario.Applications.Common.Services;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Models
{
    /// <summary>
    /// A labelled microscope image that a screen shows; the display shows the image as it is set, and every change
    /// is told to the display.
    /// </summary>
    public class ImageDataModel : IImageDataModel
    {
        private MicroscopeImage _microscopeImage;
        private string _label;
        private string _description;
        private System.Windows.Rect _highlightRect;

        public ImageDataModel()
        {
            // Made once and never replaced, so bindings to MainImage keep the same object, and its
            // AutoLevelsOption survives image changes.
            MainImage = new DisplayedImage(this);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public MicroscopeImage MicroscopeImage
        {
            get => _microscopeImage;
            set
            {
                // There is no equality check, so every assignment, even of the same image, raises
                // both notices; ImageDisplayControl redraws on the MicroscopeImage notice.
                _microscopeImage = value;
                OnPropertyChanged(nameof(MicroscopeImage));
                OnPropertyChanged(nameof(MainImage));
            }
        }

        public IDisplayedImage MainImage { get; }

        public string Label
        {
            get => _label;
            set => this.SetProperty(PropertyChanged, ref _label, value, nameof(Label));
        }

        public string Description
        {
            get => _description;
            set => this.SetProperty(PropertyChanged, ref _description, value, nameof(Description));
        }

        public System.Windows.Rect HighlightRect
        {
            get => _highlightRect;
            set => this.SetProperty(PropertyChanged, ref _highlightRect, value, nameof(HighlightRect));
        }

        /// <summary>
        /// Label and HighlightRect are left unchanged.
        /// </summary>
        public virtual void Reset()
        {
            MicroscopeImage = null;
            Description = null;
        }

        /// <summary>
        /// Writes the field directly, so no PropertyChanged is raised and a display keeps showing
        /// the image it last drew.
        /// </summary>
        public virtual void Dispose()
        {
            _microscopeImage = null;
        }

        protected void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        private sealed class DisplayedImage : IDisplayedImage
        {
            private readonly ImageDataModel _owner;

            public DisplayedImage(ImageDataModel owner) => _owner = owner;

            /// <summary>
            /// Reads through the owner on each access instead of storing its own copy of the image
            /// reference.
            /// </summary>
            public MicroscopeImage MicroscopeImage => _owner.MicroscopeImage;

            public AutoLevelsOption AutoLevelsOption { get; set; }
        }
    }
}
