/*
 * Holds the fixed service view scheme of vacuum elements and finds single elements in it by name
 * and type. The constructor fills the list with two valves, a lid lift device, a lid sensor and a
 * turbo pump. VacuumFunctionGroup looks up the valves and the lid lift here so it can push live
 * states into them.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rendario.Applications.SAL.Vacuum.ServiceView
{
    public class Model : IsAvailableDefault, IServiceView
    {
        readonly List<IServiceViewElement> elements = new List<IServiceViewElement>();

        public Model()
        {
            elements.Add(new ValveDefault("CLV"));
            elements.Add(new ValveDefault("LLD"));
            elements.Add(new VacuumOnOffDevice("LidLift"));
            elements.Add(new VacuumOnOffSensor("Lid"));
            elements.Add(new Tmp("TMP1"));                
        }

        /// <summary>
        /// Returns the live list, so elements added through it also take part in the lookups below.
        /// </summary>
        public IList<IServiceViewElement> Scheme
        {
            get { return elements; }
        }

        public ValveDefault FindValve(string name)
        {
            // The name match ignores case, and the element must also be of the requested type. For
            // example, FindValve("clv") finds CLV, while FindValve("Lid") matches nothing because
            // Lid is a sensor.
            var result = elements.Where(x => (String.Compare(x.Name, name, true) == 0) && (x is ValveDefault));
            if (result.Count() == 1)
            {
                return result.First() as ValveDefault;
            }
            // Reached on zero matches or on duplicates; the message carries the number of elements
            // found.
            throw new ArgumentOutOfRangeException(String.Format("Could not find single valve with name '{0}'. Number of elements found {1}.", name, result.Count()));
        }

        public VacuumOnOffDevice FindVacuumOnOffDevice(string name)
        {
            var result = elements.Where(x => (String.Compare(x.Name, name, true) == 0) && (x is VacuumOnOffDevice));
            if (result.Count() == 1)
            {
                return result.First() as VacuumOnOffDevice;
            }
            throw new ArgumentOutOfRangeException(String.Format("Could not find single valve with name '{0}'. Number of elements found {1}.", name, result.Count()));
        }

        public VacuumOnOffSensor FindVacuumOnOffSensor(string name)
        {

            var result = elements.Where(x => (String.Compare(x.Name, name, true) == 0) && (x is VacuumOnOffSensor));
            if (result.Count() == 1)
            {
                return result.First() as VacuumOnOffSensor;
            }
            throw new ArgumentOutOfRangeException(String.Format("Could not find single valve with name '{0}'. Number of elements found {1}.", name, result.Count()));
        }
    }
}
