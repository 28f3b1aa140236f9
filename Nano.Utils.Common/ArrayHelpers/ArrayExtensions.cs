// Nano.Utils.Common.ArrayHelpers: array helpers that the mineral libraries call; no part holds them.
namespace Nano.Utils.Common.ArrayHelpers
{
    public static class ArrayExtensions
    {
        public static void Fill(this byte[,,] array, byte value)
        {
            for (var i = 0; i < array.GetLength(0); i++)
                for (var j = 0; j < array.GetLength(1); j++)
                    for (var k = 0; k < array.GetLength(2); k++)
                        array[i, j, k] = value;
        }

        public static bool IsEveryElementEqualTo255(this byte[,,] array)
        {
            foreach (var b in array)
            {
                if (b != 255) return false;
            }

            return true;
        }

        /// <summary>
        /// Adds toAdd into accumulator element by element; both must have the same length.
        /// </summary>
        public static void ElementWiseAdd(this long[] accumulator, long[] toAdd)
        {
            if (accumulator.Length != toAdd.Length)
                throw new System.ArgumentException("Arrays must have the same length", nameof(toAdd));

            for (var i = 0; i < accumulator.Length; i++)
                accumulator[i] += toAdd[i];
        }
    }
}
