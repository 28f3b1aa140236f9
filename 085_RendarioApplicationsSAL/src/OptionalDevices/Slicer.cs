using System;
using System.Runtime.InteropServices;

using Rendario.Applications.SAL;
using Rendario.Applications.SAL.SharedDataTypes;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.OptionalDevices
{
    using XT = Rendario.XT.Instrument.gen;

    /*CMDOCU<
    Summary: Access to the Slicer functionalities.
    SummaryDetail: The Slicer functionalities are enable the user to specify the Slicer configuration by setting the proper respective parameters values.
    SeeAlso: OptionalDevicesFunctionGroup
    CMDOCU>*/

    /// <summary>
    /// Access to the Slicer functionalities.
    /// The Slicer functionalities are enable the user to specify the Slicer configuration by setting the proper respective parameters values.
    /// </summary>
    internal class Slicer : ISlicer
    {
        public const string slicer_Feed = ".Feed";
        public const string slicer_Knife = ".Knife";
        public const string slicer_EnableReplacementMode = ".EnableReplacementMode";

        private SlicerFeedOMWrapper feed;
        private SlicerKnifeOMWrapper knife;

        /// <summary>
        /// The slicer is disabled by setting replacement mode on: true means disabled and false
        /// means enabled.
        /// </summary>
        ObjectModelParameterBoolean EnableReplacementMode;

        private readonly ActualValueReport<bool, bool> isEnabledReport;


        public void DisableDevice()
        {
            try
            {
                // Setting replacement mode to true is what disables the slicer.
                EnableReplacementMode.ActualValue = true;
            }
            catch (COMException e)
            {
                throw new SALException($"method DisableDevice() failed due to COM exception: {GetType().Name}.", e);
            }
        }

        public void EnableDevice()
        {
            try
            {
                // Clearing replacement mode is what enables the slicer.
                EnableReplacementMode.ActualValue = false;
            }
            catch (COMException e)
            {
                throw new SALException($"method EnableDevice() failed due to COM exception: {GetType().Name}.", e);
            }
        }


        public Slicer(SessionInformation sessionInfo, string objectModelName)
        {

            try
            {
                feed = new SlicerFeedOMWrapper(sessionInfo, objectModelName + slicer_Feed);

                knife = new SlicerKnifeOMWrapper(sessionInfo, objectModelName + slicer_Knife);

                EnableReplacementMode = new ObjectModelParameterBoolean(sessionInfo, objectModelName + slicer_EnableReplacementMode);
                // IsEnabled is the negation of replacement mode. For example, a replacement mode
                // of true is reported as IsEnabled false.
                isEnabledReport = new ActualValueReport<bool, bool>(
                    evaluateDataFnc: () =>
                    {
                        try
                        {
                            return EnableReplacementMode.ActualValue;
                        }
                        catch (COMException e)
                        {
                            throw new SALException(
                                string.Format("can't evaluate if slicer is enabled due to COM exception: {0}.", GetType().Name), e);
                        }
                    },
                    convertDataFnc: (bool state) => !state,
                    addDataChangedHandlerFnc: handler => EnableReplacementMode.ActualValueChanged += EnableReplacementMode_ActualValueChanged,
                    removeDataChangedHandlerFnc: handler => EnableReplacementMode.ActualValueChanged -= EnableReplacementMode_ActualValueChanged
                );

                //There is a risk that the "IsAvailable" method will call an OM function that raises an exception,
                //Therefore the IsAvailable value must be calculated only once, at object construction.
                device_isOnObjectModel = EnableReplacementMode.IsAvailable;
 
            }
            catch (Exception)
            {
                // Any failure during construction leaves the slicer unavailable. Members created
                // after the failing step stay null.
                device_isOnObjectModel = false;
            }

        }

        public IActualValue<bool> IsEnabled
        {
            get
            {
                return isEnabledReport;
            }
        }

        void EnableReplacementMode_ActualValueChanged(object sender, Rendario.EventArgs<bool> e)
        {
            // The raw replacement-mode value is passed on, and the report applies the inversion.
            isEnabledReport.DataChangedHandler(e.Data);
        }

        ISlicerFeedAxis ISlicer.Feed => feed;

        ISlicerKnifeAxis ISlicer.Knife => knife;

        /// <summary>
        /// Object-model axis states map one to one. Any value not listed maps to NotHomed.
        /// </summary>
        public static SlicerAxisState Convert(XT.SlicerAxisState st) => st switch
        {
            XT.SlicerAxisState.NotHomed => SlicerAxisState.NotHomed,
            XT.SlicerAxisState.OutOfRange => SlicerAxisState.OutOfRange,
            XT.SlicerAxisState.Moving => SlicerAxisState.Moving,
            XT.SlicerAxisState.Stopped => SlicerAxisState.Stopped,
            _ => SlicerAxisState.NotHomed, //otherwise C# complains about getting all enum values at switch.
        };

        bool device_isOnObjectModel;
        public bool IsAvailable => device_isOnObjectModel;

    }
}
