/*
 * An immutable token value together with its lifetime in seconds.
 */
namespace Core.Shared.Utilities.Interfaces.Services
{
    public class Token
    {
        public string Value { get; }

        public int ExpireInSeconds { get; }

        public Token(string value, int expireInSeconds)
        {
            Value = value;
            ExpireInSeconds = expireInSeconds;
        }

        /// <summary>
        /// One shared instance with an empty value and a lifetime of zero, used when there is no
        /// token.
        /// </summary>
        public static Token Empty { get; } = new Token(string.Empty, 0);
    }
}
