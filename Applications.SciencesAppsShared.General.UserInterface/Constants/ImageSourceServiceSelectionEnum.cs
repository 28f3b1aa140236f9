namespace Applications.SciencesAppsShared.General.UserInterface.Constants
{
    /// <summary>
    /// Which preview acquisition service acquires: the single image one, the fractionating one or the diffraction
    /// one. The acquisition settings task names the first two by what they acquire.
    /// </summary>
    public enum ImageSourceServiceSelectionEnum
    {
        ImageAcquisitionService,
        SingleImageAcquisition = ImageAcquisitionService,
        FractionationImageAcquisitionService,
        FractionDataAcquisition = FractionationImageAcquisitionService,
        DiffractionImageAcquisitionService,
    }
}
