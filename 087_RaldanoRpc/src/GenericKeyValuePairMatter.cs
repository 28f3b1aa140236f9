/*
 * Pairs a key and a value, both held as generic values.
 */
namespace Raldano.Rpc
{
    public class GenericKeyValuePairMatter
    {
        public GenericValue Key { get; set; }

        public GenericValue Value { get; set; }
    }
}
