/*
 * Slicer implementation that reports itself unavailable. Every member other than IsAvailable
 * throws NotSupportedException, including the Feed, IsEnabled and Knife getters. The constructor
 * ignores its arguments.
 */
using System;
using Rendario.Applications.SAL.Instrument;
using OM = Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.OptionalDevices
{
    class Slicer : ISlicer, IIsAvailable
    {
        #region Construction and Initialization
        public Slicer(Infrastructure.SessionInformation sessionInfo, string objectModelName) { }
        #endregion Construction and Initialization

        #region Public Methods
        public void DisableDevice() => throw new NotSupportedException("Slicer is not supported on this tool");
        public void EnableDevice() => throw new NotSupportedException("Slicer is not supported on this tool");
        public ISlicerFeedAxis Feed => throw new NotSupportedException(message: "Slicer is not supported on this tool");
        public IActualValue<bool> IsEnabled => throw new NotSupportedException(message: "Slicer is not supported on this tool");
        public ISlicerKnifeAxis Knife => throw new NotSupportedException(message: "Slicer is not supported on this tool");
        /// <summary>
        /// Callers should check this first, because touching any other member throws.
        /// </summary>
        public bool IsAvailable => false;
        #endregion Public Methods
    }
}
