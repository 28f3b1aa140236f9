/*
 * Wraps one GIS heater object-model node so the heater can be switched on or off. Each command
 * that fails is wrapped in a SALGasInjectionException, with the original kept as the inner
 * exception, logged through SalLogger and rethrown. Callers therefore only ever see the SAL
 * exception type.
 */
using Rendario.XT.Instrument.gen;
using Rendario.Applications.SAL.Infrastructure;
using System;

namespace Rendario.Applications.SAL.GasInjection
{
    class GisHeater
    {
        private OMObjectGisHeater gisHeaterObject;

        public GisHeater(SessionInformation sessionInfo, string objectModelName)
        {
            // One object-model node is created per heater and reused for every on/off command.
            gisHeaterObject = new OMObjectGisHeater(sessionInfo, objectModelName);
        }

        public void SetHeaterOn()
        {
            try
            {
                gisHeaterObject.SetHeaterOn();
            }
            catch (Exception exception)
            {
                var gisHeaterException = new SALGasInjectionException("Cannot set GIS heater on", exception);
                SalLogger.LogException(gisHeaterException);
                throw gisHeaterException;
            }
        }

        public void SetHeaterOff()
        {
            try
            {
                gisHeaterObject.SetHeaterOff();
            }
            catch (Exception exception)
            {
                var gisHeaterException = new SALGasInjectionException("Cannot set GIS heater off", exception);
                SalLogger.LogException(gisHeaterException);
                throw gisHeaterException;
            }
        }
    }
}
