/*
 * Reports a fixed holder part number and serial number, and reports both the component and the
 * holder id as always available.
 */
using System;
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class SpecimenHolderId : ISpecimenHolderId
    {
        public bool IsAvailable => true;
        public bool IsHolderIdAvailable => true;

#pragma warning disable 67
        public event EventHandler<EventArgs<bool>> HolderIdAvailabilityChanged = delegate { };
#pragma warning restore 67
        public string PartNumber => "1156101";
        public string SerialNumber => "9999";
    }
}
