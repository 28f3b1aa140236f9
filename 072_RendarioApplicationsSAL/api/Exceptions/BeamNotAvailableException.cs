// Exception of the microscope access layer that no part holds; its callers throw it with the beam that the microscope lacks.
using System;
using Rendario.Common.Metadata;

namespace Rendario.Applications.SAL.Exceptions
{
    [Serializable]
    public class BeamNotAvailableException : SALException
    {
        public BeamNotAvailableException(BeamType beamType)
            : base(string.Format("The beam '{0}' is not available on this microscope.", beamType))
        {
            this.BeamType = beamType;
        }

        public BeamType BeamType { get; private set; }
    }
}
