/*
 * Keeps the integrated image of the last preview and its fractions, and copies the chosen one into
 * the displayed image model. SetNewData and Reset replace the state. The move and load methods all
 * go through one clamped Show step, which picks the image, labels a fraction with its position and
 * raises ImageUpdated. The Can properties read the same index. SetActive raises the event again
 * when the screen turns active.
 */
using System;
using System.Collections.Generic;
using Applications.SciencesAppsShared.General.UserInterface.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Rendario.Applications.Common.Services;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models
{
    /// <summary>
    /// The images of the last preview acquisition: its integrated image and, for a fractionated one, its fractions,
    /// which the screen steps through one at a time.
    /// </summary>
    public class AcquisitionImageDataView : IAcquisitionImageDataView
    {
        /// <summary>
        /// Empty rather than null, so Count works before any data arrives and after Reset.
        /// </summary>
        private IReadOnlyList<MicroscopeImage> _fractions = new MicroscopeImage[0];

        /// <summary>
        /// The fraction on display, or -1 while the integrated image is.
        /// </summary>
        private int _fractionIndex = -1;

        private bool _isActive;

        public AcquisitionImageDataView(IImageDataModelFactory imageDataModelFactory)
        {
            IntegratedImage = imageDataModelFactory.CreateImageDataModel();
            DisplayedImage = imageDataModelFactory.CreateImageDataModel();
        }

        public event EventHandler ImageUpdated;

        public IImageDataModel IntegratedImage { get; }

        public IImageDataModel DisplayedImage { get; }

        public bool CanMoveToPrevious => _fractionIndex > 0;

        /// <summary>
        /// With no fractions Count - 1 is -1, so next is never allowed. With 3 fractions, next is
        /// allowed at indices -1, 0 and 1 but not at 2.
        /// </summary>
        public bool CanMoveToNext => _fractionIndex < _fractions.Count - 1;

        public bool CanLoadIntegratedImage => _fractionIndex >= 0;

        public void MoveToPrevious() => Show(_fractionIndex - 1);

        public void MoveToNext() => Show(_fractionIndex + 1);

        public void LoadIntegratedImage() => Show(-1);

        public void SetNewData(MicroscopeImage image, IPreviewMicroscopeImageSet previewImageSet)
        {
            IntegratedImage.MicroscopeImage = image;
            // A preview without a set, or a set without intermediate images, leaves no fractions,
            // so only the integrated image can be shown.
            _fractions = previewImageSet?.IntermediateImages ?? new MicroscopeImage[0];
            Show(-1);
        }

        public void Reset()
        {
            _fractions = new MicroscopeImage[0];
            _fractionIndex = -1;
            IntegratedImage.Reset();
            DisplayedImage.Reset();
            OnImageUpdated();
        }

        public void SetActive(bool isActive)
        {
            var becameActive = isActive && !_isActive;
            _isActive = isActive;
            if (becameActive)
            {
                // What was acquired while the screen was away is shown when it comes back.
                OnImageUpdated();
            }
        }

        public void Dispose()
        {
            IntegratedImage.Dispose();
            DisplayedImage.Dispose();
        }

        private void Show(int fractionIndex)
        {
            // Clamps from -1 up to the last fraction: with 3 fractions, 5 becomes 2 and -4 becomes
            // -1, so every caller lands on a valid image.
            _fractionIndex = Math.Max(-1, Math.Min(fractionIndex, _fractions.Count - 1));
            DisplayedImage.MicroscopeImage = _fractionIndex < 0 ? IntegratedImage.MicroscopeImage : _fractions[_fractionIndex];
            DisplayedImage.Label = _fractionIndex < 0 ? null : $"{_fractionIndex + 1}/{_fractions.Count}";
            OnImageUpdated();
        }

        private void OnImageUpdated() => ImageUpdated?.Invoke(this, EventArgs.Empty);
    }
}
