using Rendario.Imaging;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace Rendario.Applications.Common.Types
{
	/// <summary>
	/// Provides wrapping functions for RIPL functions. Useful because RawImage is a disposable, native type, which means
	/// we can use this service to handle allocating and freeing the memory rather than asking the user to do it.
	/// </summary>
	public class ImageProcessingProxy : IImageProcessingProxy
	{
		/// <summary>
		/// Rebins an image.
		/// </summary>
		/// <param name="inputImage"> Image to be rebinned. </param>
		/// <param name="binSize"> Rebinning factor. </param>
		public virtual void Rebin(ref RawImage inputImage, int binSize)
		{
			// The ref parameter is replaced by the rebinned result, and the old image is disposed
			// by CallAndDispose, so the caller must not keep any other reference to the original
			// image.
			using (var RIPL = new RIPL())
				inputImage = inputImage.CallAndDispose(img => RIPL.Geometric.Rebin(img, binSize));
		}

		/// <summary>
		/// Thresholds an image.
		/// </summary>
		/// <param name="inputImage"> The image. </param>
		/// <param name="lowLimit"> Values below this will be replaced with the lowValue value. </param>
		/// <param name="lowValue"> Replacement value for values below lowLimit. </param>
		/// <param name="highLimit"> Values above this will be replaced with highValue. </param>
		/// <param name="highValue"> Replacement value for values above highLimit. </param>
		public virtual void Threshold(ref RawImage inputImage, int lowLimit, double lowValue, int highLimit, double highValue)
		{
			// Same ownership rule as Rebin: the incoming image is disposed and the reference now
			// points to the thresholded result.
			using (var RIPL = new RIPL())
				inputImage = inputImage.CallAndDispose(img => RIPL.Basic.Threshold(img, lowLimit, lowValue, highLimit, highValue));
		}

		/// <summary>
		/// Performs a 3x3 erode operation on an image.
		/// </summary>
		/// <param name="inputImage"> The image. </param>
		public virtual void Erode3x3(ref RawImage inputImage)
		{
			// The incoming image is disposed and replaced by the eroded result.
			using (var RIPL = new RIPL())
				inputImage = inputImage.CallAndDispose(img => RIPL.Morphology.Erode3x3(img));
		}

		/// <summary>
		/// Scales an image to a different size.
		/// </summary>
		/// <param name="inputImage"> The image. </param>
		/// <param name="size"> The final size. </param>
		public virtual void Scale(ref RawImage inputImage, Size size)
		{
			// The in-place overload disposes the incoming image; the overload returning a new
			// image below leaves the input alive.
			using (var RIPL = new RIPL())
				inputImage = inputImage.CallAndDispose(img => RIPL.Geometric.Scale(img, size));
		}

		/// <summary>
		/// Adds a fixed value to every pixel in an image.
		/// </summary>
		/// <param name="inputImage"> The image. </param>
		/// <param name="d"> The value. </param>
		public virtual void Add(ref RawImage inputImage, double d)
		{
			// The incoming image is disposed and replaced by the result with the value added.
			using (var RIPL = new RIPL())
				inputImage = inputImage.CallAndDispose(img => RIPL.Basic.Add(img, d));
		}

		/// <summary>
		/// Casts an image to a new type.
		/// </summary>
		/// <param name="recodedImage"> The result of the cast. </param>
		/// <param name="inputImage"> The incoming image. </param>
		public virtual void Cast(ref RawImage recodedImage, RawImage inputImage)
		{
			// Unlike the other ref methods, recodedImage is not reassigned and inputImage is not
			// disposed; both remain owned by the caller.
			using (var RIPL = new RIPL())
				RIPL.Conversions.Cast(recodedImage, inputImage);
		}

		/// <summary>
		/// Scales an image to a different size.
		/// </summary>
		/// <param name="input"> The image. </param>
		/// <param name="desiredSize"> The desired new size. </param>
		public virtual RawImage Scale(RawImage input, Size desiredSize)
		{
			// The input stays owned by the caller; the returned image is a new object the caller
			// must also dispose.
			using (var RIPL = new RIPL())
				return RIPL.Geometric.Scale(input, desiredSize);
		}

		/// <summary>
		/// Pastes one image onto another.
		/// </summary>
		/// <param name="targetImage"> The image to paste onto. </param>
		/// <param name="sourceImage"> The image pasted onto targetImage. </param>
		/// <param name="pastePosition"> The location of the top-left corner of sourceImage desired on targetImage. </param>
		public virtual void Paste(RawImage targetImage, RawImage sourceImage, Point pastePosition)
		{
			// Neither image is disposed; targetImage is written to directly and stays with the
			// caller.
			using (var RIPL = new RIPL())
				RIPL.Conversions.Paste(targetImage, sourceImage, pastePosition);
		}

		/// <summary>
		/// Copies a section of a source image to a new image.
		/// </summary>
		/// <param name="image"> The source image. </param>
		/// <param name="rectangle"> The region to copy. </param>
		public virtual RawImage Copy(RawImage image, Rectangle rectangle)
		{
			// The caller owns and must dispose both the source and the returned copy.
			using(var RIPL = new RIPL())
				return RIPL.Conversions.Copy(image, rectangle);
		}

		/// <summary>
		/// Rotates an image by a given angle.
		/// </summary>
		/// <param name="image"> The image. </param>
		/// <param name="angle"> The angle to rotate the image, in degrees. Rotation is counter-clockwise. </param>
		/// <remarks> Stage rotation is positive counter-clockwise, by convention. </remarks>
		public virtual RawImage Rotate(RawImage image, double angle)
		{
			// The input is not disposed; the caller must dispose both it and the rotated result.
			using (var RIPL = new RIPL())
				return RIPL.Geometric.Rotate(image, angle);
		}

		/// <summary>
		/// Normalizes an image to the range [low,high].
		/// </summary>
		/// <param name="inputImage"> The input image. </param>
		/// <param name="low"> The low value. </param>
		/// <param name="high"> The high value. </param>
		public virtual RawImage Normalize(RawImage inputImage, double low, double high)
		{
			// The input is left alive; the normalized result is a separate image for the caller to
			// dispose.
			using (var RIPL = new RIPL())
				return RIPL.Basic.Normalize(inputImage, low, high);
		}

		/// <summary>
		/// Changes an image to a different encoding.
		/// </summary>
		/// <param name="inputImage"> The incoming image to have its encoding changed </param>
		/// <param name="bits"> The incoming image value "depth", typically 0, 1, 2, 4, 8, or 16. </param>
		/// <param name="encoding"> The desired encoding enum. </param>
		public virtual RawImage Recode(RawImage inputImage, int bits, RawImage.Encoding encoding)
		{
			// The input is not disposed; both the input and the recoded result stay with the
			// caller.
			using (var RIPL = new RIPL())
				return RIPL.Conversions.Recode(inputImage, bits, encoding);
		}
	}
}
