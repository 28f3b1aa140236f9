/*
 * Owns the chamber, the pressure readings, the two vacuum compartments and the service view model,
 * and keeps the service view in step with the load lock. The constructor looks up the service view
 * valves named after the load lock's interior and exterior access objects, plus the lid lift
 * device. It then subscribes to the state change events and copies the current valve states
 * across. From then on the three handlers forward each new state into the matching service view
 * value. Callers reach the compartments through proxies held in a list, chamber first.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Vacuum.ServiceView;
using Rendario.Common.Quantities;
using Rendario.Machines.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Rendario.Applications.SAL.Vacuum
{
    public class VacuumFunctionGroup : FunctionGroup, IVacuum, IVacuumCompartments
    {
        private IChamber chamber;
        private IVacuumPressure pressure;
        /// <summary>
        /// ClassInstance is used for wiring inside this class, while Proxy is what callers receive,
        /// both for the service view and for the compartments.
        /// </summary>
        private readonly SalProxyHelper<Rendario.Applications.SAL.Vacuum.ServiceView.Model, Rendario.Applications.SAL.Vacuum.ServiceView.IServiceView> serviceView;
        private readonly SalProxyHelper<LoadlockCompartment, IVacuumCompartment> loadLockCompartmentProxy;
        private readonly SalProxyHelper<ChamberCompartment, IVacuumCompartment> chamberCompartmentProxy;
        private ValveDefault serviceViewCLV;
        private ValveDefault serviceViewLLD;
        private VacuumOnOffDevice serviceViewLidLift;
        private List<IVacuumCompartment> compartments = new List<IVacuumCompartment>();
        public VacuumFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
            : base(configuration, sessionInfo)
        {
            this.serviceView = new SalProxyHelper<Rendario.Applications.SAL.Vacuum.ServiceView.Model, Rendario.Applications.SAL.Vacuum.ServiceView.IServiceView>(new Rendario.Applications.SAL.Vacuum.ServiceView.Model());
            this.chamber = SalLogger.Create<Chamber, IChamber>(configuration, sessionInfo);
            this.pressure = SalLogger.Create<VacuumPressures, IVacuumPressure>(configuration, sessionInfo);
            LoadlockCompartment lla = new LoadlockCompartment();
            ChamberCompartment cca = new ChamberCompartment();
            this.loadLockCompartmentProxy = new SalProxyHelper<LoadlockCompartment, IVacuumCompartment>(lla);
            this.chamberCompartmentProxy = new SalProxyHelper<ChamberCompartment, IVacuumCompartment>(cca);
            // Both lookups throw ArgumentOutOfRangeException unless exactly one valve in the
            // scheme matches the access object's name, ignoring case. If those names and the
            // scheme drift apart, construction fails.
            this.serviceViewCLV = serviceView.ClassInstance.FindValve(this.loadLockCompartmentProxy.ClassInstance.InteriorAccessObject.Name);
            this.serviceViewLLD = serviceView.ClassInstance.FindValve(this.loadLockCompartmentProxy.ClassInstance.ExteriorAccessObject.Name);
            this.serviceViewLidLift = serviceView.ClassInstance.FindVacuumOnOffDevice("LidLift");
            // Both compartments point at the same CLV service view valve.
            cca.ConnectedValve = serviceViewCLV;
            lla.ConnectedValve = serviceViewCLV;
            // Subscribing first and then copying the current state means no change can fall
            // between the initial copy and the start of forwarding.
            this.loadLockCompartmentProxy.ClassInstance.InteriorAccessObject.ValveStateChanged += new EventHandler<EventArgs<VacuumValveState>>(InteriorAccessObject_ValveStateChanged);
            this.serviceViewCLV.ActualValue.SetValue(this.loadLockCompartmentProxy.ClassInstance.InteriorAccessObject.State);
            this.loadLockCompartmentProxy.ClassInstance.ExteriorAccessObject.ValveStateChanged += new EventHandler<EventArgs<VacuumValveState>>(ExteriorAccessObject_ValveStateChanged);
            this.serviceViewLLD.ActualValue.SetValue(this.loadLockCompartmentProxy.ClassInstance.ExteriorAccessObject.State);
            // The lid lift value gets no initial copy here; it changes only when the load lock
            // raises LidLiftStateChanged.
            lla.LidLiftStateChanged += LidLiftStateChangeHandler;

            // Order matters for GetCompartment, which returns the first match, so the chamber
            // proxy comes before the load lock proxy.
            compartments.Add(chamberCompartmentProxy.Proxy);
            compartments.Add(loadLockCompartmentProxy.Proxy);
        }


        private void LidLiftStateChangeHandler(object sender, Rendario.EventArgs<VacuumOnOffDeviceState> e)
        {
            this.serviceViewLidLift.ActualValue.SetValue(e.Data);
        }

        private void ExteriorAccessObject_ValveStateChanged(object sender, EventArgs<VacuumValveState> e)
        {
            this.serviceViewLLD.ActualValue.SetValue(e.Data);
        }

        private void InteriorAccessObject_ValveStateChanged(object sender, EventArgs<VacuumValveState> e)
        {
            this.serviceViewCLV.ActualValue.SetValue(e.Data);
        }



        public IChamber Chamber
        {
            get
            {
                // Throws SALVacuumException instead of returning null when the chamber is missing.
                if (chamber == null)
                {
                    throw new SALVacuumException("Chamber is not available");
                }
                return chamber;
            }
        }
        public IVacuumPressure VacuumPressure
        {
            get
            {
                if (pressure == null)
                {
                    throw new SALVacuumException("Vacuum Pressure is not available");
                }
                return pressure;
            }
        }

        public IVacuumCompartments Compartments
        {
            get { return this; }
        }

        /// <summary>
        /// Explicit implementation that returns the internal list itself, so changes made through
        /// it alter what GetCompartment searches.
        /// </summary>
        IList<IVacuumCompartment> IVacuumCompartments.Compartments
        {
            get { return compartments; }
        }

        /// <summary>
        /// Returns the first list entry assignable to T, or default(T) (null for a reference type)
        /// when none matches. Asking for IVacuumCompartment itself yields the chamber proxy.
        /// </summary>
        public T GetCompartment<T>() where T : IVacuumCompartment
        {
            T result = default(T);
            foreach (var item in compartments)
            {
                if (item is T)
                {
                    result = (T)item;
                    break;
                }
            }
            return result;
        }

        public IServiceView ServiceView
        {
            get { return serviceView.Proxy; }
        }
    }
}
