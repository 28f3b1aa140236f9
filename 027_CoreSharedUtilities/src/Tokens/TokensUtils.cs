/*
 * Reads the azp claim from a JWT payload using the Newtonsoft-based mapper, which the static
 * constructor sets up once.
 */
using Jose;

namespace Core.Shared.Utilities.Tokens
{
    public static class TokensUtils
    {
        static readonly JwtSettings _jwtSettings;

        static TokensUtils()
        {
            _jwtSettings = new JwtSettings
            {
                JsonMapper = new JwtJsonMapper()
            };
        }
        
        public static string GetClientId(string token)
        {
            return GetTokenPayload(token)?.AuthorizedParty;
        }

        static TokenPayload GetTokenPayload(string token)
        {
            // Any parse failure, including a null or malformed token, yields null, so GetClientId
            // returns null instead of throwing.
            try
            {
                return JWT.Payload<TokenPayload>(token, _jwtSettings);
            }
            catch
            {
                return null;
            }
        }
    }
}
