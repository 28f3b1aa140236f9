/*
 * Presents a set of raw images that become available one at a time. The constructor starts a
 * thread-pool loop that raises the available count every 100 ms and raises Completed once the
 * count reaches the requested number. GetImage serves only indices below the current count and
 * creates a new image of the configured size on each call.
 */
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Imaging;
using System;
using System.Drawing;
using System.Threading;

namespace Rendario.Applications.Common.Omp.Offline
{
	internal class FakeFalconIntermediateImages : IFalconRawImageSet, IRawImageSet
	{
		private Size _imageSize;

		private const int ImageCreationDelay = 100;

		private readonly int _numImages;

		private int _imageCounter;

		private readonly AcquisitionHelper _acquisitionHelper = new AcquisitionHelper();

		public event EventHandler Completed = delegate
		{
		};

		public event EventHandler<EventArgs<int>> ImageAvailable = delegate
		{
		};

		public void DeleteImages()
		{
		}

		public RawImage GetImage(int imageNr)
		{
			if (imageNr < 0 || imageNr >= _numImages)
			{
				throw new ArgumentOutOfRangeException();
			}
			if (!IsImageAvailable(imageNr))
			{
				throw new InvalidOperationException("Image not yet available");
			}
			return _acquisitionHelper.CreateFakeImage(_imageSize);
		}

		public bool HasFailures { get; set; }

		public bool IsComplete => _imageCounter == _numImages;

		public bool IsImageAvailable(int imageNr)
		{
			return imageNr < _imageCounter;
		}

		public int NumberOfImages => _numImages;

		/// <summary>
		/// With five images, Completed fires after about 500 ms, and at 250 ms images 0 and 1 are
		/// available. With zero images, Completed fires at once on the pool thread, possibly before
		/// any handler is attached.
		/// </summary>
		public FakeFalconIntermediateImages(int nImages, Size imgSize)
		{
			_numImages = nImages;
			_imageSize = imgSize;
			HasFailures = false;
			StartFakeDelayedImageAdding();
		}

		private void StartFakeDelayedImageAdding()
		{
			ThreadPool.QueueUserWorkItem(delegate
			{
				while (_imageCounter < _numImages)
				{
					Thread.Sleep(ImageCreationDelay);
					Interlocked.Increment(ref _imageCounter);
				}
				Completed(this, new EventArgs());
			});
		}

		public string StorageLocation => "(Generated Fake Images)";

		public void AddRawFile(string fileName)
		{
		}
	}
}
