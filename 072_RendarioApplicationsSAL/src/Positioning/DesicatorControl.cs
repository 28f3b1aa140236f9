/*
 * Defines the stage centre X and Y control items as Length-valued floats, each bound to the object
 * model by the name it is given. PositioningOptions returns values of these interfaces through its
 * StageCenterX and StageCenterY properties.
 */
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
  internal class StageCenterX : ObjectModelControlItemFloat<Rendario.Common.Quantities.Length>, IStageCenterX
  {
    public StageCenterX(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
  }

  internal class StageCenterY : ObjectModelControlItemFloat<Rendario.Common.Quantities.Length>, IStageCenterY
  {
    public StageCenterY(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
  }
}
