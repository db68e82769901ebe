/*
 * Declares a managed view of Windows Firewall COM types: three enums for rule action, rule
 * direction and IP protocol, and three dispatch interfaces for the policy, a single rule and the
 * rule collection. TypeIdentifier marks each as an embedded, type-equivalent interop type, so it
 * is matched to the system type library by GUID and name rather than by assembly. A caller reaches
 * the rule collection through INetFwPolicy2.Rules, can enumerate it, and passes an INetFwRule to
 * INetFwRules.Add.
 */
namespace NetFwTypeLib
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Block is 0 and Allow is 1 by implicit numbering; COM receives these integers, so reordering
    /// the members would change what a rule does.
    /// </summary>
    [TypeIdentifier("58fbcf7c-e7a9-467c-80b3-fc65e8fcca08", "NetFwTypeLib.NET_FW_ACTION_")]
    public enum NET_FW_ACTION_
    {
        NET_FW_ACTION_BLOCK,
        NET_FW_ACTION_ALLOW,
        NET_FW_ACTION_MAX
    }

    /// <summary>
    /// Values are explicit and out of declaration order: In is 1, Out is 2, Max is 3, and no member
    /// is 0.
    /// </summary>
    [TypeIdentifier("58fbcf7c-e7a9-467c-80b3-fc65e8fcca08", "NetFwTypeLib.NET_FW_RULE_DIRECTION_")]
    public enum NET_FW_RULE_DIRECTION_
    {
        NET_FW_RULE_DIR_IN = 1,
        NET_FW_RULE_DIR_MAX = 3,
        NET_FW_RULE_DIR_OUT = 2
    }

    /// <summary>
    /// TCP 6 and UDP 17 are the IANA protocol numbers; 256 lies outside the one-byte protocol
    /// range, so it cannot collide with a real protocol number.
    /// </summary>
    [TypeIdentifier("58fbcf7c-e7a9-467c-80b3-fc65e8fcca08", "NetFwTypeLib.NET_FW_IP_PROTOCOL_")]
    public enum NET_FW_IP_PROTOCOL_
    {
        NET_FW_IP_PROTOCOL_TCP = 6,
        NET_FW_IP_PROTOCOL_UDP = 17,
        NET_FW_IP_PROTOCOL_ANY = 256
    }

    /// <summary>
    /// InterfaceType 2 is InterfaceIsIDispatch, so every call is late-bound through IDispatch by
    /// each member's DispId; those ids, not the member order, must match the type library.
    /// </summary>
    [Guid("98325047-C671-4174-8D81-DEFCD3F03186"), InterfaceType((short) 2), ComImport, TypeIdentifier]
    public interface INetFwPolicy2
    {
        [DispId(1)]
        int CurrentProfileTypes { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Returns the rule collection as a COM interface pointer; new rules go in through its Add
        /// method.
        /// </summary>
        [DispId(7)]
        INetFwRules Rules { [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    }

    /// <summary>
    /// Each property's getter and setter share one DispId, and string properties are marshalled as
    /// BSTR.
    /// </summary>
    [Guid("AF230D27-BABA-4E42-ACED-F524F22CFCE2"), TypeIdentifier, ComImport, InterfaceType((short) 2)]
    public interface INetFwRule
    {
        /// <summary>
        /// Typed with NET_FW_RULE_DIRECTION_, so the enum's numeric value, 1 for inbound or 2 for
        /// outbound, is what reaches COM.
        /// </summary>
        [DispId(11)]
        NET_FW_RULE_DIRECTION_ Direction { [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(14)]
        bool Enabled { [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(13)]
        string InterfaceTypes { [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        string Description { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(18)]
        NET_FW_ACTION_ Action { [DispId(18), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(18), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [DispId(1)]
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(6)]
        string LocalPorts { [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Declared as int rather than NET_FW_IP_PROTOCOL_, so an enum value needs an explicit
        /// cast, e.g. (int)NET_FW_IP_PROTOCOL_TCP gives 6.
        /// </summary>
        [DispId(5)]
        int Protocol { [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

    }

    [Guid("9C4C6277-5027-441E-AFAE-CA1F542DA009"), ComImport, TypeIdentifier, InterfaceType((short) 2)]
    public interface INetFwRules : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM; the custom marshaler wraps the returned
        /// IEnumVARIANT as a .NET IEnumerator, which is what lets foreach walk the rules, and new
        /// hides the inherited IEnumerable method.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Hands the rule to the collection as a COM interface pointer under DispId 2.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] INetFwRule rule);
    }
}
