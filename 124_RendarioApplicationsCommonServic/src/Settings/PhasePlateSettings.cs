namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// The phase plate's settings: how long its activation holds the beam on it, and whether the activation is
    /// accelerated by the largest C2 aperture.
    /// </summary>
    public class PhasePlateSettings
    {
        public string DisplayName { get; set; }

        public int ActivationTimeInSeconds { get; set; }

        public bool IsAccelerateEnabled { get; set; }
    }
}
