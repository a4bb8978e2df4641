/*
 * Declares COM interop interfaces for the Windows Firewall type library, each with only a few
 * members: INetFwMgr's LocalPolicy leads to the policy, its CurrentProfile to the profile, and
 * GloballyOpenPorts to the collection where ports are added, removed or enumerated. Members are
 * bound by DispId and interfaces by Guid, so both must match the COM definitions; TypeIdentifier
 * marks them as embedded types equivalent to the library's own.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NetFwTypeLib
{
    [ComImport, Guid("F7898AF5-CAC4-4632-A2EC-DA06E5111AF2"), TypeIdentifier]
    public interface INetFwMgr
    {
        [DispId(1)]
        INetFwPolicy LocalPolicy { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport, TypeIdentifier, Guid("E0483BA0-47FF-4D9C-A6D6-7741D0B195F7")]
    public interface INetFwOpenPort
    {
        [DispId(1)]
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(3)]
        NET_FW_IP_PROTOCOL_ Protocol { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(4)]
        int Port { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    }

    [ComImport, TypeIdentifier, Guid("C0E9D7FA-E07E-430A-B19A-090CE82D92E2")]
    public interface INetFwOpenPorts : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] INetFwOpenPort Port);

        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In] int portNumber, [In] NET_FW_IP_PROTOCOL_ ipProtocol);

        /// <summary>
        /// DispId -4 is the COM id for a new enumerator; the custom marshaler wraps the returned
        /// enumerator as a .NET IEnumerator so foreach works.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    [ComImport, Guid("D46D2478-9AC9-4008-9DC7-5563CE5536CC"), TypeIdentifier]
    public interface INetFwPolicy
    {
        [DispId(1)]
        INetFwProfile CurrentProfile { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport, Guid("174A0DDA-E9F9-449D-993B-21AB667CA456"), TypeIdentifier]
    public interface INetFwProfile
    {
        [DispId(8)]
        INetFwOpenPorts GloballyOpenPorts { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [TypeIdentifier("58fbcf7c-e7a9-467c-80b3-fc65e8fcca08", "NetFwTypeLib.NET_FW_IP_PROTOCOL_")]
    public enum NET_FW_IP_PROTOCOL_
    {
        /// <summary>
        /// TCP and UDP use their IP protocol numbers, 6 and 17; 0x100 lies outside the 0-255
        /// protocol range and means any protocol.
        /// </summary>
        NET_FW_IP_PROTOCOL_TCP = 6,
        NET_FW_IP_PROTOCOL_UDP = 0x11,
        NET_FW_IP_PROTOCOL_ANY = 0x100
    }
}
