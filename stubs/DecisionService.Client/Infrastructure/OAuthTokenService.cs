// Stand-in for the decision service client library's OAuthTokenService (a sign-in service, not rebuilt):
// it holds the service address and hands out no token, so requests go unauthenticated.
namespace DecisionService.Infrastructure.Services
{
    public class OAuthTokenService
    {
        public string ServiceUri { get; }

        public OAuthTokenService(string serviceUri)
        {
            ServiceUri = serviceUri;
        }

        public string AccessToken => null;
    }
}
