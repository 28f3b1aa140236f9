// Added: the logging feature names that files of this assembly alias (using Features = ...); none of its members is read.
namespace Rendario.Applications.Common.Logging
{
    internal static class Features
    {
    }
}
