/*
 * Reads and writes the selected aperture through an integer object-model control, converting
 * between the object model's 1-based numbering and the 0-based indices callers use. Before a write
 * it waits for the control to become controllable; if that wait fails, it asks the shared
 * AperturesHome item to home the apertures. COM failures come back as SALBeamsException.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    internal class ApertureSelected
    {
        private ObjectModelControlItemInteger apertureIndexObject;
        private AperturesHome aperturesHomedControl;
        private const int waitForControllableTimeout = 3;

        internal ApertureSelected(ISessionInformation sessionInfo, string apertureIndexObjectName, AperturesHome aperturesHomedControl)
        {
            apertureIndexObject = new ObjectModelControlItemInteger(sessionInfo, apertureIndexObjectName);
            this.aperturesHomedControl = aperturesHomedControl;
        }

        internal void SetIndex(int apertureIndex)
        {
            // The lock serializes concurrent SetIndex calls on one instance, so the
            // controllability wait, any homing and the write are not interleaved; GetIndex does
            // not take it.
            lock (this)
            {
                //Aperture is ranged from 1....n but rest of SAL is 0 .... n-1
                int objectModelIndex = apertureIndex + 1;
                try
                {
                    MakeApertureControllable();
                    // This write happens after MakeApertureControllable returns, even when homing
                    // was the fallback, because no second wait is made. For example, caller index
                    // 2 is written as 3.
                    apertureIndexObject.TargetValue = objectModelIndex;
                }
                catch (System.Runtime.InteropServices.COMException e)
                {
                    throw new SALBeamsException($"Cannot set aperture with index {objectModelIndex}", e);
                }
            }
        }

        internal int GetIndex()
        {
            try
            {
                //Aperture is ranged from 1....n but rest of SAL is 0 .... n-1
                int apertureIndex = apertureIndexObject.ActualValue - 1;

                // An actual value of 0 becomes -1 here and is reported as no aperture set; an
                // actual value of 4 returns 3.
                if (apertureIndex < 0)
                    throw new SALBeamsException("No aperture is set");

                return apertureIndex;
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throw new SALBeamsException("Cannot get aperture index", e);
            }
        }

        private void MakeApertureControllable()
        {
            // Homing is tried only when the control stays uncontrollable past the timeout and the
            // homing item reports itself available.
            if (!apertureIndexObject.WaitForControllable(waitForControllableTimeout))
            {
                SalLogger.Log("Aperture is not controllable after delay");
                try
                {
                    if (aperturesHomedControl.IsAvailable)
                        aperturesHomedControl.HomeApertures();
                }
                catch (System.Runtime.InteropServices.COMException e)
                {
                    throw new SALBeamsException("Aperture is not controllable", e);
                }
            }
        }
    }
}
