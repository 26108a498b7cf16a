using System.Net.NetworkInformation;

namespace Syviria;

/// <summary>
/// Whether the machine has a network connection, checked before an analysis is requested.
/// </summary>
public sealed class NetworkStatus
{
    public static readonly NetworkStatus Shared = new();

    private NetworkStatus() { }

    public bool IsConnected => NetworkInterface.GetIsNetworkAvailable();
}
