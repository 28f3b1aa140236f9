/*
 * Delegate matching the signature of OnImageUpdate, taking an IRectangle. ComVisible(false) keeps
 * it hidden from COM.
 */
namespace Rendario.Imaging.gen;

using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[ComVisible(false)]
public delegate void _IRawImageEvents_OnImageUpdateEventHandler([In][MarshalAs(UnmanagedType.Interface)] IRectangle pDirty);
