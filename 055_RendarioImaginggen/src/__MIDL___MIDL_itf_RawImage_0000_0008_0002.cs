/*
 * Three int values for read-only, single-writer and multiple-writer access, numbered 0 to 2.
 */
namespace Rendario.Imaging.gen;

using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

public enum __MIDL___MIDL_itf_RawImage_0000_0008_0002
{
  RawImage_ReadOnly = 0,

  RawImage_SingleWriter = 1,

  RawImage_MultipleWriters = 2
}
