using Rendario.Imaging;
using Rendario.Imaging.IO;

namespace Rendario.Applications.Common.Types
{
	/// <summary>
	/// Provides a wrapper around instances of Rendario.Imaging.IO.ImageFileReader and Rendario.Imaging.IO.ImageFileWriter
	/// </summary>
	public class ImageFileWrapper : IImageFileWrapper
	{
		/// <summary>
		/// Loads an image from an image file to memory.
		/// </summary>
		/// <param name="fileName"> Path to image file. </param>
		/// <returns> Instance of RawImage containing the image data. </returns>
		public RawImage Load(string fileName)
		{
			// Ownership of the returned image passes to the caller, who must dispose it to free
			// its native memory.
			return ImageFileReader.Load(fileName);
		}

		/// <summary>
		/// Saves an image to an image file.
		/// </summary>
		/// <param name="fileName"> Path to image fiile to be created. If it already exists, will be overwritten. </param>
		/// <param name="image"> Instance of RawImage containing the image to be saved. </param>
		public void Save(string fileName, RawImage image)
		{
			// The image is not disposed here; the caller keeps ownership after saving.
			ImageFileWriter.Save(fileName, image);
		}
	}
}
