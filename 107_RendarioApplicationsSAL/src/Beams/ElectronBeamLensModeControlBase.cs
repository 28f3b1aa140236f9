/*
 * Keeps an electron beam lens mode in memory, starting at Optimal. The constructor ignores its
 * session and name, and AvailableModes builds a new list of Optimal and Manual on every read. The
 * LensMode setter accepts only values in that list and silently ignores any other mode, leaving
 * the previous one in place.
 */
using Rendario.Applications.SAL.Infrastructure;
using System.Collections.Generic;
using System.Linq;

namespace Rendario.Applications.SAL.Beams
{
    internal class ElectronBeamLensModeControlBase : IElectronBeamLensModeControl
    {
        private ElectronBeamLensMode lensMode;

        public ElectronBeamLensModeControlBase(ISessionInformation sessionInfo, string objectModelObjectName)
        {
            this.lensMode = ElectronBeamLensMode.Optimal;
        }

        public IList<ElectronBeamLensMode> AvailableModes
        {
            get
            {
                // A fresh list each time means callers that modify the returned list do not change
                // what the setter accepts.
                return new List<ElectronBeamLensMode>()
                {
                    ElectronBeamLensMode.Optimal,
                    ElectronBeamLensMode.Manual,
                };
            }
        }

        public ElectronBeamLensMode LensMode
        {
            get
            {
                return lensMode;
            }
            set
            {
                if (this.AvailableModes.Contains(value))
                {
                    this.lensMode = value;
                }
            }
        }

        public bool IsAvailable
        {
            get
            {
                return true;
            }
        }
    }
}
