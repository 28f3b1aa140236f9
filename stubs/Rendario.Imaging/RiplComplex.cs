// Stand-in for the complex-image operations of the outside imaging library's RIPL: the modulus.
namespace Rendario.Imaging
{
    public class RiplComplex
    {
        /// <summary>
        /// A 32-bit float image of |z| of each complex pixel.
        /// </summary>
        public RawImage Modulus(RawImage image)
        {
            var result = new RawImage(image.Size, RawImage.Encoding.Float, 32, RawImage.Access.ReadWrite);
            using (var reader = image.GetReadAccess<ComplexPair>())
            {
                for (int y = 0; y < image.Size.Height; y++)
                {
                    for (int x = 0; x < image.Size.Width; x++)
                    {
                        var value = reader[y, x];
                        result[x, y] = System.Math.Sqrt(value.Real * value.Real + value.Imaginary * value.Imaginary);
                    }
                }
            }

            return result;
        }
    }
}
