// Stand-in for Vector of the Rendario.LinearAlgebra library, which no part holds: a list of doubles that starts as the given number of zeros.
using System.Collections.Generic;

namespace Rendario.LinearAlgebra
{
    public class Vector : List<double>
    {
        public Vector(int length)
            : base(new double[length])
        {
        }

        public Vector(IEnumerable<double> values)
            : base(values)
        {
        }
    }
}
