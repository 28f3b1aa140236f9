/*
 * Repeats RawImageEncoding member for member, with the same names and the same values from 0 to
 * 17, but as a separate type, so a value of one needs a cast to become the other.
 */
namespace Rendario.Imaging.gen;

using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

public enum __MIDL___MIDL_itf_RawImage_0000_0009_0001
{
  RawImage_Unsigned = 0,

  RawImage_Signed = 1,

  RawImage_Float = 2,

  RawImage_RGB = 3,

  RawImage_RGBA = 4,

  RawImage_BGR = 5,

  Reserved3 = 6,

  Reserved4 = 7,

  RawImage_Data = 8,

  Reserved1 = 9,

  RawImage_Complex_Float = 10,

  Reserved2 = 11,

  RawImage_Complex_Float_Half_Even = 12,

  RawImage_BGRA = 13,

  RawImage_Float_Vector2D = 14,

  RawImage_Float_Vector3D = 15,

  RawImage_Float_Vector4D = 16,

  RawImage_Complex_Float_Half_Odd = 17
}
