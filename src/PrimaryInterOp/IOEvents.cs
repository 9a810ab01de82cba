/*
 * Declares the .NET side of a COM event source. _DIOEvents is the dispatch interface whose members
 * the COM object calls by DispId. _DIOEvents_Event exposes the same twelve notifications as .NET
 * events, with one delegate type fixing each handler's signature. The runtime routes adding and
 * removing handlers through the provider type named in the ComEventInterface attribute, which it
 * pairs with _DIOEvents as the source interface, so each incoming dispatch call reaches handlers
 * of the matching event.
 */
namespace PrimaryInterOp.welbelix
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface id by which the COM object's connection point is found.
    /// InterfaceIsIDispatch means calls arrive through IDispatch::Invoke keyed by DispId, so the
    /// DispId values, not member names or their order, decide which method a call reaches. They
    /// must match the ids the COM object fires.
    /// </summary>
    [Guid("15833A8B-29A8-11CF-8747-0020AF727E35"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport]
    public interface _DIOEvents
    {
        /// <summary>
        /// Members have no body: ComImport with InternalCall leaves the implementation to the
        /// runtime. The BStr attributes make both strings cross the boundary as COM BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x3ec)]
        void Help([MarshalAs(UnmanagedType.BStr)] string strModule, [MarshalAs(UnmanagedType.BStr)] string strKey);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x3fc)]
        void InitOK(bool bOK);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x406)]
        void EnableModulProc(short nProcID, bool bEnable);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x407)]
        void CheckModulProc(short nProcID, bool bCheck);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x4b0)]
        void Close();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x4b1)]
        void NewWidth(short nNewWidth);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x4ba)]
        void SoftKeyBar([MarshalAs(UnmanagedType.BStr)] string strSFKB);
        /// <summary>
        /// This is the widest notification, with four arguments; its delegate below repeats the
        /// same parameters in the same order and with the same string marshalling.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x4bb)]
        void SoftKeyBtn(short nBtn, [MarshalAs(UnmanagedType.BStr)] string strBtn, short nProcID, [MarshalAs(UnmanagedType.BStr)] string strParaList);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x4c4)]
        void ParaKeys(bool bShow);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x4c5)]
        void ParaKeyText(short nIndex, [MarshalAs(UnmanagedType.BStr)] string strText);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x4c6)]
        void ParaKeyValue(short nIndex, [MarshalAs(UnmanagedType.BStr)] string strValue);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x4c7)]
        void ParaKeyEnable(short nIndex, bool bEnable);
    }

    /// <summary>
    /// ComVisible(false) keeps this interface out of COM, since it exists only for .NET
    /// subscribers. The attribute ties it to _DIOEvents as the source and to
    /// _DIOEvents_EventProvider as the type that carries out subscription.
    /// </summary>
    [ComEventInterface(typeof(_DIOEvents), typeof(_DIOEvents_EventProvider)), ComVisible(false)]
    public interface _DIOEvents_Event
    {
        event _DIOEvents_HelpEventHandler Help;
        event _DIOEvents_InitOKEventHandler InitOK;
        event _DIOEvents_EnableModulProcEventHandler EnableModulProc;
        event _DIOEvents_CheckModulProcEventHandler CheckModulProc;
        event _DIOEvents_CloseEventHandler Close;
        event _DIOEvents_NewWidthEventHandler NewWidth;
        event _DIOEvents_SoftKeyBarEventHandler SoftKeyBar;
        event _DIOEvents_SoftKeyBtnEventHandler SoftKeyBtn;
        event _DIOEvents_ParaKeysEventHandler ParaKeys;
        event _DIOEvents_ParaKeyTextEventHandler ParaKeyText;
        event _DIOEvents_ParaKeyValueEventHandler ParaKeyValue;
        event _DIOEvents_ParaKeyEnableEventHandler ParaKeyEnable;
    }

    /// <summary>
    /// Each delegate mirrors the parameters of one _DIOEvents member, including BStr marshalling on
    /// strings, and is hidden from COM like the event interface.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DIOEvents_CheckModulProcEventHandler(short nProcID, bool bCheck);

    [ComVisible(false)]
    public delegate void _DIOEvents_CloseEventHandler();

    [ComVisible(false)]
    public delegate void _DIOEvents_EnableModulProcEventHandler(short nProcID, bool bEnable);

    [ComVisible(false)]
    public delegate void _DIOEvents_HelpEventHandler([MarshalAs(UnmanagedType.BStr)] string strModule, [MarshalAs(UnmanagedType.BStr)] string strKey);

    [ComVisible(false)]
    public delegate void _DIOEvents_InitOKEventHandler(bool bOK);

    [ComVisible(false)]
    public delegate void _DIOEvents_NewWidthEventHandler(short nNewWidth);

    [ComVisible(false)]
    public delegate void _DIOEvents_ParaKeyEnableEventHandler(short nIndex, bool bEnable);

    [ComVisible(false)]
    public delegate void _DIOEvents_ParaKeysEventHandler(bool bShow);

    [ComVisible(false)]
    public delegate void _DIOEvents_ParaKeyTextEventHandler(short nIndex, [MarshalAs(UnmanagedType.BStr)] string strText);

    [ComVisible(false)]
    public delegate void _DIOEvents_ParaKeyValueEventHandler(short nIndex, [MarshalAs(UnmanagedType.BStr)] string strValue);

    [ComVisible(false)]
    public delegate void _DIOEvents_SoftKeyBarEventHandler([MarshalAs(UnmanagedType.BStr)] string strSFKB);

    [ComVisible(false)]
    public delegate void _DIOEvents_SoftKeyBtnEventHandler(short nBtn, [MarshalAs(UnmanagedType.BStr)] string strBtn, short nProcID, [MarshalAs(UnmanagedType.BStr)] string strParaList);
}
