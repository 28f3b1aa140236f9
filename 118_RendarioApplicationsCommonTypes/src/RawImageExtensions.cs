using Rendario.Imaging;
using System;
using Encoding = Rendario.Imaging.RawImage.Encoding;

namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// Class with extension methods for <see cref="RawImage"/>.
    /// </summary>
    public static class RawImageExtensions
    {
        /// <summary>
        /// Call a function and immediately Dispose afterwards. Extension method.
        /// </summary>
        /// <param name="inputImage">The input image.</param>
        /// <param name="function">The function to call on the input image before disposing the input image.</param>
        /// <returns>The result of the function call.</returns>
        public static RawImage CallAndDispose(this RawImage inputImage, Func<RawImage, RawImage> function)
        {
            // The input is disposed even when the function throws, so the caller must not use
            // inputImage after this call.
            using (inputImage)
            {
                return function(inputImage);
            }
        }

        /// <summary>
        /// Convert a rawImage with unsigned int data type to unsigned short data type.
        /// </summary>
        /// <param name="rawImage">Raw image to be converted.</param>
        /// <returns>Converted raw image with unsigned short data type.</returns>
        public static RawImage ConvertUnsignedIntToUnsignedShort(RawImage rawImage)
        {
            using (RIPL ripl = new RIPL())
            {
                //For large raw image with max pixel value is around 65535,
                //both 16 and 8 bit raw image are showing saturated after afterConversion.
                //In this case, convert original data to values between 0 and 255 (for 8 bit)
                //or 0 and 65535 (for 16 bit), here we use 16 bit conversion.
                double inputMin = ripl.Statistics.Minimum(rawImage);
                // inputMax holds the range (max minus min), not the maximum, because the minimum
                // is subtracted before the check.
                double inputMax = ripl.Statistics.Maximum(rawImage) - inputMin;
                double twoBytes = 65535;
                // When the range fits in 16 bits, only the offset is removed and no scaling takes
                // place.
                if (inputMax < twoBytes)
                {
                    // Subtracting the minimum makes the smallest pixel 0, so a range of 1000 to
                    // 5000 becomes 0 to 4000.
                    using (RawImage scaledImage = ripl.Basic.Subtract(rawImage, inputMin))
                    { return ripl.Conversions.Cast(scaledImage, 2 * 8, Encoding.UnsignedInt); }
                }
                else
                {
                    using (RawImage scaledImage = ripl.Basic.Subtract(rawImage, inputMin))
                    {
                        // The multiplier squeezes the range into 0 to 65535: a range of 131070
                        // gives 2, so every value is halved.
                        double multiplier = inputMax / twoBytes;
                        // A range of exactly 65535 takes this branch with a multiplier of 1, so
                        // the divide leaves the values unchanged.
                        using (RawImage outputImage = ripl.Basic.Divide(scaledImage, multiplier))
                        { return ripl.Conversions.Cast(outputImage, 2 * 8, Encoding.UnsignedInt); }
                    }
                }
            }
        }
    }
}
