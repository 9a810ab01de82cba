// Stand-in for the welbelix ActiveX control (an OCX on Windows COM, which is not rebuilt here).
// It is the control as the event providers see it: a connection point container with one
// connection point that keeps the advised sinks and raises the control's events on them.
namespace PrimaryInterOp.welbelix.Stubs
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;

    public sealed class WelbelixControl : UCOMIConnectionPointContainer, UCOMIConnectionPoint
    {
        private const int CONNECT_E_NOCONNECTION = unchecked((int) 0x80040200);
        private readonly Dictionary<int, object> sinks = new Dictionary<int, object>();
        private int lastCookie;

        public Guid ConnectionIid { get; private set; }

        public int SinkCount
        {
            get { return this.sinks.Count; }
        }

        public void FindConnectionPoint(ref Guid riid, out UCOMIConnectionPoint ppCP)
        {
            this.ConnectionIid = riid;
            ppCP = this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++this.lastCookie;
            this.sinks.Add(pdwCookie, pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            if (!this.sinks.Remove(dwCookie))
            {
                throw new COMException("No connection for cookie " + dwCookie, CONNECT_E_NOCONNECTION);
            }
        }

        // Calls the event on every advised sink through its interface of the connection's IID.
        public void Raise(string eventName, params object[] args)
        {
            foreach (object sink in this.sinks.Values.ToList())
            {
                Type events = sink.GetType().GetInterfaces().First(i => i.GUID == this.ConnectionIid);
                events.GetMethod(eventName).Invoke(sink, args);
            }
        }

        public void EnumConnectionPoints(out UCOMIEnumConnectionPoints ppEnum)
        {
            throw new NotSupportedException();
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            throw new NotSupportedException();
        }

        public void GetConnectionPointContainer(out UCOMIConnectionPointContainer ppCPC)
        {
            throw new NotSupportedException();
        }

        public void EnumConnections(out UCOMIEnumConnections ppEnum)
        {
            throw new NotSupportedException();
        }
    }
}
