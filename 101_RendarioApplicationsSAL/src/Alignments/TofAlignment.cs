/*
 * Wraps a time-of-flight alignment object in the instrument object model, exposing beam, pattern
 * flag, optics index, index type and four delays. Every get and set fetches the object again
 * through GetOMObject and reads or writes one member. Failures become SALException, whose message
 * is a fixed prefix followed by the original message text. The index type is translated between
 * the public enum and the object-model enum by two private switch helpers.
 */
using System;
using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Alignments
{
    internal class TofAlignment : ObjectModelObject, ITofAlignment
    {
        public TofAlignment(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
        /// <summary>
        /// The beam name is passed through as a string in both directions, with no checking here.
        /// </summary>
        public string Beam
        {
            get
            {
                try
                {
                    // GetOMObject runs inside the try, so failing to reach the object is reported
                    // with the same message as failing to read the member.
                    return GetOMObject<ITofAlignmentOM>().Beam;
                }
                catch (Exception e)
                {
                    // Only the original message text is kept; the caught exception is not attached
                    // to the new one.
                    throw new SALException("Cannot get Beam value " + e.Message);
                }
            }
            set
            {
                try
                {
                    GetOMObject<ITofAlignmentOM>().Beam = value;
                }
                catch (Exception e)
                {
                    throw new SALException("Cannot set Beam value " + e.Message);
                }
            }
        }
        public bool Pattern
        {
            get
            {
                try
                {
                    // The pattern flag is read and written directly; failures are wrapped as for
                    // Beam.
                    return GetOMObject<ITofAlignmentOM>().Pattern;
                }
                catch (Exception e)
                {
                    throw new SALException("Cannot get Pattern value " + e.Message);
                }
            }
            set
            {
                try
                {
                    GetOMObject<ITofAlignmentOM>().Pattern = value;
                }
                catch (Exception e)
                {
                    throw new SALException("Cannot set Pattern value " + e.Message);
                }
            }
        }
        public int OpticsIndex
        {
            get
            {
                try
                {
                    // No range check is made here; any int is forwarded, and any rejection from
                    // the object surfaces as SALException.
                    return GetOMObject<ITofAlignmentOM>().OpticsIndex;
                }
                catch (Exception e)
                {
                    throw new SALException("Cannot get OpticsIndex value " + e.Message);
                }
            }
            set
            {
                try
                {
                    GetOMObject<ITofAlignmentOM>().OpticsIndex = value;
                }
                catch (Exception e)
                {
                    throw new SALException("Cannot set OpticsIndex value " + e.Message);
                }
            }
        }
        public TofAlignmentIndexType IndexType
        {
            get
            {
                try
                {
                    // An unknown object-model value makes the helper throw SALException inside
                    // this try. The catch then wraps it again, so the message reads "Cannot get
                    // IndexType  value Unsupported Tof alignment index type '…'".
                    return (ConvertFromTofAlignmentIndexTypeOM(GetOMObject<ITofAlignmentOM>().IndexType));
                }
                catch (Exception e)
                {
                    throw new SALException("Cannot get IndexType  value " + e.Message);
                }
            }
            set
            {
                try
                {
                    // A public value without a mapping is wrapped the same way, because the
                    // conversion runs inside the try.
                    GetOMObject<ITofAlignmentOM>().IndexType = ConvertToTofAlignmentIndexTypeOM(value);
                }
                catch (Exception e)
                {
                    throw new SALException("Cannot set OptricsIndex value " + e.Message);
                }
            }
        }
        public double BlankDelay
        {
            get
            {
                try
                {
                    // The delays are plain doubles forwarded without conversion or range checks.
                    return GetOMObject<ITofAlignmentOM>().BlankDelay;
                }
                catch (Exception e)
                {
                    throw new SALException("Cannot get BlankDelay value " + e.Message);
                }
            }
            set
            {
                try
                {
                    GetOMObject<ITofAlignmentOM>().BlankDelay = value;
                }
                catch (Exception e)
                {
                    throw new SALException("Cannot set BlankDelay value " + e.Message);
                }
            }
        }
        public double ScanDelay
        {
            get
            {
                try
                {
                    return GetOMObject<ITofAlignmentOM>().ScanDelay;
                }
                catch (Exception e)
                {
                    throw new SALException("Cannot get ScanDelay value " + e.Message);
                }
            }
            set
            {
                try
                {
                    GetOMObject<ITofAlignmentOM>().ScanDelay = value;
                }
                catch (System.Runtime.InteropServices.COMException e)
                {
                    throw new SALException("Cannot set ScanDelay value " + e.Message);
                }
            }
        }
        public double UploDelay
        {
            get
            {
                try
                {
                    // Read and write go straight to the object; failures are wrapped as for the
                    // other delays.
                    return GetOMObject<ITofAlignmentOM>().UploDelay;
                }
                catch (Exception e)
                {
                    throw new SALException("Cannot get UploDelay value " + e.Message);
                }
            }
            set
            {
                try
                {
                    GetOMObject<ITofAlignmentOM>().UploDelay = value;
                }
                catch (Exception e)
                {
                    throw new SALException("Cannot set UploDelay value " + e.Message);
                }
            }
        }
        public double AcqDelay
        {
            get
            {
                try
                {
                    // Same pass-through as the other delays.
                    return GetOMObject<ITofAlignmentOM>().AcqDelay;
                }
                catch (Exception e)
                {
                    throw new SALException("Cannot get AcqDelay value " + e.Message);
                }
            }
            set
            {
                try
                {
                    GetOMObject<ITofAlignmentOM>().AcqDelay = value;
                }
                catch (Exception e)
                {
                    throw new SALException("Cannot set AcqDelay value " + e.Message);
                }
            }
        }
        /// <summary>
        /// Maps each of the three object-model values to the public member of the same name, for
        /// example TOFALIGN_INDEXTYPE_PLS to TOFALIGN_INDEXTYPE_PLS. Any other value throws.
        /// </summary>
        private static TofAlignmentIndexType ConvertFromTofAlignmentIndexTypeOM(
            TofAlignmentIndexTypeOM tofAlignmentIndexTypeOM)
        {
            switch (tofAlignmentIndexTypeOM)
            {
                case TofAlignmentIndexTypeOM.TOFALIGN_INDEXTYPE_NONE:
                    return TofAlignmentIndexType.TOFALIGN_INDEXTYPE_NONE;
                case TofAlignmentIndexTypeOM.TOFALIGN_INDEXTYPE_LIVE:
                    return TofAlignmentIndexType.TOFALIGN_INDEXTYPE_LIVE;
                case TofAlignmentIndexTypeOM.TOFALIGN_INDEXTYPE_PLS:
                    return TofAlignmentIndexType.TOFALIGN_INDEXTYPE_PLS;
                default:
                    throw new SALException($"Unsupported Tof alignment index type '{tofAlignmentIndexTypeOM.ToString()}'");
            }
        }
        /// <summary>
        /// Reverse of the mapping above, with the same three members; any other value throws
        /// SALException naming it.
        /// </summary>
        private static TofAlignmentIndexTypeOM ConvertToTofAlignmentIndexTypeOM(
            TofAlignmentIndexType tofAlignmentIndexType)
        {
            switch (tofAlignmentIndexType)
            {
                case TofAlignmentIndexType.TOFALIGN_INDEXTYPE_NONE:
                    return TofAlignmentIndexTypeOM.TOFALIGN_INDEXTYPE_NONE;
                case TofAlignmentIndexType.TOFALIGN_INDEXTYPE_LIVE:
                    return TofAlignmentIndexTypeOM.TOFALIGN_INDEXTYPE_LIVE;
                case TofAlignmentIndexType.TOFALIGN_INDEXTYPE_PLS:
                    return TofAlignmentIndexTypeOM.TOFALIGN_INDEXTYPE_PLS;
                default:
                    throw new SALException($"Unsupported Tof alignment index type '{tofAlignmentIndexType.ToString()}'");
            }
        }
    }
}
