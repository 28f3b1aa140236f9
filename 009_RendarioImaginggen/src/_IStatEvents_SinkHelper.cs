/*
 * Receives the OnStatsChanged callback of _IStatEvents and passes it on to the delegate held in
 * m_OnStatsChangedDelegate, doing nothing when no delegate is set.
 */
using System;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen
{
    // Type is marked as hidden type.
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IStatEvents_SinkHelper : _IStatEvents
    {
        public _IStatEvents_OnStatsChangedEventHandler m_OnStatsChangedDelegate;
        /// <summary>
        /// Nothing in this class reads or changes this field after the constructor sets it to 0.
        /// </summary>
        public int m_dwCookie;


        public void OnStatsChanged()
        {
            if (m_OnStatsChangedDelegate != null)
                m_OnStatsChangedDelegate();

        }

        /// <summary>
        /// Internal, so only code in this assembly can create a sink.
        /// </summary>
        internal _IStatEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnStatsChangedDelegate = null;
        }

    }
}
