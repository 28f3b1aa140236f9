/*
 * Translates access types between the SAL enum and the object model's enum in both directions: SAL
 * Write is read-write, Read is read-only and WriteOnly is write-only.
 */
using Rendario.Applications.SAL.Infrastructure;
using RENDARIO                               = Common; // rename to avoid name confusion with namespace Rendario

namespace Rendario.Applications.SAL.Infrastructure
{
  public static class ConvertAccessType
  {
    public static RENDARIO.enAccessType ToObjectModel(AccessType type)
    {
      switch (type)
      {
        case AccessType.Write:
          return RENDARIO.enAccessType.eatRW;

        case AccessType.Read:
          return RENDARIO.enAccessType.eatR;

        case AccessType.WriteOnly:
          return RENDARIO.enAccessType.eatW;
      }
      // Any other SAL value, such as Unknown, yields the out-of-range value -1 instead of
      // throwing.
      return (RENDARIO.enAccessType)(-1);
    }

    public static AccessType ToSAL(RENDARIO.enAccessType type)
    {
      switch (type)
      {
        case RENDARIO.enAccessType.eatR:
          return AccessType.Read;

        case RENDARIO.enAccessType.eatRW:
          return AccessType.Write;

        case RENDARIO.enAccessType.eatW:
          return AccessType.WriteOnly;
      }
      // Unmapped object model values fall back to Unknown.
      return AccessType.Unknown;
    }
   }
}
