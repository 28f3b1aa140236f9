// Stands in for a retractable detector port of the xT server's object model (a detector or a shutter under
// Instrument.RetractableDevices): it moves in on Insert and out on Retract. Insertion is allowed while it is retracted
// and retraction while it is inserted; a move that is not allowed fails as a server error.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.XT.ObjectModel
{
    public class RetractableDetectorObject : RendarioObjectmodelObject, IRetractableDetector
    {
        private const int NotAllowed = unchecked((int)0x8000FFFF);

        public RetractableDetectorObject(string name, enDetectorType connected)
        {
            Name = name;
            Connected = connected;
            State = RetractableDeviceState.enRetractableDeviceState_Retracted;
        }

        public string Name { get; }

        public enDetectorType Connected { get; }

        public RetractableDeviceState State { get; private set; }

        public bool InsertAllowed => State == RetractableDeviceState.enRetractableDeviceState_Retracted;

        public bool RetractAllowed => State == RetractableDeviceState.enRetractableDeviceState_Inserted;

        public IEnumerable Objects => new object[0];

        public void Insert()
        {
            Move(InsertAllowed, RetractableDeviceState.enRetractableDeviceState_Inserted);
        }

        public void Retract()
        {
            Move(RetractAllowed, RetractableDeviceState.enRetractableDeviceState_Retracted);
        }

        public enDetectorType GetConnected()
        {
            return Connected;
        }

        public object GetObject(string strObjectName)
        {
            throw new COMException($"The device '{Name}' holds no object '{strObjectName}'", unchecked((int)0x80070490));
        }

        private void Move(bool allowed, RetractableDeviceState target)
        {
            if (!allowed)
            {
                throw new COMException($"The device '{Name}' cannot move while {State}", NotAllowed);
            }

            State = target;
        }
    }
}
