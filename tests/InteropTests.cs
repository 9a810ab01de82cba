/*
 * Checks the COM event providers and the coclass metadata by reflection against WelbelixControl.
 * EventTests compiles one handler per event that writes a line through Describe into a shared
 * list, attaches it through the event provider built over the control, raises events through
 * control.Raise and compares the list. It then detaches the handlers and checks the control's
 * SinkCount. The first handler must be added before any Raise, since the control learns the
 * connection IID only when the provider calls FindConnectionPoint. ControlTests compares the
 * coclass attributes, GUIDs and DispIds.
 */
namespace PrimaryInterOp.welbelix.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Runtime.InteropServices;

    using PrimaryInterOp.welbelix.Stubs;
    using Xunit;

    public class EventTests
    {
        [Theory]
        [InlineData(typeof(_DIOEvents_Event))]
        [InlineData(typeof(_DIstWerteEvents_Event))]
        public void EveryEventReachesItsHandlerUntilRemoved(Type events)
        {
            WelbelixControl control = new WelbelixControl();
            ComEventInterfaceAttribute attribute = Attribute(events);
            object provider = Activator.CreateInstance(attribute.EventProvider, control);
            List<string> received = new List<string>();
            Dictionary<EventInfo, Delegate> handlers = events.GetEvents().ToDictionary(e => e, e => Record(e, "handler", received));
            // Event names must match the source interface's method names one to one, so the loop
            // below covers every source method.
            Assert.Equal(attribute.SourceInterface.GetMethods().Select(m => m.Name).OrderBy(n => n), handlers.Keys.Select(e => e.Name).OrderBy(n => n));

            foreach (KeyValuePair<EventInfo, Delegate> handler in handlers)
            {
                handler.Key.AddEventHandler(provider, handler.Value);
            }
            // Raise picks each sink's interface by this IID, so the provider must have asked for
            // the source interface's GUID.
            Assert.Equal(attribute.SourceInterface.GUID, control.ConnectionIid);
            foreach (EventInfo eventInfo in handlers.Keys)
            {
                received.Clear();
                // For example, a short parameter at position 0 gets the value 7 and is expected
                // back as "handler Name(7)".
                object[] args = Arguments(eventInfo);
                control.Raise(eventInfo.Name, args);
                Assert.Equal(new[] { Describe("handler", eventInfo.Name, args) }, received);
            }

            foreach (KeyValuePair<EventInfo, Delegate> handler in handlers)
            {
                handler.Key.RemoveEventHandler(provider, handler.Value);
            }
            Assert.Equal(0, control.SinkCount);
            received.Clear();
            // With no sinks left, Raise iterates nothing, so an empty list shows no detached
            // handler still runs.
            control.Raise("Close");
            Assert.Empty(received);
        }

        [Theory]
        [InlineData(typeof(_DIOEvents_Event))]
        [InlineData(typeof(_DIstWerteEvents_Event))]
        public void RemovingOneHandlerKeepsTheOthersAndDisposeUnadvisesAll(Type events)
        {
            WelbelixControl control = new WelbelixControl();
            // This first provider is disposed with nothing advised, so Dispose must not throw when
            // it holds no connection.
            Type providerType = Attribute(events).EventProvider;
            ((IDisposable) Activator.CreateInstance(providerType, control)).Dispose();

            object provider = Activator.CreateInstance(providerType, control);
            List<string> received = new List<string>();
            EventInfo newWidth = events.GetEvent("NewWidth");
            Delegate first = Record(newWidth, "first", received);
            Delegate second = Record(newWidth, "second", received);
            newWidth.AddEventHandler(provider, first);
            newWidth.AddEventHandler(provider, second);
            newWidth.RemoveEventHandler(provider, first);
            // The short matches NewWidth's parameter type; only second should record "second
            // NewWidth(640)".
            control.Raise("NewWidth", (short) 640);
            Assert.Equal(new[] { Describe("second", "NewWidth", new object[] { (short) 640 }) }, received);
            Assert.Equal(1, control.SinkCount);

            newWidth.RemoveEventHandler(provider, second);
            newWidth.AddEventHandler(provider, first);
            events.GetEvent("Close").AddEventHandler(provider, Record(events.GetEvent("Close"), "first", received));
            // After second is removed and first and a Close handler are added, a count of 2 means
            // each attached handler holds its own sink.
            Assert.Equal(2, control.SinkCount);
            ((IDisposable) provider).Dispose();
            Assert.Equal(0, control.SinkCount);
        }

        private static ComEventInterfaceAttribute Attribute(Type events)
        {
            // Index 0 throws if the type has no ComEventInterfaceAttribute.
            return (ComEventInterfaceAttribute) events.GetCustomAttributes(typeof(ComEventInterfaceAttribute), false)[0];
        }

        private static object[] Arguments(EventInfo eventInfo)
        {
            // Values follow the parameter position: a short at position 1 becomes 8, any bool
            // becomes true, and any other type becomes "text" plus the position, such as "text2".
            return eventInfo.EventHandlerType.GetMethod("Invoke").GetParameters()
                .Select(p => p.ParameterType == typeof(short) ? (short) (p.Position + 7) : p.ParameterType == typeof(bool) ? (object) true : "text" + p.Position)
                .ToArray();
        }

        private static string Describe(string handler, string eventName, object[] args)
        {
            // string.Join calls ToString on each argument, so a bool is written as "True".
            return handler + " " + eventName + "(" + string.Join(", ", args) + ")";
        }

        // A handler of the event's delegate type that adds what it receives to the list.
        private static Delegate Record(EventInfo eventInfo, string handler, List<string> received)
        {
            // The lambda's parameters copy the delegate's Invoke signature, so the compiled result
            // can be cast to the event's handler type.
            ParameterExpression[] parameters = eventInfo.EventHandlerType.GetMethod("Invoke").GetParameters()
                .Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            // Describe is private and static, so the lookup needs these binding flags; each
            // argument is boxed into an object array to match its parameter.
            Expression describe = Expression.Call(typeof(EventTests).GetMethod("Describe", BindingFlags.NonPublic | BindingFlags.Static),
                Expression.Constant(handler), Expression.Constant(eventInfo.Name),
                Expression.NewArrayInit(typeof(object), parameters.Select(p => Expression.Convert(p, typeof(object)))));
            Expression add = Expression.Call(Expression.Constant(received), typeof(List<string>).GetMethod("Add"), describe);
            return Expression.Lambda(eventInfo.EventHandlerType, add, parameters).Compile();
        }
    }

    public class ControlTests
    {
        [Theory]
        [InlineData(typeof(IO), typeof(IOClass), typeof(_DIO))]
        [InlineData(typeof(IstWerte), typeof(IstWerteClass), typeof(_DIstWerte))]
        public void CoclassImplementsItsInterfaceWithTheDispinterfaceDispIds(Type control, Type coclass, Type dispinterface)
        {
            // The control interface's CoClass attribute must name the coclass, and the coclass
            // must implement that interface.
            Assert.Equal(coclass, ((CoClassAttribute) System.Attribute.GetCustomAttribute(control, typeof(CoClassAttribute))).CoClass);
            Assert.True(control.IsAssignableFrom(coclass));
            Assert.Equal(dispinterface.GUID, control.GUID);
            foreach (MethodInfo method in dispinterface.GetMethods())
            {
                // The implementation is found by name and exact parameter types, so overloads are
                // told apart.
                MethodInfo implementation = coclass.GetMethod(method.Name, method.GetParameters().Select(p => p.ParameterType).ToArray());
                Assert.Equal(DispId(method), DispId(implementation));
            }
        }

        private static int DispId(MethodInfo method)
        {
            // Attribute.GetCustomAttribute returns null when the attribute is missing, so reading
            // Value then throws NullReferenceException.
            return ((DispIdAttribute) System.Attribute.GetCustomAttribute(method, typeof(DispIdAttribute))).Value;
        }
    }
}
