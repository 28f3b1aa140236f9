/*
 * Declares the image operations in two styles: the ref methods hand their result back through the
 * caller's variable, and the others return it.
 */
using System.Drawing;
using Rendario.Imaging;

namespace Rendario.Applications.Common.Types
{
	/// <summary>
	/// The image processing that <see cref="ImageProcessingProxy"/> hands on to RIPL.
	/// </summary>
	public interface IImageProcessingProxy
	{
		void Rebin(ref RawImage inputImage, int binSize);

		void Threshold(ref RawImage inputImage, int lowLimit, double lowValue, int highLimit, double highValue);

		void Erode3x3(ref RawImage inputImage);

		void Scale(ref RawImage inputImage, Size size);

		void Add(ref RawImage inputImage, double d);

		/// <summary>
		/// The result comes back through recodedImage; inputImage is passed by value.
		/// </summary>
		void Cast(ref RawImage recodedImage, RawImage inputImage);

		RawImage Scale(RawImage input, Size desiredSize);

		void Paste(RawImage targetImage, RawImage sourceImage, Point pastePosition);

		RawImage Copy(RawImage image, Rectangle rectangle);

		RawImage Rotate(RawImage image, double angle);

		RawImage Normalize(RawImage inputImage, double low, double high);

		RawImage Recode(RawImage inputImage, int bits, RawImage.Encoding encoding);
	}
}
