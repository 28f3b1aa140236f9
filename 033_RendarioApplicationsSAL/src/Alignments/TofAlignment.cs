/*
 * Exposes the Tof alignment settings of one object-model node as typed properties. Every getter
 * and setter fetches the underlying ITofAlignmentOM through GetOMObject on each access, passes the
 * value on, and turns a failure into a SALException whose text is a fixed prefix followed by the
 * original message. The index type is translated between the OM enumeration and the SAL
 * enumeration by two static helpers, and these accept only the mass, width and echo members.
 */
using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Rendario.Applications.SAL.Alignments
{
    class TofAlignment : ObjectModelObject, ITofAlignment
    {
        /// <summary>
        /// All object-model lookup state lives in ObjectModelObject, and this class adds no fields
        /// of its own.
        /// </summary>
        public TofAlignment(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Beam is passed on as a string without validation, so whether a given text is accepted is
        /// decided by the OM object alone.
        /// </summary>
        public string Beam
        {
            get
            {
                try
                {
                    // No OM reference is cached, and each access resolves it again, so a lookup
                    // failure surfaces on whichever property is touched. Only the original message
                    // text is carried into the SALException, not the exception object itself.
                    return GetOMObject<ITofAlignmentOM>().Beam;
                }
                catch (Exception ex)
                {
                    throw new SALException("Cannot get Beam value " + ex.Message);
                }
            }
            set
            {
                try
                {
                    // The setter follows the same pattern, with a "Cannot set" prefix in place of
                    // "Cannot get".
                    GetOMObject<ITofAlignmentOM>().Beam = value;
                }
                catch (Exception ex)
                {
                    throw new SALException("Cannot set Beam value " + ex.Message);
                }
            }
        }

        public bool Pattern
        {
            get
            {
                try
                {
                    return GetOMObject<ITofAlignmentOM>().Pattern;
                }
                catch (Exception ex)
                {
                    throw new SALException("Cannot get Pattern value " + ex.Message);
                }
            }
            set
            {
                try
                {
                    GetOMObject<ITofAlignmentOM>().Pattern = value;
                }
                catch (Exception ex)
                {
                    throw new SALException("Cannot set Pattern value " + ex.Message);
                }
            }
        }

        public int OpticsIndex
        {
            get
            {
                try
                {
                    return GetOMObject<ITofAlignmentOM>().OpticsIndex;
                }
                catch (Exception ex)
                {
                    throw new SALException("Cannot get OpticsIndex value " + ex.Message);
                }
            }
            set
            {
                try
                {
                    // OpticsIndex is passed on as given, with no bound or sign check here.
                    GetOMObject<ITofAlignmentOM>().OpticsIndex = value;
                }
                catch (Exception ex)
                {
                    throw new SALException("Cannot set OpticsIndex value " + ex.Message);
                }
            }
        }

        public TofAlignmentIndexType IndexType
        {
            get
            {
                try
                {
                    // The conversion runs inside the try, so an unsupported OM value is wrapped
                    // twice: the helper's SALException is caught and rethrown with the get prefix
                    // in front of the helper's own message.
                    return ConvertFromTofAlignmentIndexTypeOM(GetOMObject<ITofAlignmentOM>().IndexType);
                }
                catch (Exception ex)
                {
                    throw new SALException("Cannot get IndexType  value " + ex.Message);
                }
            }
            set
            {
                try
                {
                    // The value is converted before the OM property is touched, so an unsupported
                    // SAL value throws without writing anything to the object model.
                    GetOMObject<ITofAlignmentOM>().IndexType = ConvertToTofAlignmentIndexTypeOM(value);
                }
                catch (Exception ex)
                {
                    throw new SALException("Cannot set OptricsIndex value " + ex.Message);
                }
            }
        }
        public double BlankDelay
        {
            get
            {
                try
                {
                    // The delay values are passed through as plain doubles, and no unit conversion
                    // or range check happens in this class.
                    return GetOMObject<ITofAlignmentOM>().BlankDelay;
                }
                catch (Exception ex)
                {
                    throw new SALException("Cannot get BlankDelay value " + ex.Message);
                }
            }
            set
            {
                try
                {
                    GetOMObject<ITofAlignmentOM>().BlankDelay = value;
                }
                catch (Exception ex)
                {
                    throw new SALException("Cannot set BlankDelay value " + ex.Message);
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
                catch (Exception ex)
                {
                    throw new SALException("Cannot get ScanDelay value " + ex.Message);
                }
            }
            set
            {
                try
                {
                    // Only COMException is wrapped in this setter, unlike the other setters. Any
                    // other exception type from the lookup or the assignment propagates unchanged.
                    GetOMObject<ITofAlignmentOM>().ScanDelay = value;
                }
                catch (COMException ex)
                {
                    throw new SALException("Cannot set ScanDelay value " + ex.Message);
                }
            }
        }
        public double UploDelay
        {
            get
            {
                try
                {
                    return GetOMObject<ITofAlignmentOM>().UploDelay;
                }
                catch (Exception ex)
                {
                    throw new SALException("Cannot get UploDelay value " + ex.Message);
                }
            }
            set
            {
                try
                {
                    GetOMObject<ITofAlignmentOM>().UploDelay = value;
                }
                catch (Exception ex)
                {
                    throw new SALException("Cannot set UploDelay value " + ex.Message);
                }
            }
        }
        public double AcqDelay
        {
            get
            {
                try
                {
                    return GetOMObject<ITofAlignmentOM>().AcqDelay;
                }
                catch (Exception ex)
                {
                    throw new SALException("Cannot get AcqDelay value " + ex.Message);
                }
            }
            set
            {
                try
                {
                    GetOMObject<ITofAlignmentOM>().AcqDelay = value;
                }
                catch (Exception ex)
                {
                    throw new SALException("Cannot set AcqDelay value " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Conversion from OM type to SAL type
        /// </summary>
        /// <param name="tofAlignmentIndexTypeOM"></param>
        /// <returns></returns>
        static TofAlignmentIndexType ConvertFromTofAlignmentIndexTypeOM(TofAlignmentIndexTypeOM tofAlignmentIndexTypeOM)
        {
            // Maps each of the three known OM members to the SAL member of the same name. Any
            // other value, including an undefined numeric value cast to the enum, falls through to
            // the throw.
            switch (tofAlignmentIndexTypeOM)
            {
                case TofAlignmentIndexTypeOM.TofAlignmentIndexTypeOM_Mass:
                    return TofAlignmentIndexType.TofAlignmentIndexType_Mass;
                case TofAlignmentIndexTypeOM.TofAlignmentIndexTypeOM_Width:
                    return TofAlignmentIndexType.TofAlignmentIndexType_Width;
                case TofAlignmentIndexTypeOM.TofAlignmentIndexTypeOM_Echo:
                    return TofAlignmentIndexType.TofAlignmentIndexType_Echo;
            }
            // For an undefined value such as 7, ToString yields "7", which gives the message
            // "Unsupported Tof alignment index type '7'".
            throw new SALException(string.Format("Unsupported Tof alignment index type '{0}'", tofAlignmentIndexTypeOM.ToString()));
        }

        /// <summary>
        /// Conversion from SAL type to Om type
        /// </summary>
        /// <param name="tofAlignmentIndexType"></param>
        /// <returns></returns>
        static TofAlignmentIndexTypeOM ConvertToTofAlignmentIndexTypeOM(TofAlignmentIndexType tofAlignmentIndexType)
        {
            // Mirror of the conversion above, in the opposite direction. The two must be kept in
            // step when members are added, or a value that can be read through IndexType may not
            // be writable, or the reverse.
            switch (tofAlignmentIndexType)
            {
                case TofAlignmentIndexType.TofAlignmentIndexType_Mass:
                    return TofAlignmentIndexTypeOM.TofAlignmentIndexTypeOM_Mass;
                case TofAlignmentIndexType.TofAlignmentIndexType_Width:
                    return TofAlignmentIndexTypeOM.TofAlignmentIndexTypeOM_Width;
                case TofAlignmentIndexType.TofAlignmentIndexType_Echo:
                    return TofAlignmentIndexTypeOM.TofAlignmentIndexTypeOM_Echo;
            }
            throw new SALException(string.Format("Unsupported Tof alignment index type '{0}'", tofAlignmentIndexType.ToString()));
        }
    }
}
