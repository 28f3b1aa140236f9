// Stands in for ITofAlignmentOM of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;

namespace Rendario.XT.Instrument.gen
{
    public interface ITofAlignmentOM
    {
        string Beam { get; set; }

        bool Pattern { get; set; }

        int OpticsIndex { get; set; }

        TofAlignmentIndexTypeOM IndexType { get; set; }

        double BlankDelay { get; set; }

        double ScanDelay { get; set; }

        double UploDelay { get; set; }

        double AcqDelay { get; set; }
    }
}
