/*
 * Turns a GIS heater on or off through its object model object. Any failure is wrapped in a
 * SALGasInjectionException with a fixed message, logged and rethrown, so callers see one exception
 * type with the original as its inner exception.
 */
namespace Rendario.Applications.SAL.GasInjection
{
    using Rendario.Applications.SAL.Infrastructure;
    using System;

    internal class GisHeater
    {
        private OMObjectGisHeater gisHeaterObject;

        public GisHeater(SessionInformation sessionInfo, string objectModelName)
        {
            // One object model object per instance, bound to the given session and object model
            // name.
            this.gisHeaterObject = new OMObjectGisHeater(sessionInfo, objectModelName);
        }

        public void SetHeaterOn()
        {
            try
            {
                this.gisHeaterObject.SetHeaterOn();
            }
            catch (Exception ex)
            {
                SALGasInjectionException sendException = new SALGasInjectionException("Cannot set GIS heater on", ex);
                SalLogger.LogException(sendException, "");
                throw sendException;
            }
        }

        public void SetHeaterOff()
        {
            try
            {
                this.gisHeaterObject.SetHeaterOff();
            }
            catch (Exception ex)
            {
                SALGasInjectionException sendException = new SALGasInjectionException("Cannot set GIS heater off", ex);
                SalLogger.LogException(sendException, "");
                throw sendException;
            }
        }
    }
}
