/*
 * Two 4-byte ints laid out sequentially, x then y, for 8 bytes in all.
 */
namespace Rendario.Imaging.gen;

using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct tagPOINT
{
  public int x;

  public int y;
}
