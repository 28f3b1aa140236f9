namespace Applications.EpuD.GeneralTem.UserInterface.Models
{
    /// <summary>
    /// A resolution ring of a diffraction image: its diameter in the image and the distance it stands for.
    /// </summary>
    public interface IRingDataModel
    {
        double Diameter { get; }

        double Distance { get; }
    }
}
