namespace Applications.Tomography.Datamodel
{
    /// <summary>
    /// An exposure area of a batch position: its offset, name, comment and defocus.
    /// </summary>
    public interface IExposureTemplateAreaParameters
    {
        double? PositionX { get; }

        double? PositionY { get; }

        string Name { get; }

        string Comment { get; }

        double Defocus { get; }
    }
}
