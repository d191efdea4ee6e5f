namespace Common
{
    /// <summary>
    /// Stand-in for the network client of NetworkDataAgent. NetworkDataAgent returns fixed values
    /// and contacts no server, so it only constructs this helper and never calls it; no request is
    /// sent and no server is contacted.
    /// </summary>
    public class NetworkDataAgentHelper
    {
        public NetworkDataAgentHelper(string serverAddress, string clientVersion, string clientProduct, string requestSignKey)
        {
        }
    }
}
