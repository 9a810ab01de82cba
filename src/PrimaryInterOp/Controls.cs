/*
 * Declares the managed view of two COM controls and the code that lets .NET handlers subscribe to
 * the events of one of them. IOClass and IstWerteClass are imported coclasses. Their extern
 * members carry no managed bodies, so the runtime routes each call to the COM object by the
 * dispatch identifier shown. _DIO and IO give the interface view of the first control, and IO maps
 * back to IOClass. _DIOEvents_EventProvider receives the control's wrapper, looks up the event
 * connection point on the first subscription, and registers one sink helper per added handler,
 * keeping the cookie that removal needs. Every add and remove method shares the connection point
 * and the helper list under a lock on the provider, and removing the last helper or calling
 * Dispose resets both.
 */
namespace PrimaryInterOp.welbelix
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Threading;

    /// <summary>
    /// Imported coclass. Creating it activates the COM class with this GUID, and every extern
    /// member is forwarded to that object. ClassInterfaceType.None exposes only the listed
    /// interfaces. The ComSourceInterfaces string names _DIOEvents as the event source, and the
    /// double null ends that list.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("A021A003-29A3-11CF-8747-0020AF727E35")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ComSourceInterfaces("PrimaryInterOp.welbelix._DIOEvents\0\0")]
    public class IOClass : _DIO, IO, _DIOEvents_Event
    {
        /// <summary>
        /// This dispatch identifier is the same in _DIO and IstWerteClass; the identifier, not the
        /// method name, decides which member of the control runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-552)]
        public virtual extern void AboutBox();
        /// <summary>
        /// Sends the procedure number and the parameter list, marshalled as a BSTR, to the control
        /// and returns its short result unchanged. Nothing on the managed side checks either
        /// argument.
        /// </summary>
        [DispId(0x3e9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern short ModulProc([In] short nProcID, [MarshalAs(UnmanagedType.BStr), In] string strParaList);
        /// <summary>
        /// Takes and returns nothing; any effect happens inside the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x3eb)]
        public virtual extern void NewLanguage();
        /// <summary>
        /// InitOCX and ExitOCX are separate dispatch members. Nothing here enforces a pairing or an
        /// order between them, so callers must keep any order the control needs.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x3f2)]
        public virtual extern void InitOCX();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x3f3)]
        public virtual extern void ExitOCX();
        /// <summary>
        /// Dispatched by identifier like the other members; there is no managed body to step into
        /// when debugging.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x3ed)]
        public virtual extern void NewConDB();
        /// <summary>
        /// Passes a parameter number, a direction flag and a step size straight through; any range
        /// limits belong to the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x4b1)]
        public virtual extern void IncParam([In] short nPara, [In] bool bPlus, [In] short nStep);
        /// <summary>
        /// These twelve events mirror the members of _DIOEvents_Event. The provider class further
        /// down shows how one subscription becomes a connection-point registration.
        /// </summary>
        public virtual extern event _DIOEvents_HelpEventHandler Help;
        public virtual extern event _DIOEvents_InitOKEventHandler InitOK;
        public virtual extern event _DIOEvents_EnableModulProcEventHandler EnableModulProc;
        public virtual extern event _DIOEvents_CheckModulProcEventHandler CheckModulProc;
        public virtual extern event _DIOEvents_CloseEventHandler Close;
        public virtual extern event _DIOEvents_NewWidthEventHandler NewWidth;
        public virtual extern event _DIOEvents_SoftKeyBarEventHandler SoftKeyBar;
        public virtual extern event _DIOEvents_SoftKeyBtnEventHandler SoftKeyBtn;
        public virtual extern event _DIOEvents_ParaKeysEventHandler ParaKeys;
        public virtual extern event _DIOEvents_ParaKeyTextEventHandler ParaKeyText;
        public virtual extern event _DIOEvents_ParaKeyValueEventHandler ParaKeyValue;
        public virtual extern event _DIOEvents_ParaKeyEnableEventHandler ParaKeyEnable;
    }

    /// <summary>
    /// A second imported control with the same member layout and dispatch identifiers as IOClass.
    /// It has its own class GUID and its own event source, _DIstWerteEvents, so calls through each
    /// class reach different COM objects.
    /// </summary>
    [Guid("15833A85-29A8-11CF-8747-0020AF727E35")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ComSourceInterfaces("PrimaryInterOp.welbelix._DIstWerteEvents\0\0")]
    public class IstWerteClass : _DIstWerte, IstWerte, _DIstWerteEvents_Event
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-552)]
        public virtual extern void AboutBox();
        /// <summary>
        /// The signature and dispatch identifier match IOClass.ModulProc, so a procedure call is
        /// formed the same way for both controls.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x3e9)]
        public virtual extern short ModulProc([In] short nProcID, [In, MarshalAs(UnmanagedType.BStr)] string strParaList);
        [DispId(0x3eb), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void NewLanguage();
        [DispId(0x3f2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void InitOCX();
        [DispId(0x3f3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ExitOCX();
        [DispId(0x3ed), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void NewConDB();
        /// <summary>
        /// Same three pass-through arguments as the IOClass version; clamping or validation, if
        /// any, happens in the control.
        /// </summary>
        [DispId(0x4b1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void IncParam([In] short nPara, [In] bool bPlus, [In] short nStep);
        /// <summary>
        /// These handlers use _DIstWerteEvents delegate types. A handler built as an IOClass event
        /// delegate is a different type and cannot be attached here directly.
        /// </summary>
        public virtual extern event _DIstWerteEvents_HelpEventHandler Help;
        public virtual extern event _DIstWerteEvents_InitOKEventHandler InitOK;
        public virtual extern event _DIstWerteEvents_EnableModulProcEventHandler EnableModulProc;
        public virtual extern event _DIstWerteEvents_CheckModulProcEventHandler CheckModulProc;
        public virtual extern event _DIstWerteEvents_CloseEventHandler Close;
        public virtual extern event _DIstWerteEvents_NewWidthEventHandler NewWidth;
        public virtual extern event _DIstWerteEvents_SoftKeyBarEventHandler SoftKeyBar;
        public virtual extern event _DIstWerteEvents_SoftKeyBtnEventHandler SoftKeyBtn;
        public virtual extern event _DIstWerteEvents_ParaKeysEventHandler ParaKeys;
        public virtual extern event _DIstWerteEvents_ParaKeyTextEventHandler ParaKeyText;
        public virtual extern event _DIstWerteEvents_ParaKeyValueEventHandler ParaKeyValue;
        public virtual extern event _DIstWerteEvents_ParaKeyEnableEventHandler ParaKeyEnable;
    }

    /// <summary>
    /// Dispatch-only interface. InterfaceIsIDispatch sends each call through IDispatch with the
    /// DispId shown, so the identifiers must match the control. The FHidden flag hides the
    /// interface in type library browsers.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), Guid("15833A8A-29A8-11CF-8747-0020AF727E35"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DIO
    {
        [DispId(-552), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AboutBox();
        [DispId(0x3e9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short ModulProc([In] short nProcID, [In, MarshalAs(UnmanagedType.BStr)] string strParaList);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x3eb)]
        void NewLanguage();
        [DispId(0x3f2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void InitOCX();
        [DispId(0x3f3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ExitOCX();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x3ed)]
        void NewConDB();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x4b1)]
        void IncParam([In] short nPara, [In] bool bPlus, [In] short nStep);
    }

    /// <summary>
    /// Shares _DIO's GUID and names IOClass as its coclass, so new IO() in C# creates an IOClass.
    /// An IO reference offers both the dispatch methods and the events.
    /// </summary>
    [ComImport, Guid("15833A8A-29A8-11CF-8747-0020AF727E35"), CoClass(typeof(IOClass))]
    public interface IO : _DIO, _DIOEvents_Event
    {
    }

    internal sealed partial class _DIOEvents_EventProvider : _DIOEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor from the control's wrapper and kept for the provider's
        /// lifetime. Init asks it for the connection point each time the provider reconnects.
        /// </summary>
        private UCOMIConnectionPointContainer m_ConnectionPointContainer = null;
        /// <summary>
        /// Holds one sink helper per successful add, in the order added. It is created by Init and
        /// cleared together with m_ConnectionPoint.
        /// </summary>
        private ArrayList m_aEventSinkHelpers = null;
        /// <summary>
        /// Null means not connected; every add method checks it to decide whether Init must run
        /// first.
        /// </summary>
        private UCOMIConnectionPoint m_ConnectionPoint = null;

        /// <summary>
        /// Every add follows the same steps. It locks the provider, connects on first use, advises
        /// a fresh sink helper, records the returned cookie and the handler on it, then keeps the
        /// helper. Adding the same handler twice gives two helpers with two cookies.
        /// </summary>
        public void add_ParaKeyEnable(_DIOEvents_ParaKeyEnableEventHandler handler)
        {
            // Locking on the provider serialises all adds, removes and Dispose, so the list and
            // connection point are not changed by two threads at once.
            Monitor.Enter(this);
            try
            {
                // No connection point is looked up until the first handler of any kind arrives.
                // After the last handler is removed, this branch runs Init again.
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // A new helper per handler, even when other helpers already exist, means each
                // subscription has its own advise registration.
                _DIOEvents_SinkHelper sinkHelper = new _DIOEvents_SinkHelper();
                int pdwCookie = 0;
                // Advise registers the helper as a sink and outputs a cookie. If it throws, the
                // finally still releases the lock and the helper never enters the list.
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                // The cookie is the only handle that the matching remove and Dispose have for
                // Unadvise, so it must be stored on the helper.
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_ParaKeyEnableDelegate = handler;
                // Helpers of every event kind share one list; the remove methods tell them apart
                // by which delegate field is set.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                // Runs on every path, including exceptions from Init or Advise, so a failed
                // subscription never leaves the provider locked.
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_ParaKeyEnable; only the delegate field filled on the helper differs,
        /// and remove_ParaKeys matches on that field.
        /// </summary>
        public void add_ParaKeys(_DIOEvents_ParaKeysEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DIOEvents_SinkHelper sinkHelper = new _DIOEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                // Only this field is set, so the helper is skipped by every remove method except
                // remove_ParaKeys.
                sinkHelper.m_ParaKeysDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a ParaKeyText handler with its own sink helper and cookie.
        /// </summary>
        public void add_ParaKeyText(_DIOEvents_ParaKeyTextEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DIOEvents_SinkHelper sinkHelper = new _DIOEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_ParaKeyTextDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a ParaKeyValue handler. If this is the first subscription of any kind, Init
        /// connects first.
        /// </summary>
        public void add_ParaKeyValue(_DIOEvents_ParaKeyValueEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DIOEvents_SinkHelper sinkHelper = new _DIOEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                // The stored delegate is what remove_ParaKeyValue compares against later.
                sinkHelper.m_ParaKeyValueDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a SoftKeyBar handler through the same lazy connect and advise sequence.
        /// </summary>
        public void add_SoftKeyBar(_DIOEvents_SoftKeyBarEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DIOEvents_SinkHelper sinkHelper = new _DIOEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_SoftKeyBarDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a SoftKeyBtn handler; the cookie from Advise is kept on the helper for later
        /// removal.
        /// </summary>
        public void add_SoftKeyBtn(_DIOEvents_SoftKeyBtnEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DIOEvents_SinkHelper sinkHelper = new _DIOEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_SoftKeyBtnDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a NewWidth handler with its own advise registration.
        /// </summary>
        public void add_NewWidth(_DIOEvents_NewWidthEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DIOEvents_SinkHelper sinkHelper = new _DIOEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_NewWidthDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a Close handler. The name refers to the control's event, not to closing the
        /// provider; the provider is released through Dispose.
        /// </summary>
        public void add_Close(_DIOEvents_CloseEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DIOEvents_SinkHelper sinkHelper = new _DIOEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_CloseDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a CheckModulProc handler in the shared helper list.
        /// </summary>
        public void add_CheckModulProc(_DIOEvents_CheckModulProcEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DIOEvents_SinkHelper sinkHelper = new _DIOEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_CheckModulProcDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes an EnableModulProc handler. The lock is held across Init and Advise so that
        /// no concurrent remove can clear the connection midway.
        /// </summary>
        public void add_EnableModulProc(_DIOEvents_EnableModulProcEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DIOEvents_SinkHelper sinkHelper = new _DIOEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_EnableModulProcDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes an InitOK handler; the same handler may be added more than once.
        /// </summary>
        public void add_InitOK(_DIOEvents_InitOKEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DIOEvents_SinkHelper sinkHelper = new _DIOEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_InitOKDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a Help handler. This is the last of the twelve add methods, and all follow
        /// one pattern.
        /// </summary>
        public void add_Help(_DIOEvents_HelpEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DIOEvents_SinkHelper sinkHelper = new _DIOEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_HelpDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Scans helpers from the front and unadvises only the first one whose ParaKeyEnable
        /// delegate equals the handler, then returns. A handler added twice needs two removes, and
        /// a handler that matches nothing leaves everything unchanged.
        /// </summary>
        public void remove_ParaKeyEnable(_DIOEvents_ParaKeyEnableEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // count is read before any removal. It serves as the loop bound and later tells
                // whether the helper being removed was the only one.
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                // The do-while needs at least one element, so an empty list skips the scan
                // entirely.
                if (0 < count)
                {
                    do
                    {
                        _DIOEvents_SinkHelper helper = (_DIOEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        // Helpers made for other events have this field null and are skipped.
                        // Delegate.Equals compares target and method, so a new delegate built from
                        // the same method and instance still matches.
                        if (helper.m_ParaKeyEnableDelegate != null && helper.m_ParaKeyEnableDelegate.Equals(handler))
                        {
                            // The helper leaves the list before Unadvise. The method returns right
                            // after, so the shifted indices are never revisited.
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count is the size before removal, so count <= 1 means the list is
                            // now empty. With one helper, count is 1, both fields become null and
                            // the next add calls Init again. With three helpers, count is 3, two
                            // remain and the connection stays.
                            if (count <= 1)
                            {
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Returning inside try still runs the finally, so the lock is
                            // released.
                            return;
                        }
                        index++;
                    }
                    while (index < count);
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose ParaKeyValue delegate equals the handler, unadvising its
        /// cookie, and disconnects if it was the last helper.
        /// </summary>
        public void remove_ParaKeyValue(_DIOEvents_ParaKeyValueEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < count)
                {
                    do
                    {
                        _DIOEvents_SinkHelper helper = (_DIOEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if (helper.m_ParaKeyValueDelegate != null && helper.m_ParaKeyValueDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            // Unadvise uses the cookie that Advise returned for this helper alone,
                            // so other subscriptions keep their registrations.
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                        index++;
                    }
                    while (index < count);
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same scan for a ParaKeyText handler. A helper whose ParaKeyText field is set but differs
        /// from the handler is passed over.
        /// </summary>
        public void remove_ParaKeyText(_DIOEvents_ParaKeyTextEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < count)
                {
                    do
                    {
                        _DIOEvents_SinkHelper helper = (_DIOEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if (helper.m_ParaKeyTextDelegate != null && helper.m_ParaKeyTextDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                        index++;
                    }
                    while (index < count);
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one ParaKeys subscription. For example, with the list [Help, ParaKeys, ParaKeys]
        /// and count 3, the match at index 1 is removed, one ParaKeys helper remains, and the
        /// connection stays.
        /// </summary>
        public void remove_ParaKeys(_DIOEvents_ParaKeysEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < count)
                {
                    do
                    {
                        _DIOEvents_SinkHelper helper = (_DIOEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if (helper.m_ParaKeysDelegate != null && helper.m_ParaKeysDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                        index++;
                    }
                    while (index < count);
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one SoftKeyBar subscription by delegate equality.
        /// </summary>
        public void remove_SoftKeyBar(_DIOEvents_SoftKeyBarEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < count)
                {
                    do
                    {
                        _DIOEvents_SinkHelper helper = (_DIOEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if (helper.m_SoftKeyBarDelegate != null && helper.m_SoftKeyBarDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                        index++;
                    }
                    while (index < count);
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one SoftKeyBtn subscription. If it was the only helper of any kind, the provider
        /// drops its connection.
        /// </summary>
        public void remove_SoftKeyBtn(_DIOEvents_SoftKeyBtnEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < count)
                {
                    do
                    {
                        _DIOEvents_SinkHelper helper = (_DIOEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if (helper.m_SoftKeyBtnDelegate != null && helper.m_SoftKeyBtnDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The last-helper test counts helpers of every event kind, not only
                            // SoftKeyBtn ones.
                            if (count <= 1)
                            {
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                        index++;
                    }
                    while (index < count);
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one NewWidth subscription; if nothing matches, the loop ends and the method
        /// exits without changes.
        /// </summary>
        public void remove_NewWidth(_DIOEvents_NewWidthEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < count)
                {
                    do
                    {
                        _DIOEvents_SinkHelper helper = (_DIOEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if (helper.m_NewWidthDelegate != null && helper.m_NewWidthDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                        index++;
                    }
                    while (index < count);
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one Close handler's helper and unadvises it.
        /// </summary>
        public void remove_Close(_DIOEvents_CloseEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < count)
                {
                    do
                    {
                        _DIOEvents_SinkHelper helper = (_DIOEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if (helper.m_CloseDelegate != null && helper.m_CloseDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                        index++;
                    }
                    while (index < count);
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one CheckModulProc subscription by the same first-match rule.
        /// </summary>
        public void remove_CheckModulProc(_DIOEvents_CheckModulProcEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < count)
                {
                    do
                    {
                        _DIOEvents_SinkHelper helper = (_DIOEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if (helper.m_CheckModulProcDelegate != null && helper.m_CheckModulProcDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                        index++;
                    }
                    while (index < count);
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one EnableModulProc subscription, scanning the shared list in insertion order.
        /// </summary>
        public void remove_EnableModulProc(_DIOEvents_EnableModulProcEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < count)
                {
                    do
                    {
                        _DIOEvents_SinkHelper helper = (_DIOEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if (helper.m_EnableModulProcDelegate != null && helper.m_EnableModulProcDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                        index++;
                    }
                    while (index < count);
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one InitOK subscription. If that handler was added twice, the earlier
        /// registration goes first.
        /// </summary>
        public void remove_InitOK(_DIOEvents_InitOKEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < count)
                {
                    do
                    {
                        _DIOEvents_SinkHelper helper = (_DIOEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if (helper.m_InitOKDelegate != null && helper.m_InitOKDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                        index++;
                    }
                    while (index < count);
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one Help subscription, the last of the twelve remove methods, and all follow one
        /// pattern.
        /// </summary>
        public void remove_Help(_DIOEvents_HelpEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                int count = this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < count)
                {
                    do
                    {
                        _DIOEvents_SinkHelper helper = (_DIOEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if (helper.m_HelpDelegate != null && helper.m_HelpDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                        index++;
                    }
                    while (index < count);
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The explicit implementations route += and -= on _DIOEvents_Event to the add_ and remove_
        /// methods above, so callers using the interface get the same locking and connection
        /// handling.
        /// </summary>
        event _DIOEvents_HelpEventHandler _DIOEvents_Event.Help
        {
            add { this.add_Help(value); }
            remove { this.remove_Help(value); }
        }

        event _DIOEvents_InitOKEventHandler _DIOEvents_Event.InitOK
        {
            add { this.add_InitOK(value); }
            remove { this.remove_InitOK(value); }
        }

        /// <summary>
        /// Each accessor pair forwards to the method pair of the same event name; the pairs must
        /// stay matched, or a removal would search the wrong delegate field.
        /// </summary>
        event _DIOEvents_EnableModulProcEventHandler _DIOEvents_Event.EnableModulProc
        {
            add { this.add_EnableModulProc(value); }
            remove { this.remove_EnableModulProc(value); }
        }

        event _DIOEvents_CheckModulProcEventHandler _DIOEvents_Event.CheckModulProc
        {
            add { this.add_CheckModulProc(value); }
            remove { this.remove_CheckModulProc(value); }
        }

        event _DIOEvents_CloseEventHandler _DIOEvents_Event.Close
        {
            add { this.add_Close(value); }
            remove { this.remove_Close(value); }
        }

        event _DIOEvents_NewWidthEventHandler _DIOEvents_Event.NewWidth
        {
            add { this.add_NewWidth(value); }
            remove { this.remove_NewWidth(value); }
        }

        event _DIOEvents_SoftKeyBarEventHandler _DIOEvents_Event.SoftKeyBar
        {
            add { this.add_SoftKeyBar(value); }
            remove { this.remove_SoftKeyBar(value); }
        }

        event _DIOEvents_SoftKeyBtnEventHandler _DIOEvents_Event.SoftKeyBtn
        {
            add { this.add_SoftKeyBtn(value); }
            remove { this.remove_SoftKeyBtn(value); }
        }

        event _DIOEvents_ParaKeysEventHandler _DIOEvents_Event.ParaKeys
        {
            add { this.add_ParaKeys(value); }
            remove { this.remove_ParaKeys(value); }
        }

        event _DIOEvents_ParaKeyTextEventHandler _DIOEvents_Event.ParaKeyText
        {
            add { this.add_ParaKeyText(value); }
            remove { this.remove_ParaKeyText(value); }
        }

        event _DIOEvents_ParaKeyValueEventHandler _DIOEvents_Event.ParaKeyValue
        {
            add { this.add_ParaKeyValue(value); }
            remove { this.remove_ParaKeyValue(value); }
        }

        /// <summary>
        /// Last accessor pair, for ParaKeyEnable, forwarding like the others.
        /// </summary>
        event _DIOEvents_ParaKeyEnableEventHandler _DIOEvents_Event.ParaKeyEnable
        {
            add { this.add_ParaKeyEnable(value); }
            remove { this.remove_ParaKeyEnable(value); }
        }

        /// <summary>
        /// Detaches every remaining sink. Under the lock, if connected, it unadvises each stored
        /// cookie and then clears both fields. With no connection it does nothing, so a second call
        /// changes nothing.
        /// </summary>
        private void Finalize()
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    // Walks every helper regardless of event kind, since each holds its own advise
                    // cookie.
                    foreach (_DIOEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // Clearing both fields returns the provider to its unconnected state; a later
                    // add would run Init and connect again.
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Looks up the control's connection point for the interface identifier built below and
        /// starts an empty helper list. It is called only from the add methods, while they hold the
        /// lock.
        /// </summary>
        private void Init()
        {
            UCOMIConnectionPoint pPoint = null;
            // The identifier is built from raw bytes in the Guid(byte[]) layout. It must match
            // what the control's connection point container recognises, or the lookup fails.
            Guid riid = new Guid(new byte[] { 
                0x8b, 0x3a, 0x83, 0x15, 0xa8, 0x29, 0xcf, 0x11, 0x87, 0x47, 0, 0x20, 0xaf, 0x72, 0x7e, 0x35
             });
            // If this lookup throws, m_ConnectionPoint stays null and no list is created, so the
            // next add tries Init again.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out pPoint);
            this.m_ConnectionPoint = pPoint;
            // A fresh list means helpers from an earlier connection, already unadvised, are never
            // reused.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Takes the wrapper of the COM control and keeps it as a connection point container. The
        /// cast throws here if the object lacks that interface, and no connection is made until the
        /// first add.
        /// </summary>
        public _DIOEvents_EventProvider(object RCWHandle)
        {
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer)RCWHandle;
        }

        /// <summary>
        /// Unadvises every sink through Finalize, then calls GC.SuppressFinalize so that no
        /// finalization is done later for this object.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
