// Stand-in for the Windows firewall (the COM objects HNetCfg.FwMgr and HNetCfg.FWOpenPort), which this
// machine does not have. Interaction.CreateObject finds these classes by their ProgId among the
// assemblies beside the program. The open ports are kept for the process and each one opened is
// written to the console. Built with mcs against DirectShowHLS.exe (see README).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using NetFwTypeLib;

namespace FirewallStandIn
{
    [ProgId("HNetCfg.FwMgr")]
    public class FwMgr : INetFwMgr, INetFwPolicy, INetFwProfile, INetFwOpenPorts
    {
        private static readonly List<INetFwOpenPort> ports = new List<INetFwOpenPort>();

        public INetFwPolicy LocalPolicy { get { return this; } }

        public INetFwProfile CurrentProfile { get { return this; } }

        public INetFwOpenPorts GloballyOpenPorts { get { return this; } }

        // A port with a number and protocol that is held already replaces that entry.
        public void Add(INetFwOpenPort Port)
        {
            lock (ports)
            {
                int index = ports.FindIndex(p => p.Port == Port.Port && p.Protocol == Port.Protocol);
                if (index < 0) ports.Add(Port); else ports[index] = Port;
            }
            Console.WriteLine("Firewall stand-in: opened {0} port {1} for {2}", Port.Protocol, Port.Port, Port.Name);
        }

        public void Remove(int portNumber, NET_FW_IP_PROTOCOL_ ipProtocol)
        {
            lock (ports) ports.RemoveAll(p => p.Port == portNumber && p.Protocol == ipProtocol);
        }

        public IEnumerator GetEnumerator()
        {
            lock (ports) return ports.ToArray().GetEnumerator();
        }
    }

    [ProgId("HNetCfg.FWOpenPort")]
    public class FwOpenPort : INetFwOpenPort
    {
        public string Name { get; set; }

        public NET_FW_IP_PROTOCOL_ Protocol { get; set; }

        public int Port { get; set; }
    }
}
