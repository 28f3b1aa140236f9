// Stands in for IManipulator of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    public interface IManipulator
    {
        ManipulatorPosition GetPosition(enManipulatorCoordinateSystem coordinateSystem);

        void InsertToPosition(ManipulatorPosition position, bool wait);

        void Move(ManipulatorPosition position, bool wait);

        void MoveRelative(ManipulatorPosition position, bool wait);

        void LoadPosition(ref ManipulatorPosition position, enManipulatorAlignPosition alignPosition);

        void SavePosition(enManipulatorAlignPosition alignPosition);

        void InitializeManipulator();
        int FunctionalityState { get; }
    }
}
