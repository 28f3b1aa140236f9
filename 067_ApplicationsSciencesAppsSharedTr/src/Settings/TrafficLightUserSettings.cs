namespace Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Settings
{
    /// <summary>
    /// The user's choices about the traffic light.
    /// </summary>
    public class TrafficLightUserSettings
    {
        public bool DoNotAutomaticallyShowPopupOnNotReady { get; set; }
    }
}
