/*
 * Marker exception that ClientPhysicalStreamBase turns into the ElementNotAvailable stop reason.
 */
using System;

namespace Raldano.Rpc
{
   internal class ElementNotAvailableException : Exception
   {
      public ElementNotAvailableException()
      {
      }
   }
}
