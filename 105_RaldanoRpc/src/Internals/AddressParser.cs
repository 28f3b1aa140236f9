/*
 * Splits a "host:port" string into an Address and throws FormatException when the text does not
 * match.
 */
using System;
using System.Text.RegularExpressions;


namespace Raldano.Rpc.Internals
{
    internal class AddressParser
    {
        /// <summary>
        /// The host is word characters, dots and hyphens, or exactly "[::]" or "*"; the port is
        /// digits up to the very end. So "[::]:50051" gives "[::]" and 50051, while "[::1]:80"
        /// fails.
        /// </summary>
        private const string RawAddressRegexPattern = "^(?<host>([\\w\\.\\-]+|\\[::\\]|\\*)):(?<port>[0-9]+)\\z";


        public Address Parse(string rawAddress)
        {
            Match match = Regex.Match(rawAddress, RawAddressRegexPattern);

            if (!match.Success)
            {
                throw new FormatException("Cannot process the given listening address because it does not have the expected form of '<host>:<port>'.");
            }

            string host = match.Groups["host"].Value;
            // A digit string too long for an int makes int.Parse throw OverflowException instead
            // of FormatException.
            int port = int.Parse(match.Groups["port"].Value);

            return new Address(host, port);
        }
    }
}
