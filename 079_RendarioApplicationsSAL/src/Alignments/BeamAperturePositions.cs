/*
 * Wraps a named object-model object as a two-dimensional parameter table and forwards index
 * lookups and output writes to it. Each call fetches the table interface again through the base
 * class's GetOMObject, so no table reference is kept between calls.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    public class BeamAperturePositions : ObjectModelObject, IBeamAperturePositions
    {

        #region Constructors
        /// <summary>
        /// A complex object created from Parameter tables of etc_aperture with same parameter table indices
        /// </summary>
        public BeamAperturePositions(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
        #endregion

        #region IBeamAperturePositions Members

        /// <summary>
        /// Forwards the I-axis index lookup to the table. Because inputValueI is passed by ref, the
        /// table call can also change the caller's variable.
        /// </summary>
        public void GetIndexI(ref double inputValueI, out int indexI)
        {
            Rendario.XT.Common.gen.IParameterTable2D2D pt2d2d = this.GetOMObject<Rendario.XT.Common.gen.IParameterTable2D2D>();
            pt2d2d.GetIndexI(ref inputValueI, out indexI);
        }

        public void SetOutputValue(int indexI, int indexJ, double outputValueX, double outputValueY)
        {
            Rendario.XT.Common.gen.IParameterTable2D2D pt2d2d = this.GetOMObject<Rendario.XT.Common.gen.IParameterTable2D2D>();
            pt2d2d.SetOutputValue(indexI, indexJ, outputValueX, outputValueY);
        }

        #endregion
    }
}
