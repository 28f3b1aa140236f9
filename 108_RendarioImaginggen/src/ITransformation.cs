using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen
{
    /// <summary>
    /// Represents a graphical coordinate system transformation.
    /// </summary>
    [Guid("9DF00204-25B9-4F79-9F8B-E95796836F1D")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ITransformation
    {
        /// <summary>
        /// Gets an ITransformation that is the inverse of another.
        /// </summary>
        [DispId(1610743820)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Transformation Inverse();

        /// <summary>
        /// Gets an ITransformation that is equal to the cascade of one transformation with another.
        /// </summary>
        /// <param name="pIWith">The second ITransformation in the sequence.</param>
        [DispId(1610743821)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Transformation Multiply(
            [In, MarshalAs(UnmanagedType.Interface)] Transformation pIWith);

        /// <summary>
        /// Transforms coordinates in some local coordinate system using the current ITransformation.
        /// </summary>
        /// <param name="pICoordinate">The original coordinates.</param>
        [DispId(1610743822)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CoordinateFloat Apply(
            [In, MarshalAs(UnmanagedType.Interface)] CoordinateFloat pICoordinate);
    }
}
