/*
 * Declares an empty internal class with no members or base type.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.GasInjection
{
    class ParameterInteger
    {
    }
}
