using System;

namespace Rendario.Types
{
  /// <summary>
  /// A width and a height as lengths.
  /// </summary>
  [Serializable]
  public class SizeLength
  {
    public SizeLength(Length width, Length height)
    {
      Width = width ?? Length.Zero;
      Height = height ?? Length.Zero;
    }

    public Length Width { get; }

    public Length Height { get; }

    /// <summary>
    /// The point at the far corner of the size: X is the width and Y the height.
    /// </summary>
    public static explicit operator PointLength(SizeLength value)
    {
      return value == null ? null : new PointLength(value.Width, value.Height);
    }
  }
}
