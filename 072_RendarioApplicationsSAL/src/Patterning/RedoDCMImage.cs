/*
 * Reports redoing the DCM image as unavailable. IsAvailable always returns false, and both reading
 * and writing DoRescan throw PlatformNotSupportedException, so callers must check IsAvailable
 * before using DoRescan.
 */
using System;

using Rendario.XT.Instrument.gen;
using Rendario.XT.ViewServer.gen;
using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Patterning {

    class RedoDCMImage : IRedoDCMImage
    {
        /// <summary>
        /// Gets or sets DoRescan state.
        /// </summary>
        public bool DoRescan 
        {
 	        get 
            {
                throw new System.PlatformNotSupportedException("DoRescan is not supported by this platform version.");
	        }

	        set 
            {
                throw new System.PlatformNotSupportedException("DoRescan is not supported by this platform version.");
	        }
        }

        public bool IsAvailable 
        {
            get 
            {
                return false;
            }
        }
    }

}
