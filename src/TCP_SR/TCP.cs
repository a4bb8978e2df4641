/*
 * Gathers the machine's IPv4 addresses by walking every network interface and each of its unicast
 * addresses, skipping interfaces that are down or loopback, and returns them in the order the
 * system lists them; the list is empty when none qualify.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace TCP_SR.TCP
{
    public static class TCP
    {
        public static class Get_IP
        {
            /// <summary>
            /// This machine's IPv4 addresses, of the network interfaces that are up, loopback left out.
            /// </summary>
            public static List<IPAddress> get_ip()
            {
                var list = new List<IPAddress>();

                foreach (var ni in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (ni.OperationalStatus != OperationalStatus.Up || ni.NetworkInterfaceType == NetworkInterfaceType.Loopback) continue;

                    foreach (var address in ni.GetIPProperties().UnicastAddresses)
                    {
                        // InterNetwork is IPv4, so the IPv6 addresses of the same interface are
                        // dropped.
                        if (address.Address.AddressFamily == AddressFamily.InterNetwork) list.Add(address.Address);
                    }
                }

                return list;
            }
        }
    }
}
