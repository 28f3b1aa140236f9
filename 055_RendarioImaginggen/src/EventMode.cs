/*
 * Values for Subscribe's mode argument, which defaults to RawImage_Asynchronous.
 */
namespace Rendario.Imaging.gen;

public enum EventMode
{
    RawImage_Synchronous = 0,
    RawImage_Asynchronous = 1,
}
