/*
 * Declares embedded, type-equivalent interop types for a COM library: delegates that carry its
 * events, plus enums for device type, language, script type and transport protocol. The progress
 * events come in two parallel sets, First and Second, each with Init, Loop and Complete handlers;
 * Init supplies minimum, maximum and position, while Loop supplies only a new position. Each enum
 * carries a Guid and a TypeIdentifier so it is matched to the library's own type by identity.
 */
using System;
using System.Runtime.InteropServices;

namespace dude
{
    /// <summary>
    /// Delegates with no parameters signal only that an event happened, such as before or after a
    /// script runs.
    /// </summary>
    [TypeIdentifier("dd2d4a60-d3fe-491b-b297-d8dc2429730e", "dude.ICFD_DUDEEvents_OnAfterScriptExecuteEventHandler")]
    public delegate void ICFD_DUDEEvents_OnAfterScriptExecuteEventHandler();

    [TypeIdentifier("dd2d4a60-d3fe-491b-b297-d8dc2429730e", "dude.ICFD_DUDEEvents_OnBeforeScriptExecuteEventHandler")]
    public delegate void ICFD_DUDEEvents_OnBeforeScriptExecuteEventHandler();

    [TypeIdentifier("dd2d4a60-d3fe-491b-b297-d8dc2429730e", "dude.ICFD_DUDEEvents_OnFirstProgress_CompleteEventHandler")]
    public delegate void ICFD_DUDEEvents_OnFirstProgress_CompleteEventHandler();

    /// <summary>
    /// All three ints are marked In, so they pass from the event source to the handler only.
    /// </summary>
    [TypeIdentifier("dd2d4a60-d3fe-491b-b297-d8dc2429730e", "dude.ICFD_DUDEEvents_OnFirstProgress_InitEventHandler")]
    public delegate void ICFD_DUDEEvents_OnFirstProgress_InitEventHandler([In] int value_Minimum, [In] int value_Maximum, [In] int value_Position);

    [TypeIdentifier("dd2d4a60-d3fe-491b-b297-d8dc2429730e", "dude.ICFD_DUDEEvents_OnFirstProgress_LoopEventHandler")]
    public delegate void ICFD_DUDEEvents_OnFirstProgress_LoopEventHandler([In] int value_Position);

    [TypeIdentifier("dd2d4a60-d3fe-491b-b297-d8dc2429730e", "dude.ICFD_DUDEEvents_OnSecondProgress_CompleteEventHandler")]
    public delegate void ICFD_DUDEEvents_OnSecondProgress_CompleteEventHandler();

    [TypeIdentifier("dd2d4a60-d3fe-491b-b297-d8dc2429730e", "dude.ICFD_DUDEEvents_OnSecondProgress_InitEventHandler")]
    public delegate void ICFD_DUDEEvents_OnSecondProgress_InitEventHandler([In] int value_Minimum, [In] int value_Maximum, [In] int value_Position);

    [TypeIdentifier("dd2d4a60-d3fe-491b-b297-d8dc2429730e", "dude.ICFD_DUDEEvents_OnSecondProgress_LoopEventHandler")]
    public delegate void ICFD_DUDEEvents_OnSecondProgress_LoopEventHandler([In] int value_Position);

    [TypeIdentifier("dd2d4a60-d3fe-491b-b297-d8dc2429730e", "dude.ICFD_DUDEEvents_OnStatusChangeEventHandler")]
    public delegate void ICFD_DUDEEvents_OnStatusChangeEventHandler();

    /// <summary>
    /// Because the type is matched by identity, these numeric values must equal the library's own,
    /// here 0 and 1.
    /// </summary>
    [Guid("731924E8-6E54-4442-B71E-910CF991D70D"), TypeIdentifier("dd2d4a60-d3fe-491b-b297-d8dc2429730e", "dude.TDeviceType")]
    public enum TDeviceType
    {
        dt_FiscalPrinter = 0,
        dt_ECR = 1
    }

    [Guid("39EC461F-FAA6-4F9A-A309-2DFD950D9846"), TypeIdentifier("dd2d4a60-d3fe-491b-b297-d8dc2429730e", "dude.TDudeLanguage")]
    public enum TDudeLanguage
    {
        English = 0,
        Romanian = 1
    }

    [Guid("17129BF1-6D68-4737-8B81-833793FA1AC1"), TypeIdentifier("dd2d4a60-d3fe-491b-b297-d8dc2429730e", "dude.TScriptType")]
    public enum TScriptType
    {
        DS = 0,
        FPrint = 1
    }

    /// <summary>
    /// Numbering starts at 1, so default(TTransportProtocol), which is 0, names no member.
    /// </summary>
    [Guid("5C2F0F23-17FE-468B-9A51-66CA0DA1C2AB"), TypeIdentifier("dd2d4a60-d3fe-491b-b297-d8dc2429730e", "dude.TTransportProtocol")]
    public enum TTransportProtocol
    {
        ctc_RS232 = 1,
        ctc_TCPIP = 2
    }
}
