namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto.MicroscopeSettings
{
    /// <summary>
    /// How the frames of a camera exposure are grouped into fractions; None when they are not.
    /// </summary>
    public enum FractionationType
    {
        None,
        Equidistantfractionation,
        Varidistantfractionation,
        Allframesfractionation,

        // Other spellings that callers use; the fractionation that keeps all frames is EER.
        Equidistant = Equidistantfractionation,
        Varidistant = Varidistantfractionation,
        Eer = Allframesfractionation,
        EquidistantFractionation = Equidistantfractionation,
        VaridistantFractionation = Varidistantfractionation,
        AllFramesFractionation = Allframesfractionation
    }
}
