/*
 * Wraps the dynamic focus switch and its validity flag as boolean control items, each holding a
 * Hint object whose name is its own object name plus ".Hint". The switch replaces base access to
 * its target value. Reads go straight to the COM object. Writes retry once after a pause, then log
 * the failure and return instead of throwing.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using System.Runtime.InteropServices;

namespace Rendario.Applications.SAL.Beams
{    
    class DynamicFocusIsOn : ObjectModelControlItemBoolean, IDynamicFocusIsOn
    {
        private Rendario.Applications.SAL.IHint hint;

        public DynamicFocusIsOn(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            this.hint = new Hint(sessionInfo, objectName + ".Hint");
        }

        public override bool TargetValue
        {
            get
            {
                try
                {
                    // Reads the COM object directly; only COMException is wrapped in SALException,
                    // and other exceptions pass through unchanged.
                    return ((IControlItemBoolean)OMObject).TargetValue;
                }
                catch (COMException e)
                {
                    throw new SALException(String.Format("Cannot get the target value of: {0}.", this.GetType().Name), e);
                }
            }
            set
            {
                try
                {
                    ((IControlItemBoolean)OMObject).SetTargetValue(value, enCallType.ctCommandExecution);
                }
                catch
                {
                    // A first failure of any kind triggers one retry after Sleeping.Sleep(1000); a
                    // second failure is logged and swallowed, so the caller gets no error and the
                    // focus state may be left unchanged.
                    try
                    {
                        Sleeping.Sleep(1000);
                        ((IControlItemBoolean)OMObject).SetTargetValue(value, enCallType.ctCommandExecution);
                    }
                    catch (Exception e)
                    {
                        SalLogger.LogException(e, "Unable to set dynamic focus.");
                    }
                }
            }
        }

        public Rendario.Applications.SAL.IHint Hint
        {
            get { return this.hint; }
        }
    }

    class DynamicFocusIsValid : ObjectModelControlItemBoolean, IDynamicFocusIsValid
    {
        private Rendario.Applications.SAL.IHint hint;

        public DynamicFocusIsValid(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // The hint object name is derived by appending ".Hint", so an object name X gives
            // X.Hint.
            this.hint = new Hint(sessionInfo, objectName + ".Hint");
        }

        public Rendario.Applications.SAL.IHint Hint
        {
            get
            {
                return this.hint;
            }
        }
    }
}
