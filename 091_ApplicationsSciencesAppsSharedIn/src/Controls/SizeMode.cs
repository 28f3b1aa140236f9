/*
 * Chooses which dimension sizing respects: width, height or neither.
 */
namespace Applications.SciencesAppsShared.InfrastructureWpf.Controls
{
    public enum SizeMode
    {
        None,
        RespectWidth,
        RespectHeight
    }
}
