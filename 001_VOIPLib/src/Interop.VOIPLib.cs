/*
 * Declares a COM event interface through which a native H.323 component can report call, codec,
 * device and error events by IDispatch, plus one delegate per event with the same parameters and
 * marshalling. The interface is matched to the native side only by its GUID and the numbered
 * dispatch IDs, not by method names or order. The delegates let managed handlers take the same
 * arguments the interface methods receive.
 */
namespace VOIPLib {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with InterfaceType 2 (InterfaceIsIDispatch) makes this a dispatch-only interface.
    /// The native side calls it through IDispatch.Invoke, so the DISPIDs must stay in step with the
    /// native type library. TypeLibType 4096 is the FDispatchable flag.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("9AC4D01A-662F-4400-8D8B-3095B22FDB0B")]
    public interface _IH323Events {
        
        /// <summary>
        /// The native side selects each call by its DISPID, so renumbering any attribute here makes
        /// events reach the wrong method. Err is a 16-bit short and msg arrives as a BSTR that the
        /// marshaller turns into a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void Error(short Err, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string msg);

        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void Codec([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string capName, int capNumber);

        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void Connected([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string RemoteUserName);

        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void Disconnected([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string RemoteUserName);

        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void ReceivedCall([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string RemoteUserName);

        /// <summary>
        /// Like RemoteBusy and RemoteRinging, this event carries no arguments, so a handler learns
        /// only that it happened.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void RegisteredWithGatekeeper();

        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void RemoteBusy();

        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void RemoteRinging();

        /// <summary>
        /// InputStr carries the remote party's user input as one BSTR, turned into a managed
        /// string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void RemoteUserInput([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string InputStr);

        [System.Runtime.InteropServices.DispIdAttribute(10)]
        void SoundRxDevice([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string device);

        [System.Runtime.InteropServices.DispIdAttribute(11)]
        void SoundTxDevice([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string device);
    }

    /// <summary>
    /// ComVisible(false) keeps these delegates out of any exported type library. TypeLibType is not
    /// allowed on a delegate, so they carry no hidden flag.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IH323Events_CodecEventHandler([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string capName, int capNumber);

    /// <summary>
    /// Each delegate's parameter types and BStr marshalling must match its interface method
    /// exactly, or a handler bound to it would not fit that event's arguments.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IH323Events_ConnectedEventHandler([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string RemoteUserName);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IH323Events_DisconnectedEventHandler([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string RemoteUserName);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IH323Events_ErrorEventHandler(short Err, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string msg);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IH323Events_ReceivedCallEventHandler([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string RemoteUserName);

    /// <summary>
    /// A parameterless delegate pairs with each argument-free event: RegisteredWithGatekeeper,
    /// RemoteBusy and RemoteRinging.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IH323Events_RegisteredWithGatekeeperEventHandler();

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IH323Events_RemoteBusyEventHandler();

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IH323Events_RemoteRingingEventHandler();

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IH323Events_RemoteUserInputEventHandler([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string InputStr);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IH323Events_SoundRxDeviceEventHandler([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string device);

    /// <summary>
    /// The Rx and Tx device delegates share a signature, but each stays its own type so a handler
    /// for one device direction cannot be given to the other.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IH323Events_SoundTxDeviceEventHandler([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string device);
}
