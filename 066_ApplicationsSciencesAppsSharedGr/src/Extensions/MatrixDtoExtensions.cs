using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto;
using System.Windows.Media;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Extensions;

/// <summary>
/// Provides extension methods for mapping between matrix message representations.
/// </summary>
/// <remarks>The methods in this static class enable conversion between MatrixMessage and
/// MatrixDto types, as well as between System.Windows.Media.Matrix and MatrixDto. These conversions are useful when
/// exchanging matrix data between different layers or serialization formats. All methods handle null input
/// appropriately by returning null or default values.</remarks>
public static class MatrixDtoExtensions
{
    /// <summary>
    /// Converts a MatrixMessage instance to its MatrixDto representation.
    /// </summary>
    /// <param name="matrixMessage">The MatrixMessage instance to convert. Can be null.</param>
    /// <returns>A MatrixDto instance with values copied from matrixMessage if matrixMessage is not null; otherwise, returns null.</returns>
    public static MatrixDto ToMatrixDto(this MatrixMessage matrixMessage)
    {
        // A null message yields a null DTO rather than an identity matrix, so callers can tell
        // that no transform was sent.
        if (matrixMessage == null)
            return null;

        // All six affine components are copied one to one; the fixed third column of a 2D affine
        // matrix is not transmitted.
        return new MatrixDto
        {
            M11 = matrixMessage.M11,
            M12 = matrixMessage.M12,
            M21 = matrixMessage.M21,
            M22 = matrixMessage.M22,
            OffsetX = matrixMessage.OffsetX,
            OffsetY = matrixMessage.OffsetY
        };
    }

    /// <summary>
    /// Converts a MatrixDto instance to its corresponding MatrixMessage representation.
    /// </summary>
    /// <remarks>If the source object is null, the method returns null. This method is typically used to
    /// serialize or transfer matrix data in a format suitable for message-based communication.</remarks>
    /// <param name="matrixDto">The MatrixDto object to convert. Can be null.</param>
    /// <returns>A MatrixMessage instance containing the same values as the provided MatrixDto.</returns>
    public static MatrixMessage ToMatrixMessage(this MatrixDto matrixDto)
    {
        if (matrixDto == null)
            return null;

        // Field for field the inverse of ToMatrixDto(MatrixMessage), so message, DTO, message
        // round trips keep every value.
        return new MatrixMessage
        {
            M11 = matrixDto.M11,
            M12 = matrixDto.M12,
            M21 = matrixDto.M21,
            M22 = matrixDto.M22,
            OffsetX = matrixDto.OffsetX,
            OffsetY = matrixDto.OffsetY
        };
    }

    /// <summary>
    /// Convert a Matrix object to a MatrixDto object
    /// </summary>
    /// <param name="matrix">The matrix object (nullable)</param>
    /// <returns>An adorned MatrixDto (nullable)</returns>
    public static MatrixDto ToMatrixDto(this Matrix? matrix)
    {
        // An absent Matrix maps to a null DTO, matching the null handling of the message
        // conversions.
        if (!matrix.HasValue)
            return null;

        return new MatrixDto
        {
            M11 = matrix.Value.M11,
            M12 = matrix.Value.M12,
            M21 = matrix.Value.M21,
            M22 = matrix.Value.M22,
            OffsetX = matrix.Value.OffsetX,
            OffsetY = matrix.Value.OffsetY
        };
    }

    /// <summary>
    /// Convert a MatrixDto to a Matrix object
    /// </summary>
    /// <param name="matrixDto">The MatrixDto (nullable)</param>
    /// <returns>The Matrix object (nullable)</returns>
    public static Matrix? ToMatrix(this MatrixDto matrixDto)
    {
        if (matrixDto == null)
            return null;

        // The Matrix is rebuilt from its six components; for example M11 2, M22 2 with offsets 10
        // and 5 gives a 2x scale followed by a translation of (10, 5).
        return new Matrix
        {
            M11 = matrixDto.M11,
            M12 = matrixDto.M12,
            M21 = matrixDto.M21,
            M22 = matrixDto.M22,
            OffsetX = matrixDto.OffsetX,
            OffsetY = matrixDto.OffsetY
        };
    }
}
