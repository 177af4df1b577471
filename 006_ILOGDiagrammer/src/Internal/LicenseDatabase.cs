using System;
using System.Collections.Generic;

namespace ILOG.Diagrammer.Internal
{
    /// <summary>
    /// The licence keys installed for the user (or the machine). No key store exists in this
    /// build, so no key is ever found: <see cref="GetLicenses"/> returns none and every licence
    /// check that reads the database stays in force.
    /// </summary>
    internal sealed class LicenseDatabase
    {
        private readonly bool _machine;

        internal LicenseDatabase(bool machine)
        {
            _machine = machine;
        }

        /// <summary>The installed keys of a product version: none.</summary>
        internal Key[] GetLicenses(string product, float version)
        {
            return new Key[0];
        }

        /// <summary>The text of each key, as written in the store (two lines per key).</summary>
        internal string[] GetLicenseKeys(Key[] keys)
        {
            List<string> result = new List<string>();
            foreach (Key key in keys)
                result.AddRange(key.ToStrings());
            return result.ToArray();
        }
    }
}
