/*
 * Adapts one server-side aperture object to the IAperture interface and pairs it with the position
 * index it was given at construction. Each property reads or writes straight through to the server
 * object at call time, so nothing is cached here. Server failures in the diameter, lifetime and
 * enabled accessors are rethrown as SALBeamsException, with the original as the inner exception.
 */
using System;
using Rendario.Common.Quantities;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// Wraps an object model aperture.
    /// </summary>
    internal class Aperture : IAperture
    {
        #region members

        /// <summary>
        /// Server aperture that every property delegates to; it is set once in the constructor.
        /// </summary>
        private readonly Rendario.XT.Instrument.gen.IAperture serverAperture;

        #endregion
        

        #region properties

        /// <summary>
        /// Position of this aperture in the owning list, fixed at construction; the collection
        /// passes it on to look up the expected beam current.
        /// </summary>
        public int ApertureIndex { get; private set; }

        public Length InitialDiameter
        {
            get
            {
                try
                {
                    return new Length(serverAperture.InitialDiameter);
                }
                catch (Exception ex)
                { throw new SALBeamsException("Cannot get aperture diameter", ex); }
            }
        }

        public int LifeTime
        {
            get 
            { 
                try
                { return serverAperture.LifeTime; } 
                catch(Exception ex)
                { throw new SALBeamsException("Cannot get aperture Lifetime", ex); }
            }
        }

        /// <summary>
        /// IsEnabled and IsAvailable both read the server's Available flag, but only IsEnabled
        /// wraps failures and can also write the flag.
        /// </summary>
        public bool IsEnabled
        {
            get 
            { 
                   try
                   { return serverAperture.Available; } 
                   catch(Exception ex)
                   { throw new SALBeamsException("Cannot GET aperture Availability", ex); }     
            }
            set
            {
                try 
                { serverAperture.Available = value; } 
                catch(Exception ex)
                { throw new SALBeamsException("Cannot SET aperture Availability", ex); }     
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is available.
        /// </summary>
        public bool IsAvailable { get { return serverAperture.Available; } }
        #endregion

        #region constructors
        internal Aperture(int apertureIndex, Rendario.XT.Instrument.gen.IAperture serverAperture)
        {
            this.serverAperture = serverAperture;
            ApertureIndex = apertureIndex;
        }
        #endregion
        
    }
}
