using Rendario.Applications.SAL;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Infrastructure
{
	/// <summary>
	/// Easy access to convert between the microscope specific access type and the ObjectModel one.
	/// </summary>
    public static class ConvertAccessType
    {
        /// <summary>
        /// Converts the SAL access type to the ObjectModel version.
        /// </summary>
        public static enAccessType ToObjectModel(Applications.SAL.AccessType type)
        {
            switch (type)
            {
                case Applications.SAL.AccessType.none:
                    return enAccessType.atNone;
                case Applications.SAL.AccessType.read:
                    return enAccessType.atRead;
                case Applications.SAL.AccessType.write:
                    return enAccessType.atWrite;
                default:
                    // There is no enAccessType member for readWrite or other values, so they
                    // become -1, outside the named members.
                    return (enAccessType) (-1);
            }
        }

        /// <summary>
        /// Converts the ObjectModel access type to the SAL version.
        /// </summary>
        public static Applications.SAL.AccessType ToSAL(enAccessType type)
        {
            switch (type)
            {
                case enAccessType.atNone:
                    return Applications.SAL.AccessType.none;
                case enAccessType.atRead:
                    return Applications.SAL.AccessType.read;
                case enAccessType.atWrite:
                    return Applications.SAL.AccessType.write;
                default:
                    // Any value outside the three named members, including -1, maps to readWrite,
                    // so converting -1 back does not return the original AccessType.
                    return Applications.SAL.AccessType.readWrite;
            }
        }
    }
}
