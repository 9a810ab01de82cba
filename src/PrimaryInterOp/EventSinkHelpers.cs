/*
 * Bridges COM connection-point events to .NET delegates. The sink helper classes implement COM
 * event interfaces, and each callback method forwards its arguments to a stored delegate when one
 * is set. The event provider turns each .NET event add or remove into an Advise or Unadvise call
 * on a connection point. That connection point is looked up lazily from the container handed to
 * its constructor. The provider's connection point and helper list are shared by all its add,
 * remove and dispose paths, which serialize on lock(this). The order is: construct with a
 * container; the first add runs Init; later removes and Dispose detach helpers by the cookies that
 * Advise returned.
 */
namespace PrimaryInterOp.welbelix
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None keeps the runtime from generating a class interface, so COM reaches
    /// this object only through the _DIstWerteEvents interface it implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    internal sealed class _DIstWerteEvents_SinkHelper : _DIstWerteEvents
    {
        /// <summary>
        /// Cookie returned by Advise when the provider registered this helper; the provider hands
        /// it back to Unadvise to detach exactly this helper. It stays zero until the provider
        /// assigns it.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// The provider sets only one of these delegate slots per helper, the one for the event
        /// being subscribed to, and leaves the rest null. All helpers are advised on the same
        /// connection point, so each one receives every kind of callback. The null checks in the
        /// methods below make a helper ignore the callbacks it was not created for.
        /// </summary>
        public _DIstWerteEvents_ParaKeyEnableEventHandler m_ParaKeyEnableDelegate;
        public _DIstWerteEvents_ParaKeyValueEventHandler m_ParaKeyValueDelegate;
        public _DIstWerteEvents_ParaKeyTextEventHandler m_ParaKeyTextDelegate;
        public _DIstWerteEvents_ParaKeysEventHandler m_ParaKeysDelegate;
        public _DIstWerteEvents_SoftKeyBtnEventHandler m_SoftKeyBtnDelegate;
        public _DIstWerteEvents_SoftKeyBarEventHandler m_SoftKeyBarDelegate;
        public _DIstWerteEvents_NewWidthEventHandler m_NewWidthDelegate;
        public _DIstWerteEvents_CloseEventHandler m_CloseDelegate;
        public _DIstWerteEvents_CheckModulProcEventHandler m_CheckModulProcDelegate;
        public _DIstWerteEvents_EnableModulProcEventHandler m_EnableModulProcDelegate;
        public _DIstWerteEvents_InitOKEventHandler m_InitOKDelegate;
        public _DIstWerteEvents_HelpEventHandler m_HelpDelegate;

        /// <summary>
        /// Every slot starts null and the cookie zero, so a new helper forwards nothing until the
        /// provider advises it and fills one slot.
        /// </summary>
        internal _DIstWerteEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ParaKeyEnableDelegate = null;
            this.m_ParaKeyValueDelegate = null;
            this.m_ParaKeyTextDelegate = null;
            this.m_ParaKeysDelegate = null;
            this.m_SoftKeyBtnDelegate = null;
            this.m_SoftKeyBarDelegate = null;
            this.m_NewWidthDelegate = null;
            this.m_CloseDelegate = null;
            this.m_CheckModulProcDelegate = null;
            this.m_EnableModulProcDelegate = null;
            this.m_InitOKDelegate = null;
            this.m_HelpDelegate = null;
        }

        /// <summary>
        /// Called by the COM source. It forwards the index and flag unchanged, and does nothing
        /// when this helper was created for another event. An exception thrown by the handler
        /// propagates out of this method to the caller.
        /// </summary>
        public void ParaKeyEnable(short nIndex, bool bEnable)
        {
            if (this.m_ParaKeyEnableDelegate != null)
            {
                this.m_ParaKeyEnableDelegate(nIndex, bEnable);
            }
        }

        /// <summary>
        /// Forwards the index and value string as received; a null string is passed through
        /// unchanged.
        /// </summary>
        public void ParaKeyValue(short nIndex, string strValue)
        {
            if (this.m_ParaKeyValueDelegate != null)
            {
                this.m_ParaKeyValueDelegate(nIndex, strValue);
            }
        }

        /// <summary>
        /// Same forwarding rule as ParaKeyValue, for the text variant of the same index-plus-string
        /// callback.
        /// </summary>
        public void ParaKeyText(short nIndex, string strText)
        {
            if (this.m_ParaKeyTextDelegate != null)
            {
                this.m_ParaKeyTextDelegate(nIndex, strText);
            }
        }

        /// <summary>
        /// Single-flag callback; forwarded only when this helper carries a ParaKeys handler.
        /// </summary>
        public void ParaKeys(bool bShow)
        {
            if (this.m_ParaKeysDelegate != null)
            {
                this.m_ParaKeysDelegate(bShow);
            }
        }

        /// <summary>
        /// Passes all four arguments to the handler in the order received, with none checked or
        /// converted.
        /// </summary>
        public void SoftKeyBtn(short nBtn, string strBtn, short nProcID, string strParaList)
        {
            if (this.m_SoftKeyBtnDelegate != null)
            {
                this.m_SoftKeyBtnDelegate(nBtn, strBtn, nProcID, strParaList);
            }
        }

        /// <summary>
        /// The single string argument goes to the handler as is.
        /// </summary>
        public void SoftKeyBar(string strSFKB)
        {
            if (this.m_SoftKeyBarDelegate != null)
            {
                this.m_SoftKeyBarDelegate(strSFKB);
            }
        }

        /// <summary>
        /// The short width value is forwarded without range checks, so any short value, including
        /// negatives, reaches the handler.
        /// </summary>
        public void NewWidth(short nNewWidth)
        {
            if (this.m_NewWidthDelegate != null)
            {
                this.m_NewWidthDelegate(nNewWidth);
            }
        }

        /// <summary>
        /// The only callback with no arguments; it invokes the handler when one is stored.
        /// </summary>
        public void Close()
        {
            if (this.m_CloseDelegate != null)
            {
                this.m_CloseDelegate();
            }
        }

        /// <summary>
        /// Forwards the procedure id and flag; helpers registered for EnableModulProc ignore this
        /// call even though the signature matches.
        /// </summary>
        public void CheckModulProc(short nProcID, bool bCheck)
        {
            if (this.m_CheckModulProcDelegate != null)
            {
                this.m_CheckModulProcDelegate(nProcID, bCheck);
            }
        }

        /// <summary>
        /// Same shape as CheckModulProc but tied to its own slot, so handlers for the two events
        /// never receive each other's calls.
        /// </summary>
        public void EnableModulProc(short nProcID, bool bEnable)
        {
            if (this.m_EnableModulProcDelegate != null)
            {
                this.m_EnableModulProcDelegate(nProcID, bEnable);
            }
        }

        /// <summary>
        /// Forwards the boolean result flag to the InitOK handler, if this helper has one.
        /// </summary>
        public void InitOK(bool bOK)
        {
            if (this.m_InitOKDelegate != null)
            {
                this.m_InitOKDelegate(bOK);
            }
        }

        /// <summary>
        /// Forwards both strings in order, module first and key second.
        /// </summary>
        public void Help(string strModule, string strKey)
        {
            if (this.m_HelpDelegate != null)
            {
                this.m_HelpDelegate(strModule, strKey);
            }
        }
    }

    internal sealed partial class _DIstWerteEvents_EventProvider : _DIstWerteEvents_Event, IDisposable
    {
        /// <summary>
        /// Null until the first add runs Init, and set back to null when the last helper is removed
        /// or on Dispose. The add methods treat null as the signal to run Init again.
        /// </summary>
        private UCOMIConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// One helper per live subscription, kept in subscription order. It is created together
        /// with the connection point in Init and dropped together with it.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Set once by the constructor and never cleared, so Init can look up the connection point
        /// again after a reset.
        /// </summary>
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Each subscription gets its own helper and its own Advise registration. Adding the same
        /// handler twice therefore yields two helpers with two cookies, and the handler runs twice
        /// per callback. The lock keeps the lazy Init and the list update consistent when several
        /// threads subscribe at once.
        /// </summary>
        public void add_ParaKeyEnable(_DIstWerteEvents_ParaKeyEnableEventHandler handler)
        {
            lock (this)
            {
                // Lazy setup: nothing is requested from the COM object until the first handler of
                // any event is added.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DIstWerteEvents_SinkHelper helper = new _DIstWerteEvents_SinkHelper();
                int pdwCookie = 0;
                // Registers the helper with the COM source and receives the cookie that identifies
                // this registration. If Advise throws, the exception leaves before the helper is
                // added to the list.
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                // Until this slot is filled the helper forwards nothing, so a callback arriving
                // just after Advise is ignored rather than sent to a wrong handler.
                helper.m_ParaKeyEnableDelegate = handler;
                // Recording the helper here is what lets the remove methods and Dispose find its
                // cookie later.
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Same sequence as add_ParaKeyEnable, with the handler stored in the ParaKeys slot so only
        /// ParaKeys callbacks reach it.
        /// </summary>
        public void add_ParaKeys(_DIstWerteEvents_ParaKeysEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DIstWerteEvents_SinkHelper helper = new _DIstWerteEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_ParaKeysDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Same sequence, with the handler stored in the ParaKeyText slot.
        /// </summary>
        public void add_ParaKeyText(_DIstWerteEvents_ParaKeyTextEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DIstWerteEvents_SinkHelper helper = new _DIstWerteEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_ParaKeyTextDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Same sequence, with the handler stored in the ParaKeyValue slot.
        /// </summary>
        public void add_ParaKeyValue(_DIstWerteEvents_ParaKeyValueEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DIstWerteEvents_SinkHelper helper = new _DIstWerteEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_ParaKeyValueDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Same sequence, with the handler stored in the SoftKeyBar slot.
        /// </summary>
        public void add_SoftKeyBar(_DIstWerteEvents_SoftKeyBarEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DIstWerteEvents_SinkHelper helper = new _DIstWerteEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_SoftKeyBarDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Same sequence, with the handler stored in the SoftKeyBtn slot.
        /// </summary>
        public void add_SoftKeyBtn(_DIstWerteEvents_SoftKeyBtnEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DIstWerteEvents_SinkHelper helper = new _DIstWerteEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_SoftKeyBtnDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Same sequence, with the handler stored in the NewWidth slot.
        /// </summary>
        public void add_NewWidth(_DIstWerteEvents_NewWidthEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DIstWerteEvents_SinkHelper helper = new _DIstWerteEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_NewWidthDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Same sequence, with the handler stored in the Close slot.
        /// </summary>
        public void add_Close(_DIstWerteEvents_CloseEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DIstWerteEvents_SinkHelper helper = new _DIstWerteEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_CloseDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Same sequence, with the handler stored in the CheckModulProc slot.
        /// </summary>
        public void add_CheckModulProc(_DIstWerteEvents_CheckModulProcEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DIstWerteEvents_SinkHelper helper = new _DIstWerteEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_CheckModulProcDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Same sequence, with the handler stored in the EnableModulProc slot.
        /// </summary>
        public void add_EnableModulProc(_DIstWerteEvents_EnableModulProcEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DIstWerteEvents_SinkHelper helper = new _DIstWerteEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_EnableModulProcDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Same sequence, with the handler stored in the InitOK slot.
        /// </summary>
        public void add_InitOK(_DIstWerteEvents_InitOKEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DIstWerteEvents_SinkHelper helper = new _DIstWerteEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_InitOKDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Same sequence, with the handler stored in the Help slot.
        /// </summary>
        public void add_Help(_DIstWerteEvents_HelpEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DIstWerteEvents_SinkHelper helper = new _DIstWerteEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_HelpDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Detaches every remaining helper through Finalize. It then calls GC.SuppressFinalize,
        /// which tells the runtime not to run a finalizer for this object.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unadvises every helper by its cookie, then drops the connection point and the list, so a
        /// later add starts over with Init. When the connection point is already null, because
        /// nothing was added or everything was removed, the method does nothing, which makes a
        /// second call harmless.
        /// </summary>
        private void Finalize()
        {
            lock (this)
            {
                if (this.m_ConnectionPoint != null)
                {
                    // Iterates the list without modifying it; the list is replaced with null only
                    // after the loop finishes.
                    foreach (_DIstWerteEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
        }

        /// <summary>
        /// The explicit interface events route += and -= to the public add_ and remove_ methods, so
        /// subscribing through _DIstWerteEvents_Event also goes through Advise and Unadvise.
        /// </summary>
        event _DIstWerteEvents_HelpEventHandler _DIstWerteEvents_Event.Help
        {
            add { this.add_Help(value); }
            remove { this.remove_Help(value); }
        }

        /// <summary>
        /// Same routing for InitOK.
        /// </summary>
        event _DIstWerteEvents_InitOKEventHandler _DIstWerteEvents_Event.InitOK
        {
            add { this.add_InitOK(value); }
            remove { this.remove_InitOK(value); }
        }

        /// <summary>
        /// Same routing for EnableModulProc.
        /// </summary>
        event _DIstWerteEvents_EnableModulProcEventHandler _DIstWerteEvents_Event.EnableModulProc
        {
            add { this.add_EnableModulProc(value); }
            remove { this.remove_EnableModulProc(value); }
        }

        /// <summary>
        /// Same routing for CheckModulProc.
        /// </summary>
        event _DIstWerteEvents_CheckModulProcEventHandler _DIstWerteEvents_Event.CheckModulProc
        {
            add { this.add_CheckModulProc(value); }
            remove { this.remove_CheckModulProc(value); }
        }

        /// <summary>
        /// Same routing for Close.
        /// </summary>
        event _DIstWerteEvents_CloseEventHandler _DIstWerteEvents_Event.Close
        {
            add { this.add_Close(value); }
            remove { this.remove_Close(value); }
        }

        /// <summary>
        /// Same routing for NewWidth.
        /// </summary>
        event _DIstWerteEvents_NewWidthEventHandler _DIstWerteEvents_Event.NewWidth
        {
            add { this.add_NewWidth(value); }
            remove { this.remove_NewWidth(value); }
        }

        /// <summary>
        /// Same routing for SoftKeyBar.
        /// </summary>
        event _DIstWerteEvents_SoftKeyBarEventHandler _DIstWerteEvents_Event.SoftKeyBar
        {
            add { this.add_SoftKeyBar(value); }
            remove { this.remove_SoftKeyBar(value); }
        }

        /// <summary>
        /// Same routing for SoftKeyBtn.
        /// </summary>
        event _DIstWerteEvents_SoftKeyBtnEventHandler _DIstWerteEvents_Event.SoftKeyBtn
        {
            add { this.add_SoftKeyBtn(value); }
            remove { this.remove_SoftKeyBtn(value); }
        }

        /// <summary>
        /// Same routing for ParaKeys.
        /// </summary>
        event _DIstWerteEvents_ParaKeysEventHandler _DIstWerteEvents_Event.ParaKeys
        {
            add { this.add_ParaKeys(value); }
            remove { this.remove_ParaKeys(value); }
        }

        /// <summary>
        /// Same routing for ParaKeyText.
        /// </summary>
        event _DIstWerteEvents_ParaKeyTextEventHandler _DIstWerteEvents_Event.ParaKeyText
        {
            add { this.add_ParaKeyText(value); }
            remove { this.remove_ParaKeyText(value); }
        }

        /// <summary>
        /// Same routing for ParaKeyValue.
        /// </summary>
        event _DIstWerteEvents_ParaKeyValueEventHandler _DIstWerteEvents_Event.ParaKeyValue
        {
            add { this.add_ParaKeyValue(value); }
            remove { this.remove_ParaKeyValue(value); }
        }

        /// <summary>
        /// Same routing for ParaKeyEnable.
        /// </summary>
        event _DIstWerteEvents_ParaKeyEnableEventHandler _DIstWerteEvents_Event.ParaKeyEnable
        {
            add { this.add_ParaKeyEnable(value); }
            remove { this.remove_ParaKeyEnable(value); }
        }

        /// <summary>
        /// Called only from the add methods, under their lock, and only while the connection point
        /// is null. It asks the container for the connection point of the event interface
        /// identified by the fixed ID built below. It then starts an empty helper list.
        /// </summary>
        private void Init()
        {
            UCOMIConnectionPoint ppCP = null;
            Guid iid = new Guid(new byte[] { 0x87, 0x3a, 0x83, 0x15, 0xa8, 0x29, 0xcf, 0x11, 0x87, 0x47, 0, 0x20, 0xaf, 0x72, 0x7e, 0x35 });
            // FindConnectionPoint takes the interface ID by reference and returns the matching
            // connection point through the out parameter.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out ppCP);
            this.m_ConnectionPoint = ppCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Finds the first helper whose ParaKeyEnable slot equals the handler, removes it from the
        /// list and unadvises its cookie. Delegate equality compares target and method, so an
        /// equivalent delegate created separately still matches. Helpers for other events are
        /// skipped by the null check. Only one match is removed per call, so a handler added twice
        /// needs two removes. When nothing matches, nothing changes.
        /// </summary>
        public void remove_ParaKeyEnable(_DIstWerteEvents_ParaKeyEnableEventHandler handler)
        {
            lock (this)
            {
                // Count is taken before RemoveAt, so inside the loop it still means the number of
                // helpers that existed before this removal.
                int count = this.m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    _DIstWerteEvents_SinkHelper helper = (_DIstWerteEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                    if ((helper.m_ParaKeyEnableDelegate != null) && helper.m_ParaKeyEnableDelegate.Equals(handler))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // Example: with helpers for ParaKeyEnable and Help, removing the
                        // ParaKeyEnable handler sees count 2, removes it and keeps the connection
                        // point. Removing Help next sees count 1 and falls through to the reset.
                        if (count > 1)
                        {
                            break;
                        }
                        // The last helper is gone, so both fields are cleared; the next add then
                        // calls Init again.
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        // Breaking right after RemoveAt matters, because the list has shifted and
                        // count is now stale.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same search-and-unadvise logic as remove_ParaKeyEnable, matching on the ParaKeys slot.
        /// </summary>
        public void remove_ParaKeys(_DIstWerteEvents_ParaKeysEventHandler handler)
        {
            lock (this)
            {
                int count = this.m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    _DIstWerteEvents_SinkHelper helper = (_DIstWerteEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                    if ((helper.m_ParaKeysDelegate != null) && helper.m_ParaKeysDelegate.Equals(handler))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (count > 1)
                        {
                            break;
                        }
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same logic, matching on the ParaKeyText slot.
        /// </summary>
        public void remove_ParaKeyText(_DIstWerteEvents_ParaKeyTextEventHandler handler)
        {
            lock (this)
            {
                int count = this.m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    _DIstWerteEvents_SinkHelper helper = (_DIstWerteEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                    if ((helper.m_ParaKeyTextDelegate != null) && helper.m_ParaKeyTextDelegate.Equals(handler))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (count > 1)
                        {
                            break;
                        }
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same logic, matching on the ParaKeyValue slot.
        /// </summary>
        public void remove_ParaKeyValue(_DIstWerteEvents_ParaKeyValueEventHandler handler)
        {
            lock (this)
            {
                int count = this.m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    _DIstWerteEvents_SinkHelper helper = (_DIstWerteEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                    if ((helper.m_ParaKeyValueDelegate != null) && helper.m_ParaKeyValueDelegate.Equals(handler))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (count > 1)
                        {
                            break;
                        }
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same logic, matching on the SoftKeyBar slot.
        /// </summary>
        public void remove_SoftKeyBar(_DIstWerteEvents_SoftKeyBarEventHandler handler)
        {
            lock (this)
            {
                int count = this.m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    _DIstWerteEvents_SinkHelper helper = (_DIstWerteEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                    if ((helper.m_SoftKeyBarDelegate != null) && helper.m_SoftKeyBarDelegate.Equals(handler))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (count > 1)
                        {
                            break;
                        }
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same logic, matching on the SoftKeyBtn slot.
        /// </summary>
        public void remove_SoftKeyBtn(_DIstWerteEvents_SoftKeyBtnEventHandler handler)
        {
            lock (this)
            {
                int count = this.m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    _DIstWerteEvents_SinkHelper helper = (_DIstWerteEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                    if ((helper.m_SoftKeyBtnDelegate != null) && helper.m_SoftKeyBtnDelegate.Equals(handler))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (count > 1)
                        {
                            break;
                        }
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same logic, matching on the NewWidth slot.
        /// </summary>
        public void remove_NewWidth(_DIstWerteEvents_NewWidthEventHandler handler)
        {
            lock (this)
            {
                int count = this.m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    _DIstWerteEvents_SinkHelper helper = (_DIstWerteEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                    if ((helper.m_NewWidthDelegate != null) && helper.m_NewWidthDelegate.Equals(handler))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (count > 1)
                        {
                            break;
                        }
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same logic, matching on the Close slot.
        /// </summary>
        public void remove_Close(_DIstWerteEvents_CloseEventHandler handler)
        {
            lock (this)
            {
                int count = this.m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    _DIstWerteEvents_SinkHelper helper = (_DIstWerteEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                    if ((helper.m_CloseDelegate != null) && helper.m_CloseDelegate.Equals(handler))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (count > 1)
                        {
                            break;
                        }
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same logic, matching on the CheckModulProc slot; helpers holding an EnableModulProc
        /// handler are skipped even though the signatures match.
        /// </summary>
        public void remove_CheckModulProc(_DIstWerteEvents_CheckModulProcEventHandler handler)
        {
            lock (this)
            {
                int count = this.m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    _DIstWerteEvents_SinkHelper helper = (_DIstWerteEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                    if ((helper.m_CheckModulProcDelegate != null) && helper.m_CheckModulProcDelegate.Equals(handler))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (count > 1)
                        {
                            break;
                        }
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same logic, matching on the EnableModulProc slot.
        /// </summary>
        public void remove_EnableModulProc(_DIstWerteEvents_EnableModulProcEventHandler handler)
        {
            lock (this)
            {
                int count = this.m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    _DIstWerteEvents_SinkHelper helper = (_DIstWerteEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                    if ((helper.m_EnableModulProcDelegate != null) && helper.m_EnableModulProcDelegate.Equals(handler))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (count > 1)
                        {
                            break;
                        }
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same logic, matching on the InitOK slot.
        /// </summary>
        public void remove_InitOK(_DIstWerteEvents_InitOKEventHandler handler)
        {
            lock (this)
            {
                int count = this.m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    _DIstWerteEvents_SinkHelper helper = (_DIstWerteEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                    if ((helper.m_InitOKDelegate != null) && helper.m_InitOKDelegate.Equals(handler))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (count > 1)
                        {
                            break;
                        }
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same logic, matching on the Help slot. The clearing of both fields below applies no
        /// matter which event's helper happens to be the last one in the list.
        /// </summary>
        public void remove_Help(_DIstWerteEvents_HelpEventHandler handler)
        {
            lock (this)
            {
                int count = this.m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    _DIstWerteEvents_SinkHelper helper = (_DIstWerteEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                    if ((helper.m_HelpDelegate != null) && helper.m_HelpDelegate.Equals(handler))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (count > 1)
                        {
                            break;
                        }
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Stores only the container; the connection point is not requested until the first add. An
        /// argument that does not implement UCOMIConnectionPointContainer makes this cast throw
        /// InvalidCastException.
        /// </summary>
        public _DIstWerteEvents_EventProvider(object ConnectionPointContainer)
        {
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) ConnectionPointContainer;
        }
    }

    /// <summary>
    /// Sink for the _DIOEvents interface, built the same way as _DIstWerteEvents_SinkHelper. It
    /// holds one cookie and twelve delegate slots, and each callback forwards only when its slot is
    /// set. It exposes no generated class interface to COM.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    internal sealed class _DIOEvents_SinkHelper : _DIOEvents
    {
        /// <summary>
        /// Cookie from the Advise call that registered this helper; zero until assigned.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// As in the other sink, a helper is meant to carry one filled slot, and the null checks
        /// make it ignore the other callbacks.
        /// </summary>
        public _DIOEvents_ParaKeyEnableEventHandler m_ParaKeyEnableDelegate;
        public _DIOEvents_ParaKeyValueEventHandler m_ParaKeyValueDelegate;
        public _DIOEvents_ParaKeyTextEventHandler m_ParaKeyTextDelegate;
        public _DIOEvents_ParaKeysEventHandler m_ParaKeysDelegate;
        public _DIOEvents_SoftKeyBtnEventHandler m_SoftKeyBtnDelegate;
        public _DIOEvents_SoftKeyBarEventHandler m_SoftKeyBarDelegate;
        public _DIOEvents_NewWidthEventHandler m_NewWidthDelegate;
        public _DIOEvents_CloseEventHandler m_CloseDelegate;
        public _DIOEvents_CheckModulProcEventHandler m_CheckModulProcDelegate;
        public _DIOEvents_EnableModulProcEventHandler m_EnableModulProcDelegate;
        public _DIOEvents_InitOKEventHandler m_InitOKDelegate;
        public _DIOEvents_HelpEventHandler m_HelpDelegate;

        /// <summary>
        /// Every slot starts null, so the helper is inert until one delegate is assigned.
        /// </summary>
        internal _DIOEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ParaKeyEnableDelegate = null;
            this.m_ParaKeyValueDelegate = null;
            this.m_ParaKeyTextDelegate = null;
            this.m_ParaKeysDelegate = null;
            this.m_SoftKeyBtnDelegate = null;
            this.m_SoftKeyBarDelegate = null;
            this.m_NewWidthDelegate = null;
            this.m_CloseDelegate = null;
            this.m_CheckModulProcDelegate = null;
            this.m_EnableModulProcDelegate = null;
            this.m_InitOKDelegate = null;
            this.m_HelpDelegate = null;
        }

        /// <summary>
        /// No-argument callback; it invokes the Close handler when set.
        /// </summary>
        public void Close()
        {
            if (this.m_CloseDelegate != null)
            {
                this.m_CloseDelegate();
            }
        }

        /// <summary>
        /// Forwards the boolean flag to the InitOK handler.
        /// </summary>
        public void InitOK(bool bOK)
        {
            if (this.m_InitOKDelegate != null)
            {
                this.m_InitOKDelegate(bOK);
            }
        }

        /// <summary>
        /// Forwards the short width unchanged; no range is enforced.
        /// </summary>
        public void NewWidth(short nNewWidth)
        {
            if (this.m_NewWidthDelegate != null)
            {
                this.m_NewWidthDelegate(nNewWidth);
            }
        }

        /// <summary>
        /// Forwards the index and flag to the ParaKeyEnable handler.
        /// </summary>
        public void ParaKeyEnable(short nIndex, bool bEnable)
        {
            if (this.m_ParaKeyEnableDelegate != null)
            {
                this.m_ParaKeyEnableDelegate(nIndex, bEnable);
            }
        }

        /// <summary>
        /// Forwards the single show flag.
        /// </summary>
        public void ParaKeys(bool bShow)
        {
            if (this.m_ParaKeysDelegate != null)
            {
                this.m_ParaKeysDelegate(bShow);
            }
        }

        /// <summary>
        /// Forwards the index and text, passing a null string through as is.
        /// </summary>
        public void ParaKeyText(short nIndex, string strText)
        {
            if (this.m_ParaKeyTextDelegate != null)
            {
                this.m_ParaKeyTextDelegate(nIndex, strText);
            }
        }

        /// <summary>
        /// Forwards the index and value string unchanged.
        /// </summary>
        public void ParaKeyValue(short nIndex, string strValue)
        {
            if (this.m_ParaKeyValueDelegate != null)
            {
                this.m_ParaKeyValueDelegate(nIndex, strValue);
            }
        }

        /// <summary>
        /// Passes the single string straight to the handler.
        /// </summary>
        public void SoftKeyBar(string strSFKB)
        {
            if (this.m_SoftKeyBarDelegate != null)
            {
                this.m_SoftKeyBarDelegate(strSFKB);
            }
        }

        /// <summary>
        /// Passes all four arguments to the handler in the order received.
        /// </summary>
        public void SoftKeyBtn(short nBtn, string strBtn, short nProcID, string strParaList)
        {
            if (this.m_SoftKeyBtnDelegate != null)
            {
                this.m_SoftKeyBtnDelegate(nBtn, strBtn, nProcID, strParaList);
            }
        }

        /// <summary>
        /// Forwards the procedure id and check flag.
        /// </summary>
        public void CheckModulProc(short nProcID, bool bCheck)
        {
            if (this.m_CheckModulProcDelegate != null)
            {
                this.m_CheckModulProcDelegate(nProcID, bCheck);
            }
        }

        /// <summary>
        /// Forwards the procedure id and enable flag; its slot is separate from CheckModulProc
        /// despite the same signature.
        /// </summary>
        public void EnableModulProc(short nProcID, bool bEnable)
        {
            if (this.m_EnableModulProcDelegate != null)
            {
                this.m_EnableModulProcDelegate(nProcID, bEnable);
            }
        }

        /// <summary>
        /// Forwards the module and key strings in that order. An exception thrown by the handler
        /// propagates out of this method to the caller.
        /// </summary>
        public void Help(string strModule, string strKey)
        {
            if (this.m_HelpDelegate != null)
            {
                this.m_HelpDelegate(strModule, strKey);
            }
        }
    }
}
