/*
 * Builds the vacuum service view. It looks up the child named Scheme under its own object-model
 * object and walks that child's objects. For each one it runs every type test in a fixed check
 * list, creating the matching element class by reflection. Created elements are kept in one list,
 * in scheme order, and exposed as Scheme. All the work happens in the constructor, so the list is
 * fixed once the model exists, and a missing scheme leaves it empty.
 */
using System;
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Vacuum.ServiceView
{
    internal class Model : ObjectModelObject, IServiceView
    {
        /// <summary>
        /// Signature shared by the static CheckType methods of the element classes, so each of them
        /// can be stored in the check list.
        /// </summary>
        private delegate bool CheckTypeDelegate(RendarioObjectmodelObject om);

        private class ServiceViewElementType
        {
            public ServiceViewElementType(CheckTypeDelegate checkType, Type type)
            {
                CheckType = checkType;
                SalType = type;
            }
            public CheckTypeDelegate CheckType { get; private set; }
            public Type SalType { get; private set; }
        }

        private readonly List<IServiceViewElement> _elements = new List<IServiceViewElement>();

        /// <summary>
        /// Each entry pairs a type test with the class to create. Every entry whose test passes
        /// adds its own element, so order here sets the order of elements added for one scheme
        /// object.
        /// </summary>
        private readonly ServiceViewElementType[] _checkList =
        {
            new ServiceViewElementType(Igp.CheckType, typeof(Igp)),
            new ServiceViewElementType(RotaryPump.CheckType, typeof(RotaryPump)),
            new ServiceViewElementType(VacuumValve.CheckType, typeof(VacuumValve)),
            new ServiceViewElementType(VacuumPressureGauge.CheckType, typeof(VacuumPressureGauge)),
            new ServiceViewElementType(Tmp.CheckType, typeof(Tmp)),
            new ServiceViewElementType(VacuumOnOffDevice.CheckType, typeof(VacuumOnOffDevice))
        };

        public Model(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
            // Scheme is null when the model object is unavailable, or when the lookup does not
            // yield a RendarioObjectmodelObject; either case leads to the logged early return
            // below, leaving Scheme empty.
            var scheme = IsAvailable ? GetOMObject<RendarioObjectmodelObject>().GetObject("Scheme") as RendarioObjectmodelObject : null;

            if (scheme == null)
            {
                SalLogger.LogError(string.Format("Object '{0}' does not exist in vacuum service view. Service view list will be empty.", "Scheme"));
                return;
            }

            foreach (var objectmodelObject in scheme.Objects)
            {
                var omObject = objectmodelObject as RendarioObjectmodelObject;
                // Children that are not RendarioObjectmodelObject cannot be passed to CheckType and
                // are skipped.
                if (omObject == null)
                    continue;
                                   
                SalLogger.Log(string.Format("Vacuum Service View Scheme - Processing object: {0}", omObject.Name));
                
                foreach (var checkEntry in _checkList)
                {
                    if (checkEntry.CheckType(omObject))
                    {
                        // Activator needs a public constructor taking (RendarioObjectmodelObject,
                        // string); a missing one throws here and aborts the whole model
                        // constructor.
                        var instance =
                            Activator.CreateInstance(checkEntry.SalType, new object[] { scheme, omObject.Name }) as IServiceViewElement;

                        // A type that constructs but does not implement IServiceViewElement is
                        // logged and dropped, and the loop goes on with the remaining entries.
                        if (instance == null)
                            SalLogger.LogError(string.Format("ServiceView type: '{0}' must implement interface {1}", checkEntry.SalType, typeof(IServiceViewElement)));
                        else
                        {
                            _elements.Add(instance);
                            SalLogger.Log(string.Format("ServiceView: Added element '{0}', Type {1}", instance.Name, checkEntry.SalType));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the internal list itself, so changes made through it alter the model's element
        /// list.
        /// </summary>
        public IList<IServiceViewElement> Scheme
        {
            get { return _elements; }
        }
    }
}
