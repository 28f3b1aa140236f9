using Rendario.Imaging;

namespace Rendario.Applications.Common.Types
{
	/// <summary>
	/// Loads and saves raw images, as <see cref="ImageFileWrapper"/> does through the imaging library's readers and writers.
	/// </summary>
	public interface IImageFileWrapper
	{
		RawImage Load(string fileName);

		void Save(string fileName, RawImage image);
	}
}
