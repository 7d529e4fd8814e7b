// The start. It does the part of the runtime's ASP.NET host that the web services need and no more:
// InitSession, the application object with its create event, the named web service created through
// the session, the named ws_* operation called with the command-line arguments converted to its
// parameter types, and the returned value printed (fields and arrays).
//   host.exe [--drive <folder>] <service> <operation> [arguments...]
// The drive folder stands for c:\ (visiondb.ini, ralririx.log); default: the current folder.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args) => Run(args, Console.Out);

        public static int Run(string[] args, TextWriter output)
        {
            int first = 0;
            if (args.Length > 1 && args[0] == "--drive") { PBDrive.Root = Path.GetFullPath(args[1]); first = 2; }
            if (args.Length - first < 2)
            {
                output.WriteLine("usage: host [--drive <folder>] <service> <operation> [arguments...]");
                return 2;
            }
            string serviceName = args[first], operation = args[first + 1];
            string[] values = args.Skip(first + 2).ToArray();

            c__traveller.InitSession();
            IPBSession session = PBSession.InitSession();
            session.CreateInstance(typeof(c__traveller));

            Type serviceType = typeof(c__traveller).Assembly.GetType("c__" + serviceName);
            if (serviceType == null) { output.WriteLine("no web service " + serviceName); return 2; }
            MethodInfo method = serviceType.GetMethods().FirstOrDefault(m => (m.Name == operation || m.GetCustomAttribute<PBFunctionAttribute>()?.Name == operation) && m.GetParameters().Length == values.Length);
            if (method == null) { output.WriteLine("no operation " + operation + " with " + values.Length + " arguments on " + serviceName); return 2; }

            object service = session.CreateInstance(serviceType);
            object[] arguments;
            try { arguments = method.GetParameters().Select((p, i) => Argument(session, p.ParameterType, values[i], p.GetCustomAttribute<PBArrayAttribute>()?.PBElementType)).ToArray(); }
            catch (ArgumentException e) { output.WriteLine(e.Message); return 2; }
            object result;
            try
            {
                result = method.Invoke(service, arguments);
            }
            catch (TargetInvocationException e)
            {
                SystemError(e.InnerException, serviceType.Name, operation);
                output.WriteLine("runtime error: " + e.InnerException.Message);
                return 1;
            }
            Print(output, operation, result);
            return 0;
        }

        /// <summary>A runtime error goes to the application's systemerror event with the error
        /// object filled in, as PowerBuilder does; the event logs it and halts.</summary>
        static void SystemError(Exception e, string objectName, string eventName)
        {
            c__traveller app = c__traveller.GetCurrentApplication();
            PBError error = app.Error;
            PBRuntimeError pbError = (e as PBRuntimeErrorE)?.E;
            error.Number = pbError != null ? pbError.Number : new PBInt(0);
            error.Line = pbError != null ? pbError.Line : new PBInt(0);
            error.Text = e.Message;
            error.Object = objectName;
            error.ObjectEvent = eventName;
            try { app.systemerror(); }
            catch (PBHaltException) { }
        }

        /// <summary>A command-line argument as a value of the parameter's type: PowerBuilder values
        /// from their text, arrays as values separated by '|', structures as field=value pairs
        /// separated by ';' (by ',' for a structure inside an array).</summary>
        static object Argument(IPBSession session, Type type, string text, Type elementType = null, char pairs = ';')
        {
            if (type.IsByRef) type = type.GetElementType();
            if (typeof(PBArray).IsAssignableFrom(type))
            {
                PBArray array = type == typeof(PBUnboundedArray) ? new PBUnboundedArray(elementType) : (PBArray)Activator.CreateInstance(type);
                int i = 1;
                if (text.Length > 0)
                    foreach (string part in text.Split('|')) array[i++] = Argument(session, array.ElementType, part, null, ',');
                return array;
            }
            if (typeof(PBStructure).IsAssignableFrom(type))
            {
                object structure = session.CreateInstance(type);
                foreach (string pair in text.Split(new[] { pairs }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int eq = pair.IndexOf('=');
                    FieldInfo field = type.GetField(pair.Substring(0, eq).Trim());
                    if (field == null) throw new ArgumentException("no field " + pair.Substring(0, eq).Trim() + " in " + type.Name);
                    field.SetValue(structure, Argument(session, field.FieldType, pair.Substring(eq + 1), field.GetCustomAttribute<PBArrayAttribute>()?.PBElementType));
                }
                return structure;
            }
            return PBValue.FromNative(type, text);
        }

        static void Print(TextWriter output, string name, object value)
        {
            object v = value is PBAny any ? any.Value : value;
            if (v is PBArray array)
            {
                for (int i = array.LowerBound(); i <= array.UpperBound(); i++) Print(output, name + "[" + i + "]", array[i]);
                if (array.Count == 0) output.WriteLine(name + " = (empty)");
            }
            else if (v is PBStructure)
                foreach (FieldInfo f in v.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    Print(output, name + "." + f.Name, f.GetValue(v));
            else
                output.WriteLine(name + " = " + (PBValue.IsNullRef(v) ? "(null)" : v.ToString()));
        }
    }
}
