// Stand-in for ConnectUNCWithCredentials.UNCAccessWithCredentials (outside code, not available here),
// which logs on to a network share with user, domain and password. There is no network logon here:
// a connection succeeds where the path can be reached and fails where it can't.
using System;
using System.IO;

namespace ConnectUNCWithCredentials
{
    public class UNCAccessWithCredentials : IDisposable
    {
        private string _uncPath;

        public bool NetUseWithCredentials(string uncPath, string user, string domain, string password)
        {
            _uncPath = Directory.Exists(uncPath) ? uncPath : null;
            return _uncPath != null;
        }

        /// <summary>status 0: the connection is in place; otherwise 2 (not connected).</summary>
        public bool NetUseGetInfo(out int status)
        {
            status = _uncPath != null && Directory.Exists(_uncPath) ? 0 : 2;
            return status == 0;
        }

        public void Dispose()
        {
            _uncPath = null;
        }
    }
}
