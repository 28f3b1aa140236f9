namespace Rendario.Applications.SAL
{
   using System;
   using System.Drawing;
   using System.Windows;

   /// <summary>
   /// Helper for converting a relative reduced area into pixel coordinates
   /// </summary>
   public static class ReducedAreaHelper
   {
      /// <summary>
      /// Gets the reduced area in pixels of the given image size.
      /// </summary>
      /// <param name="imageSize">Image size in pixels</param>
      /// <param name="rectangle">Reduced area relative to the image size</param>
      /// <returns>Reduced area in pixels; empty rectangle if <paramref name="rectangle"/> is empty</returns>
      public static Rectangle GetPixelReducedArea(ScanResolution imageSize, Rect rectangle)
      {
         // The rounding mode follows the connected server version, so the same relative area can
         // give pixels one apart on different servers.
         if (NewRoundingIsUsed())
         {
            return GetPixelReducedAreaNew(imageSize, rectangle);
         }

         return GetPixelReducedAreaOld(imageSize, rectangle);
      }

      /// <summary>
      /// Determines whether the connected microscope server rounds the reduced area edges.
      /// </summary>
      /// <returns><c>true</c> if the server rounds; <c>false</c> if it truncates</returns>
      private static bool NewRoundingIsUsed()
      {
         // With no microscope connected the truncating conversion is used.
         IMicroscope microscope = Microscope.GetMicroscopeInterface();
         if (microscope == null)
         {
            return false;
         }

         Version serverVersion = microscope.InstrumentServices.InstrumentInfo.ServerVersion;
         int major = serverVersion.Major;
         int minor = serverVersion.Minor;
         int build = serverVersion.Build;

         switch (major)
         {
            case 17:
               // Within 17.0 to 17.9, versions up to 17.2.1 truncate and 17.2.2 or later round.
               if (minor >= 0 && minor < 10)
               {
                  if (minor < 2 || (minor == 2 && build <= 1))
                  {
                     return false;
                  }

                  if (minor >= 2)
                  {
                     return true;
                  }
               }
               else if (minor >= 10 && minor < 20)
               {
                  return false;
               }
               else if (minor >= 20 && minor < 30)
               {
                  return true;
               }

               break;
            case 18:
               if (minor >= 0 && minor < 10)
               {
                  // For 18.0 to 18.9, rounding starts at 18.3; 18.10 and anything from 18.20 up
                  // truncate.
                  return minor >= 3;
               }

               if (minor >= 11 && minor < 20)
               {
                  return true;
               }

               break;
            case 20:
               return false;
            case 24:
               return true;
            case 26:
               return true;
            default:
               // Unlisted major versions truncate.
               return false;
         }

         return false;
      }

      /// <summary>
      /// Converts the reduced area to pixels by truncating the edges.
      /// </summary>
      /// <param name="imageSize">Image size in pixels</param>
      /// <param name="rectangle">Reduced area relative to the image size</param>
      /// <returns>Reduced area in pixels</returns>
      private static Rectangle GetPixelReducedAreaOld(ScanResolution imageSize, Rect rectangle)
      {
         if (rectangle.IsEmpty)
         {
            return Rectangle.Empty;
         }

         // Casting to int truncates toward zero, e.g. width 1000 times 0.2555 gives 255.
         int left = (int)(imageSize.Width * rectangle.Left);
         int top = (int)(imageSize.Height * rectangle.Top);
         int right = (int)(imageSize.Width * rectangle.Right);
         int bottom = (int)(imageSize.Height * rectangle.Bottom);
         // Width and height come from the converted edges, not from the relative size, so the
         // right and bottom edges stay where they are on their own.
         return new Rectangle(left, top, right - left, bottom - top);
      }

      /// <summary>
      /// Converts the reduced area to pixels by rounding the edges away from zero.
      /// </summary>
      /// <param name="imageSize">Image size in pixels</param>
      /// <param name="rectangle">Reduced area relative to the image size</param>
      /// <returns>Reduced area in pixels</returns>
      private static Rectangle GetPixelReducedAreaNew(ScanResolution imageSize, Rect rectangle)
      {
         if (rectangle.IsEmpty)
         {
            return Rectangle.Empty;
         }

         // A midpoint rounds up, e.g. width 1000 times 0.2555 gives 255.5 and so 256, where
         // truncation gives 255.
         int left = (int)Math.Round(imageSize.Width * rectangle.Left, MidpointRounding.AwayFromZero);
         int top = (int)Math.Round(imageSize.Height * rectangle.Top, MidpointRounding.AwayFromZero);
         int right = (int)Math.Round(imageSize.Width * rectangle.Right, MidpointRounding.AwayFromZero);
         int bottom = (int)Math.Round(imageSize.Height * rectangle.Bottom, MidpointRounding.AwayFromZero);
         // Size is taken from the rounded edges, so each edge rounds independently of the others.
         return new Rectangle(left, top, right - left, bottom - top);
      }
   }
}
