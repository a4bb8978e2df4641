using Microsoft.VisualBasic;
using NetFwTypeLib;

namespace NHDshow.Data
{
    public class PortOpener
    {
        /// <summary>
        /// Opens the TCP port in the Windows firewall under the given name.
        /// </summary>
        public void OpenPort(int port, string name)
        {
            var manager = (INetFwMgr)Interaction.CreateObject("HNetCfg.FwMgr");
            var openPort = (INetFwOpenPort)Interaction.CreateObject("HNetCfg.FWOpenPort");

            openPort.Name = name;
            openPort.Port = port;
            openPort.Protocol = NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP;

            manager.LocalPolicy.CurrentProfile.GloballyOpenPorts.Add(openPort);
        }
    }
}
