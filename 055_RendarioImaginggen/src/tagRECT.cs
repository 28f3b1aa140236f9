/*
 * Four sequential ints, left, top, right and bottom, for 16 bytes. The image, stub and write
 * accessor methods take it by reference.
 */
namespace Rendario.Imaging.gen;

using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct tagRECT
{
  public int left;

  public int top;

  public int right;

  public int bottom;
}
