/*
 * Holds the connection data for one host: domain credentials, whether the host is the local
 * machine, the UNC access object used for it, and the names of services stopped on it.
 */
using System.Collections.Generic;
using System.Security.Principal;

namespace Dorrinex.EnterpriseManager.Plugins.Datenumzug
{
#region GLOBAL CONNECTION SETTINGS
    public class HostLoginData
    {
        public string Host { get; set; }
        public string Domain { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public bool IsLocal { get; set; }
        public ConnectUNCWithCredentials.UNCAccessWithCredentials UncAccess { get; set; }
        public List<string> StoppedServices { get; set; }
        public HostLoginData(string host, string domain, string username, string password, bool isLocal)
        {
            Host = host;
            Domain = domain;
            Username = username; 
            Password = password;
            IsLocal = isLocal;
            // The list starts empty rather than null, so service names can be added right after
            // construction.
            StoppedServices = new List<string>();
        }
    }
    #endregion
}
