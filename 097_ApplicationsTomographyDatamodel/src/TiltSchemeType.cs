/*
 * Defines the two tilt scheme kinds, Linear (0) and Saxton (1).
 */
namespace Applications.Tomography.Datamodel
{
    public enum TiltSchemeType { Linear, Saxton }
}
