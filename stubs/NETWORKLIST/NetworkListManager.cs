// Stands in for the COM Network List Manager interop (NETWORKLIST, netprofm.dll), which exists only
// on Windows: answers whether the machine has a working network interface other than loopback.
using System.Linq;
using System.Net.NetworkInformation;

namespace NETWORKLIST;

public enum NLM_CONNECTIVITY
{
    NLM_CONNECTIVITY_DISCONNECTED = 0,
    NLM_CONNECTIVITY_IPV4_NOTRAFFIC = 0x1,
    NLM_CONNECTIVITY_IPV6_NOTRAFFIC = 0x2,
    NLM_CONNECTIVITY_IPV4_SUBNET = 0x10,
    NLM_CONNECTIVITY_IPV4_LOCALNETWORK = 0x20,
    NLM_CONNECTIVITY_IPV4_INTERNET = 0x40,
    NLM_CONNECTIVITY_IPV6_SUBNET = 0x100,
    NLM_CONNECTIVITY_IPV6_LOCALNETWORK = 0x200,
    NLM_CONNECTIVITY_IPV6_INTERNET = 0x400
}

public class NetworkListManager
{
    public bool IsConnectedToInternet =>
        NetworkInterface.GetAllNetworkInterfaces().Any(networkInterface =>
            networkInterface.OperationalStatus == OperationalStatus.Up &&
            networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
            networkInterface.GetIPProperties().GatewayAddresses.Count > 0);
}
