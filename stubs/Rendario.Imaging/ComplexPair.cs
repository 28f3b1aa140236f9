// Stand-in for the complex pixel of the outside imaging library: a real and an imaginary float, as a COMPLEX_PAIR image stores them.
namespace Rendario.Imaging
{
    internal struct ComplexPair
    {
        public float Real;
        public float Imaginary;
    }
}
