// Stand-in for DevExpress.Xpo.DB.Helpers.ConnectionStringParser.
namespace DevExpress.Xpo.DB.Helpers
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>Splits a connection string into its name=value parts; names match exactly (case counts).</summary>
    public class ConnectionStringParser
    {
        private readonly List<KeyValuePair<string, string>> parts;

        public ConnectionStringParser(string connectionString)
        {
            this.parts = (connectionString ?? string.Empty).Split(';')
                .Where(p => p.Trim().Length > 0)
                .Select(p => p.IndexOf('=') < 0
                    ? new KeyValuePair<string, string>(p.Trim(), null)
                    : new KeyValuePair<string, string>(p.Substring(0, p.IndexOf('=')).Trim(), p.Substring(p.IndexOf('=') + 1)))
                .ToList();
        }

        public void RemovePartByName(string partName)
        {
            this.parts.RemoveAll(p => p.Key == partName);
        }

        public string GetConnectionString()
        {
            return string.Join(";", this.parts.Select(p => p.Value == null ? p.Key : p.Key + "=" + p.Value));
        }
    }
}
