namespace MLWS.Models
{
    /// <summary>
    /// The server's lamella-pose answer, as it returns it.
    /// </summary>
    public class LamellaPoseDto
    {
    }
}
