/*
 * Relation between two linked activities: a plain relation, or one acting as the source of the
 * other.
 */
namespace CameraOffloadService.Interfaces
{
    public enum ActivityLinkType
    {
        Unknown   = 0,
        RelatesTo = 1,
        IsSourceOf = 2
    }
}
