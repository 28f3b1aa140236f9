/*
 * Gives synchronous the value 0 and asynchronous the value 1. The name RawImage_Asynchronous also
 * appears as EventMode's default in Subscribe.
 */
namespace Rendario.Imaging.gen;

using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

public enum __MIDL___MIDL_itf_RawImage_0000_0008_0001
{
  RawImage_Synchronous = 0,

  RawImage_Asynchronous = 1
}
