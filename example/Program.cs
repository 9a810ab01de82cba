// Uses the interop assembly as a caller would, over two stand-in controls: it makes each
// control's event provider as the .NET runtime does on `control.InitOK += ...`, adds a handler
// for every event, and raises the events read from standard input, one line each:
//   IO SoftKeyBtn 2 F2 20 list
//   IstWerte InitOK true
namespace PrimaryInterOp.welbelix.Example
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Runtime.InteropServices;

    using PrimaryInterOp.welbelix.Stubs;

    internal static class Program
    {
        private sealed class Control
        {
            public string Name;
            public Type Events;
            public WelbelixControl StandIn = new WelbelixControl();
            public object Provider;
            /// <summary>
            /// Each handler is kept with its event, so teardown can pass the very same delegate
            /// instance to RemoveEventHandler.
            /// </summary>
            public List<KeyValuePair<EventInfo, Delegate>> Handlers = new List<KeyValuePair<EventInfo, Delegate>>();
        }

        private static void Main()
        {
            Control[] controls = { Connect("IO", typeof(_DIOEvents_Event)), Connect("IstWerte", typeof(_DIstWerteEvents_Event)) };
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    continue;
                }
                Control control = controls.FirstOrDefault(c => c.Name == words[0]);
                // Needs both a known control name and an event that exists on that control's
                // events interface; a line like "IO Foo" gives null here and is skipped.
                EventInfo eventInfo = control == null || words.Length < 2 ? null : control.Events.GetEvent(words[1]);
                if (eventInfo == null)
                {
                    Console.WriteLine("skipped, unknown control or event: " + line);
                    continue;
                }
                // The handler delegate's Invoke signature sets how many words must follow the
                // control and event names, so "IO SoftKeyBtn 2 F2 20 list" needs four parameters.
                ParameterInfo[] parameters = eventInfo.EventHandlerType.GetMethod("Invoke").GetParameters();
                if (parameters.Length != words.Length - 2)
                {
                    Console.WriteLine("skipped, " + eventInfo.Name + " takes " + parameters.Length + " arguments: " + line);
                    continue;
                }
                object[] args;
                try
                {
                    // Each word is converted to its parameter's type with the invariant culture; a
                    // format or overflow failure skips the whole line rather than raising the
                    // event with partial arguments.
                    args = parameters.Select((p, i) => Convert.ChangeType(words[i + 2], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
                }
                catch (Exception e) when (e is FormatException || e is OverflowException)
                {
                    Console.WriteLine("skipped, bad argument: " + line);
                    continue;
                }
                control.StandIn.Raise(eventInfo.Name, args);
            }
            foreach (Control control in controls)
            {
                foreach (KeyValuePair<EventInfo, Delegate> handler in control.Handlers)
                {
                    handler.Key.RemoveEventHandler(control.Provider, handler.Value);
                }
                ((IDisposable) control.Provider).Dispose();
                Console.WriteLine(control.Name + ": " + control.StandIn.SinkCount + " sinks still advised");
            }
        }

        private static Control Connect(string name, Type events)
        {
            Control control = new Control { Name = name, Events = events };
            // The events type must carry ComEventInterfaceAttribute; without it the array is empty
            // and indexing it throws.
            ComEventInterfaceAttribute attribute = (ComEventInterfaceAttribute) events.GetCustomAttributes(typeof(ComEventInterfaceAttribute), false)[0];
            control.Provider = Activator.CreateInstance(attribute.EventProvider, control.StandIn);
            foreach (EventInfo eventInfo in events.GetEvents())
            {
                // The lambda takes the exact parameter types of the event's delegate, so Compile
                // yields a delegate AddEventHandler accepts.
                ParameterExpression[] parameters = eventInfo.EventHandlerType.GetMethod("Invoke").GetParameters()
                    .Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
                // Print is private, so it needs the NonPublic and Static binding flags to be
                // found.
                Expression print = Expression.Call(typeof(Program).GetMethod("Print", BindingFlags.NonPublic | BindingFlags.Static),
                    Expression.Constant(name + " " + eventInfo.Name),
                    Expression.NewArrayInit(typeof(object), parameters.Select(p => Expression.Convert(p, typeof(object)))));
                Delegate handler = Expression.Lambda(eventInfo.EventHandlerType, print, parameters).Compile();
                eventInfo.AddEventHandler(control.Provider, handler);
                control.Handlers.Add(new KeyValuePair<EventInfo, Delegate>(eventInfo, handler));
            }
            return control;
        }

        private static void Print(string controlEvent, object[] args)
        {
            Console.WriteLine(controlEvent + "(" + string.Join(", ", args) + ")");
        }
    }
}
