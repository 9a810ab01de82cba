/*
 * Declares a COM control's callable interface, its outgoing event interface and a combined
 * interface that C# code can instantiate directly. _DIstWerte holds the methods, which the runtime
 * invokes through IDispatch by DispId. _DIstWerteEvents is the source interface, and
 * _DIstWerteEvents_Event exposes its twelve notifications as .NET events, each with its own
 * delegate type. IstWerte joins both sides on one type, so a single reference can call the
 * control's methods and subscribe to its events.
 */
namespace PrimaryInterOp.welbelix
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// FHidden hides this interface from type library browsers. FDispatchable with
    /// InterfaceIsIDispatch sends every call through IDispatch::Invoke, so the DispId on each
    /// member decides which control method runs. Renaming a member is harmless, but changing a
    /// DispId is not.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), Guid("15833A86-29A8-11CF-8747-0020AF727E35"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DIstWerte
    {
        /// <summary>
        /// -552 is the standard dispatch id for a control's about box, unlike the positive ids the
        /// other members use.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-552)]
        void AboutBox();
        /// <summary>
        /// [In] marks each argument as passed to the control only; nothing is copied back into the
        /// caller's variables.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1201)]
        void IncParam([In] short nPara, [In] bool bPlus, [In] short nStep);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1010)]
        void InitOCX();
        /// <summary>
        /// This is the only member with a result. The short is whatever the control's Invoke call
        /// returns, and nothing in these declarations interprets it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1001)]
        short ModulProc([In] short nProcID, [In, MarshalAs(UnmanagedType.BStr)] string strParaList);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1003)]
        void NewLanguage();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1011)]
        void ExitOCX();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1005)]
        void NewConDB();
    }

    /// <summary>
    /// Shares _DIstWerte's Guid. CoClass lets C# write new IstWerte(), which the compiler turns
    /// into creating an IstWerteClass instance and returning it as this interface. Inheriting
    /// _DIstWerteEvents_Event puts the control's events on the same reference as its methods.
    /// </summary>
    [Guid("15833A86-29A8-11CF-8747-0020AF727E35"), ComImport, CoClass(typeof(IstWerteClass))]
    public interface IstWerte : _DIstWerte, _DIstWerteEvents_Event
    {
    }

    /// <summary>
    /// This interface has the same members and DispIds as _DIOEvents but a different Guid.
    /// Connection points are looked up by interface id, so a sink built for one interface does not
    /// receive events raised through the other.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("15833A87-29A8-11CF-8747-0020AF727E35"), ComImport]
    public interface _DIstWerteEvents
    {
        /// <summary>
        /// These DispIds must match the ids the control uses when it fires each event. Otherwise an
        /// incoming call lands on the wrong member or on none.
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
    /// Hidden from COM because only .NET code subscribes through it. The attribute names
    /// _DIstWerteEvents as the source and _DIstWerteEvents_EventProvider as the type the runtime
    /// uses to carry out adding and removing handlers.
    /// </summary>
    [ComEventInterface(typeof(_DIstWerteEvents), typeof(_DIstWerteEvents_EventProvider)), ComVisible(false)]
    public interface _DIstWerteEvents_Event
    {
        event _DIstWerteEvents_HelpEventHandler Help;
        event _DIstWerteEvents_InitOKEventHandler InitOK;
        event _DIstWerteEvents_EnableModulProcEventHandler EnableModulProc;
        event _DIstWerteEvents_CheckModulProcEventHandler CheckModulProc;
        event _DIstWerteEvents_CloseEventHandler Close;
        event _DIstWerteEvents_NewWidthEventHandler NewWidth;
        event _DIstWerteEvents_SoftKeyBarEventHandler SoftKeyBar;
        event _DIstWerteEvents_SoftKeyBtnEventHandler SoftKeyBtn;
        event _DIstWerteEvents_ParaKeysEventHandler ParaKeys;
        event _DIstWerteEvents_ParaKeyTextEventHandler ParaKeyText;
        event _DIstWerteEvents_ParaKeyValueEventHandler ParaKeyValue;
        event _DIstWerteEvents_ParaKeyEnableEventHandler ParaKeyEnable;
    }

    /// <summary>
    /// Each delegate copies the parameter list of its _DIstWerteEvents member, including BStr
    /// marshalling, so event arguments keep the same types and order.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DIstWerteEvents_CheckModulProcEventHandler(short nProcID, bool bCheck);

    [ComVisible(false)]
    public delegate void _DIstWerteEvents_CloseEventHandler();

    [ComVisible(false)]
    public delegate void _DIstWerteEvents_EnableModulProcEventHandler(short nProcID, bool bEnable);

    [ComVisible(false)]
    public delegate void _DIstWerteEvents_HelpEventHandler([MarshalAs(UnmanagedType.BStr)] string strModule, [MarshalAs(UnmanagedType.BStr)] string strKey);

    [ComVisible(false)]
    public delegate void _DIstWerteEvents_InitOKEventHandler(bool bOK);

    [ComVisible(false)]
    public delegate void _DIstWerteEvents_NewWidthEventHandler(short nNewWidth);

    [ComVisible(false)]
    public delegate void _DIstWerteEvents_ParaKeyEnableEventHandler(short nIndex, bool bEnable);

    [ComVisible(false)]
    public delegate void _DIstWerteEvents_ParaKeyTextEventHandler(short nIndex, [MarshalAs(UnmanagedType.BStr)] string strText);

    [ComVisible(false)]
    public delegate void _DIstWerteEvents_ParaKeyValueEventHandler(short nIndex, [MarshalAs(UnmanagedType.BStr)] string strValue);

    [ComVisible(false)]
    public delegate void _DIstWerteEvents_ParaKeysEventHandler(bool bShow);

    [ComVisible(false)]
    public delegate void _DIstWerteEvents_SoftKeyBarEventHandler([MarshalAs(UnmanagedType.BStr)] string strSFKB);

    /// <summary>
    /// Like its counterpart in the other event set, this delegate carries all four SoftKeyBtn
    /// arguments in source order, with both strings marshalled as BSTRs.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DIstWerteEvents_SoftKeyBtnEventHandler(short nBtn, [MarshalAs(UnmanagedType.BStr)] string strBtn, short nProcID, [MarshalAs(UnmanagedType.BStr)] string strParaList);
}
