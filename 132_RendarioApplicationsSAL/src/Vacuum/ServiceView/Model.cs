/*
 * Builds the vacuum service view scheme by reading the object model's "Scheme" node and turning
 * each of its children into zero or more SAL elements. Each child is tested against the ordered
 * check list of static type predicates. Every predicate that matches causes its paired SAL type to
 * be created by reflection from the scheme node and the child's name. The elements are collected
 * once, in the constructor, into a list exposed through Scheme.
 */
using Rendario.Applications.SAL.Infrastructure;
using Microscope = Common.RendarioObjectmodelObject;
using System;
using System.Collections.Generic;
using Rendario.Applications.SAL.Vacuum.ServiceView;

namespace Rendario.Applications.SAL.Vacuum.ServiceView
{
    class Model : ObjectModelObject, IServiceView
    {
        #region Types

        /// <summary>
        /// Pairs a predicate with the SAL type to create when that predicate matches; both are set
        /// once in the constructor.
        /// </summary>
        private class ServiceViewElementType
        {
            public ServiceViewElementType(CheckTypeDelegate checkType, Type type)
            {
                CheckType = checkType;
                SalType = type;
            }

            #region Properties

            public CheckTypeDelegate CheckType { get; private set; }
            public Type SalType { get; private set; }

            #endregion
        }
        #endregion

        /// <summary>
        /// Signature of the static CheckType methods such as VacuumPressureGauge.CheckType; each
        /// returns true when the object model node is of the kind its SAL type wraps.
        /// </summary>
        private delegate bool CheckTypeDelegate(Microscope om);
        #region Fields

        /// <summary>
        /// Filled only by the constructor; stays empty when the scheme node is missing or no child
        /// matches.
        /// </summary>
        private List<IServiceViewElement> elements = new List<IServiceViewElement>();
        /// <summary>
        /// Order is the test order; a node matching several types gets one element per match.
        /// </summary>
        private ServiceViewElementType[] checkList =  new ServiceViewElementType[] {
            new ServiceViewElementType(Igp.CheckType, typeof(Igp)),
            new ServiceViewElementType(RotaryPump.CheckType, typeof(RotaryPump)),
            new ServiceViewElementType(VacuumValve.CheckType, typeof(VacuumValve)),
            new ServiceViewElementType(VacuumPressureGauge.CheckType, typeof(VacuumPressureGauge)),
            new ServiceViewElementType(Tmp.CheckType, typeof(Tmp)),
            new ServiceViewElementType(VacuumOnOffDevice.CheckType, typeof(VacuumOnOffDevice))
        };
        #endregion

        #region Constructors and Destructor

        public Model(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            Microscope myModel = null;
            // When the object is unavailable, myModel stays null and the error branch below runs,
            // so an absent service view yields an empty list, not an exception.
            if (this.IsAvailable)
            {
                myModel = this.GetOMObject<Microscope>().GetObject("Scheme") as Microscope;
            }
            if (myModel == null)
            {
                Rendario.Applications.SAL.SalLogger.LogError(String.Format("Object '{0}' does not exist in vacuum service view. Service view list will be empty.","Scheme"));
            }
            else
            {
                foreach (object childObject in myModel.Objects)
                {
                    Microscope childModel = childObject as Microscope;
                    // Children that are not object model objects are skipped without logging.
                    if (childModel != null)
                    {
                        SalLogger.Log(string.Format("Vacuum Service View Scheme - Processing object: {0}", childModel.Name)); 
                        foreach (ServiceViewElementType checkType in this.checkList)
                        {
                            if (checkType.CheckType(childModel))
                            {
                                // The scheme node, not the child, is passed along with the child's
                                // name, so each SAL type needs a constructor taking (Microscope,
                                // string), which Activator selects from these argument types. The
                                // as-cast yields null for a type that does not implement the
                                // element interface; the next branch logs that case instead of
                                // adding it.
                                IServiceViewElement element = Activator.CreateInstance(checkType.SalType, myModel, childModel.Name) as IServiceViewElement;
                                if (element == null)
                                {
                                    SalLogger.LogError(String.Format("ServiceView type: '{0}' must implement interface {1}", checkType.SalType, typeof(IServiceViewElement)));
                                }
                                else
                                {
                                    this.elements.Add(element);
                                    SalLogger.Log(String.Format("ServiceView: Added element '{0}', Type {1}", element.Name, checkType.SalType));
                                }
                            }
                        }
                    }
                }
            }
            
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the stored list instance itself, not a copy.
        /// </summary>
        public IList<IServiceViewElement> Scheme
        {
            get { return this.elements; }
        }

        #endregion
    }
}
