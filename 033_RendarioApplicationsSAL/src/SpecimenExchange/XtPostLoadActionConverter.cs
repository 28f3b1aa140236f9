/*
 * Translates PostLoadAction flags to and from the "|"-separated phrases the object model stores,
 * one phrase per optional action. EnumToString maps set flags to phrases, and StringToEnum splits
 * the text and ORs the recognised flags back. The two private overloads hold the phrase list twice
 * and must stay in step for values to round-trip.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public static class XtPostLoadActionConverter
    {
        public static string EnumToString(PostLoadAction flags)
        {
            // Starts empty, so a value with no phrased flags encodes to an empty string.
            string selectedPostLoadActions = string.Empty;
            // Phrases appear in the order this list yields actions, not in bit order.
            foreach (PostLoadAction postLoadAction in PostLoadActionExtension.GetAllOptionalPostLoadActions())
            {
                // None is skipped because HasFlag(None) is true for every value. All is skipped
                // because it has no phrase and would reach the throwing default case.
                if (postLoadAction == PostLoadAction.None || postLoadAction == PostLoadAction.All)
                    continue;
                else if (flags.HasFlag(postLoadAction))
                {
                    // The bar goes in only after a first phrase, giving the form "A|B" with no
                    // leading or trailing bar.
                    if (!string.IsNullOrEmpty(selectedPostLoadActions))
                    {
                        selectedPostLoadActions += "|";
                    }
                    selectedPostLoadActions += GetOptionalPostLoadActionCode(postLoadAction);
                }
            }
            return selectedPostLoadActions;
        }
        public static PostLoadAction StringToEnum(string flags)
        {
            // A null input throws here, and an empty string yields one empty part that maps to
            // None.
            var values = flags.Split(new char[] { '|' });
            // The result is the OR of recognised parts, so "switch both beams on | Take Navigation
            // camera picture" gives ControlMicroscopeDevices | MakeNavCamPicture.
            PostLoadAction selectedPostLoadActions = 0;
            foreach (string value in values)
            {
                selectedPostLoadActions |= GetOptionalPostLoadActionCode(value);
            }
            return selectedPostLoadActions;
        }

        /// <summary>
        /// Any action not listed, such as All, throws ArgumentOutOfRangeException.
        /// </summary>
        private static string GetOptionalPostLoadActionCode(PostLoadAction value)
        {
            switch (value)
            {
                case PostLoadAction.None: return string.Empty;
                case PostLoadAction.CheckEliminatedStagePosition: return "Move to default eucentric Z";
                case PostLoadAction.CheckMicroscopeStates: return "Set default microscope settings";
                case PostLoadAction.ControlMicroscopeDevices: return "Switch both beams On";
                case PostLoadAction.MakeNavCamPicture: return "Take Navigation camera picture";
                case PostLoadAction.MoveToEucentricPosition: return "Move to default load position";
                case PostLoadAction.MoveToEucentricXY: return "Move to default orientation";
                default: throw new ArgumentOutOfRangeException("The post load action " + value.ToString() + " is unknown.");
            }
        }
        private static PostLoadAction GetOptionalPostLoadActionCode(string value)
        {
            // Trimming lets spaces around each bar pass, and the matching below ignores case.
            value = value.Trim();
            if (value.Equals(""))
                return PostLoadAction.None;
            else if (value.Equals("Move to default eucentric Z", StringComparison.InvariantCultureIgnoreCase))
                return PostLoadAction.CheckEliminatedStagePosition;
            else if (value.Equals("Set default microscope settings", StringComparison.InvariantCultureIgnoreCase))
                return PostLoadAction.CheckMicroscopeStates;
            else if (value.Equals("Switch both beams On", StringComparison.InvariantCultureIgnoreCase))
                return PostLoadAction.ControlMicroscopeDevices;
            else if (value.Equals("Take Navigation camera picture", StringComparison.InvariantCultureIgnoreCase))
                return PostLoadAction.MakeNavCamPicture;
            else if (value.Equals("Move to default load position", StringComparison.InvariantCultureIgnoreCase))
                return PostLoadAction.MoveToEucentricPosition;
            else if (value.Equals("Move to default orientation", StringComparison.InvariantCultureIgnoreCase))
                return PostLoadAction.MoveToEucentricXY;

            // Unknown phrases are logged and become None, adding no bits instead of failing the
            // whole parse.
            SalLogger.Log("GetOptionalPostLoadActionCode: The post load action " + value + " is unknown.");
            return PostLoadAction.None;
        }
    }
}
