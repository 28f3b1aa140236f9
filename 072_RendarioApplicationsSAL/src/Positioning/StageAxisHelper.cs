using Rendario.Applications.SAL.Exceptions;

namespace Rendario.Applications.SAL.Positioning
{
  class StageAxisHelper
  {
    #region Public Functions

    /// <summary>
    /// Converts the server mask to SAL. The tilt and rotation bits are swapped, and all other bits
    /// pass straight through. Bits not listed are dropped.
    /// </summary>
    public static StageAxisMask GetAxisMask(int serverAxisMask)
    {
      // 1 -> mask X 
      // 2 -> mask Y
      // 4 -> mask Z
      // 8 -> mask Tilt
      // 16 -> mask Rotation
      // 32 -> mask Aperture
      // etc...
      StageAxisMask axisMask = StageAxisMask.NotSpecified;

      if ((serverAxisMask & (int)StageAxisMask.PositionXAxisBit) == (int)StageAxisMask.PositionXAxisBit)
        axisMask |= StageAxisMask.PositionXAxisBit;

      if ((serverAxisMask & (int)StageAxisMask.PositionYAxisBit) == (int)StageAxisMask.PositionYAxisBit)
        axisMask |= StageAxisMask.PositionYAxisBit;

      if ((serverAxisMask & (int)StageAxisMask.PositionZAxisBit) == (int)StageAxisMask.PositionZAxisBit)
        axisMask |= StageAxisMask.PositionZAxisBit;

      // Swap: the server rotation bit becomes SAL tilt.
      if ((serverAxisMask & (int)StageAxisMask.RotationAxisBit) == (int)StageAxisMask.RotationAxisBit)
        axisMask |= StageAxisMask.TiltAxisBit;
    
      // Swap: the server tilt bit becomes SAL rotation.
      if ((serverAxisMask & (int)StageAxisMask.TiltAxisBit) == (int)StageAxisMask.TiltAxisBit)
        axisMask |= StageAxisMask.RotationAxisBit;

      if ((serverAxisMask & (int)StageAxisMask.ApertureAxisBit) == (int)StageAxisMask.ApertureAxisBit)
        axisMask |= StageAxisMask.ApertureAxisBit;

      return axisMask;
    }

    /// <summary>
    /// Reverse conversion. For example, SAL X plus tilt gives a server mask of 1 + 16 = 17.
    /// </summary>
    public static int GetServerAxisMask(StageAxisMask axisMask)
    {
      // When converting from XT Gui/Server to SAL, need to swap the ROTATION bit and
      // the TILT bit in the A.
      //
      // 1 -> mask X 
      // 2 -> mask Y
      // 4 -> mask Z
      //Stage X center turns into 1, Stage Y center 2, stage Z center becomes 4, A center 16, B center 8, aperture center 32
      int serverAxisMask = 0;

      // X
      if ((axisMask & StageAxisMask.PositionXAxisBit) == StageAxisMask.PositionXAxisBit)
        serverAxisMask |= 1;

      // Y
      if ((axisMask & StageAxisMask.PositionYAxisBit) == StageAxisMask.PositionYAxisBit)
        serverAxisMask |= 2;

      // Z
      if ((axisMask & StageAxisMask.PositionZAxisBit) == StageAxisMask.PositionZAxisBit)
        serverAxisMask |= 4;

      // TILT as ROTATION
      if ((axisMask & StageAxisMask.TiltAxisBit) == StageAxisMask.TiltAxisBit)
        serverAxisMask |= 16;

      // ROTATION as TILT
      if ((axisMask & StageAxisMask.RotationAxisBit) == StageAxisMask.RotationAxisBit)
        serverAxisMask |= 8;

      // Aperture
      if ((axisMask & StageAxisMask.ApertureAxisBit) == StageAxisMask.ApertureAxisBit)
        serverAxisMask |= 32;

      return serverAxisMask;
    }

    #endregion
  }
}
