// Stand-in for the DMP App Connect library's ITokens: the tokens of a signed-in DMP user.
namespace DmpLibraryAthenaAppConnect
{
    public interface ITokens
    {
        string AccessToken { get; }
        string RefreshToken { get; }
    }
}
