/*
 * Immutable pair of a method name and its parameter count, both set once in the constructor.
 */
namespace Raldano.Rpc
{
    public class MethodSignature
    {
        public MethodSignature(string methodName, int numberOfParameters)
        {
            MethodName = methodName;
            NumberOfParameters = numberOfParameters;
        }

        public string MethodName { get; }

        public int NumberOfParameters { get; }
    }
}
