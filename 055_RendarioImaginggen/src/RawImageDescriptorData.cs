/*
 * Lays out seven 4-byte fields in declaration order with Pack = 4, so the struct is 28 bytes, with
 * Encoding in the fourth slot at byte 12.
 */
namespace Rendario.Imaging.gen;

using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct RawImageDescriptorData
{
  public int Width;

  public int Height;

  public int Bits;

  [ComAliasName("Rendario.Imaging.gen.RawImageEncoding")]
  public RawImageEncoding Encoding;

  public int Offset;

  public int Stride_x;

  public int Stride_y;
}
