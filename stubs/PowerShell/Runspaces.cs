// Stand-in for System.Management.Automation.Runspaces: a runspace that runs a command line through a snap-in's cmdlets.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security;
using System.Text;

namespace System.Management.Automation.Runspaces
{
    public sealed class RunspaceConfiguration
    {
        internal readonly List<PSSnapIn> snapIns = new List<PSSnapIn>();

        private RunspaceConfiguration()
        {
        }

        public static RunspaceConfiguration Create()
        {
            return new RunspaceConfiguration();
        }

        /// <summary>Creates the PSSnapIn of that Name, found in a loaded assembly or a *.dll beside the program.</summary>
        public void AddPSSnapIn(string name, out PSSnapInException warning)
        {
            warning = null;
            foreach (KeyValuePair<string, Type> snapIn in FindPSSnapIns())
            {
                if (string.Equals(snapIn.Key, name, StringComparison.OrdinalIgnoreCase))
                {
                    try
                    {
                        snapIns.Add((PSSnapIn)Activator.CreateInstance(snapIn.Value));
                    }
                    catch (TargetInvocationException ex)
                    {
                        throw new PSSnapInException(ex.InnerException.Message, ex.InnerException);
                    }
                    return;
                }
            }
            throw new PSSnapInException(string.Format("The Windows PowerShell snap-in '{0}' is not installed on this computer.", name), null);
        }

        /// <summary>Names and classes of the PSSnapIns found (the shell adds them all when it is given no name).</summary>
        public static List<KeyValuePair<string, Type>> FindPSSnapIns()
        {
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
            {
                try
                {
                    Assembly.LoadFrom(file);
                }
                catch (Exception)
                {
                }
            }
            List<KeyValuePair<string, Type>> found = new List<KeyValuePair<string, Type>>();
            string standIn = typeof(PSSnapIn).Assembly.GetName().Name;
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                // Only assemblies that reference this stub's assembly are scanned, so a snap-in
                // built against the real System.Management.Automation is never found.
                if (!Array.Exists(assembly.GetReferencedAssemblies(), a => a.Name == standIn))
                {
                    continue;
                }
                foreach (Type type in Types(assembly))
                {
                    if (!type.IsAbstract && typeof(PSSnapIn).IsAssignableFrom(type))
                    {
                        // Name is read from an instance whose constructor has not run: constructing
                        // one does the snap-in's work (it subscribes to the service).
                        PSSnapIn probe = (PSSnapIn)FormatterServices.GetUninitializedObject(type);
                        GC.SuppressFinalize(probe);
                        try
                        {
                            found.Add(new KeyValuePair<string, Type>(probe.Name, type));
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            return found;
        }

        internal static Type[] Types(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return Array.FindAll(ex.Types, t => t != null);
            }
            catch (Exception)
            {
                return Type.EmptyTypes;
            }
        }
    }

    public static class RunspaceFactory
    {
        public static Runspace CreateRunspace()
        {
            return new Runspace(RunspaceConfiguration.Create());
        }

        public static Runspace CreateRunspace(RunspaceConfiguration runspaceConfiguration)
        {
            return new Runspace(runspaceConfiguration);
        }
    }

    public class Runspace
    {
        internal readonly RunspaceConfiguration configuration;

        internal Runspace(RunspaceConfiguration configuration)
        {
            this.configuration = configuration;
        }

        /// <summary>
        /// Open and Close do nothing here, while in PowerShell invoking a pipeline on a runspace
        /// that was never opened throws InvalidRunspaceStateException.
        /// </summary>
        public void Open()
        {
        }

        public void Close()
        {
        }

        public Pipeline CreatePipeline()
        {
            return new Pipeline(this);
        }

        /// <summary>A pipeline of the one command that the line names: Verb-Noun -Name value -Switch ...</summary>
        public Pipeline CreatePipeline(string command)
        {
            Pipeline pipeline = new Pipeline(this);
            pipeline.Commands.Add(CommandLine.Parse(command));
            return pipeline;
        }
    }

    public class Pipeline : IDisposable
    {
        private static readonly string[] CommonSwitches = { "Verbose", "Debug", "WhatIf", "Confirm" };
        private readonly Runspace runspace;
        internal Collection<PSObject> output;

        internal Pipeline(Runspace runspace)
        {
            this.runspace = runspace;
            Commands = new CommandCollection();
        }

        public CommandCollection Commands { get; private set; }

        /// <summary>What the cmdlet wrote besides objects, in order: VERBOSE, DEBUG, WARNING, What if (text), PROGRESS (ProgressRecord).</summary>
        public readonly List<KeyValuePair<string, object>> Records = new List<KeyValuePair<string, object>>();

        /// <summary>Called with each record as it is written; the shell prints them.</summary>
        public Action<string, object> RecordWritten;

        /// <summary>Runs each command; a terminating error is thrown as a RuntimeException holding its ErrorRecord.</summary>
        public Collection<PSObject> Invoke()
        {
            // A second Invoke here runs the commands again with fresh output, while PowerShell
            // lets a pipeline be invoked only once and throws InvalidPipelineStateException.
            output = new Collection<PSObject>();
            // Each command runs alone with no input, and all output goes into one collection. In
            // PowerShell, each command's output is piped into the next.
            foreach (Command command in Commands)
            {
                Run(command);
            }
            return output;
        }

        public void Dispose()
        {
        }

        internal void AddRecord(string label, object value)
        {
            lock (Records)
            {
                Records.Add(new KeyValuePair<string, object>(label, value));
            }
            if (RecordWritten != null)
            {
                RecordWritten(label, value);
            }
        }

        private void Run(Command command)
        {
            Type type = null;
            CmdletAttribute attribute = null;
            foreach (PSSnapIn snapIn in runspace.configuration.snapIns)
            {
                foreach (Type candidate in RunspaceConfiguration.Types(snapIn.GetType().Assembly))
                {
                    CmdletAttribute a = (CmdletAttribute)Attribute.GetCustomAttribute(candidate, typeof(CmdletAttribute));
                    if (a != null && !candidate.IsAbstract && typeof(Cmdlet).IsAssignableFrom(candidate)
                        && string.Equals(a.VerbName + "-" + a.NounName, command.CommandText, StringComparison.OrdinalIgnoreCase))
                    {
                        type = candidate;
                        attribute = a;
                    }
                }
            }
            if (type == null)
            {
                throw new CommandNotFoundException(command.CommandText);
            }
            Cmdlet cmdlet = null;
            try
            {
                cmdlet = (Cmdlet)Activator.CreateInstance(type);
                cmdlet.pipeline = this;
                cmdlet.MyInvocation = new InvocationInfo(attribute.VerbName + "-" + attribute.NounName);
                // $ConfirmPreference is High: a cmdlet of high impact asks unless -Confirm:$false.
                cmdlet.confirm = attribute.ConfirmImpact >= ConfirmImpact.High;
                Bind(cmdlet, command);
                cmdlet.BeginProcessing();
                cmdlet.ProcessRecord();
                cmdlet.EndProcessing();
            }
            catch (RuntimeException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Exception inner = ex is TargetInvocationException ? ex.InnerException : ex;
                throw new RuntimeException(inner.Message, inner, new ErrorRecord(inner, inner.GetType().Name, ErrorCategory.NotSpecified, null));
            }
            finally
            {
                IDisposable disposable = cmdlet as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        private static void Bind(Cmdlet cmdlet, Command command)
        {
            List<PropertyInfo> parameters = new List<PropertyInfo>();
            foreach (PropertyInfo property in cmdlet.GetType().GetProperties())
            {
                if (property.IsDefined(typeof(ParameterAttribute), true))
                {
                    parameters.Add(property);
                }
            }
            List<PropertyInfo> bound = new List<PropertyInfo>();
            for (int i = 0; i < command.Parameters.Count; i++)
            {
                CommandParameter parameter = command.Parameters[i];
                // Every unnamed argument fails here, while PowerShell would bind it to a parameter
                // declared at that position.
                if (parameter.Name == null)
                {
                    throw BindingError("PositionalParameterNotFound", string.Format("A positional parameter cannot be found that accepts argument '{0}'.", parameter.Value));
                }
                // Only these four common parameters are recognized. Others, such as -ErrorAction
                // or -OutVariable, fall through to Match and fail as unknown names unless the
                // cmdlet declares them.
                string common = Array.Find(CommonSwitches, s => s.Equals(parameter.Name, StringComparison.OrdinalIgnoreCase));
                if (common != null)
                {
                    bool on = parameter.Value == null || true.Equals(parameter.Value);
                    if (common == "Verbose")
                    {
                        cmdlet.verbose = on;
                    }
                    else if (common == "Debug")
                    {
                        cmdlet.debug = on;
                    }
                    else if (common == "WhatIf")
                    {
                        cmdlet.whatIf = on;
                    }
                    else
                    {
                        cmdlet.confirm = on;
                    }
                    continue;
                }
                PropertyInfo target = Match(parameters, parameter.Name);
                object value = parameter.Value;
                if (target.PropertyType == typeof(SwitchParameter))
                {
                    value = value == null || true.Equals(value);
                }
                else if (value == null)
                {
                    if (i + 1 >= command.Parameters.Count || command.Parameters[i + 1].Name != null)
                    {
                        throw BindingError("MissingArgument", string.Format("Missing an argument for parameter '{0}'. Specify a parameter of type '{1}' and try again.", target.Name, target.PropertyType));
                    }
                    value = command.Parameters[++i].Value;
                }
                try
                {
                    target.SetValue(cmdlet, ConvertTo(value, target.PropertyType), null);
                }
                catch (Exception ex)
                {
                    throw BindingError("CannotConvertArgument", string.Format("Cannot bind parameter '{0}'. Cannot convert value \"{1}\" to type \"{2}\". Error: \"{3}\"", target.Name, value, target.PropertyType, (ex.InnerException ?? ex).Message));
                }
                bound.Add(target);
            }
            List<string> missing = new List<string>();
            foreach (PropertyInfo property in parameters)
            {
                if (!bound.Contains(property) && Array.Exists((ParameterAttribute[])property.GetCustomAttributes(typeof(ParameterAttribute), true), p => p.Mandatory))
                {
                    missing.Add(property.Name);
                }
            }
            // A missing mandatory parameter always throws here, while an interactive PowerShell
            // host prompts for its value.
            if (missing.Count > 0)
            {
                throw BindingError("MissingMandatoryParameter", "Cannot process command because of one or more missing mandatory parameters: " + string.Join(" ", missing.ToArray()) + ".");
            }
        }

        /// <summary>The parameter whose name or alias is the given name, else the only one it begins.</summary>
        private static PropertyInfo Match(List<PropertyInfo> parameters, string name)
        {
            List<PropertyInfo> prefixed = new List<PropertyInfo>();
            foreach (PropertyInfo property in parameters)
            {
                List<string> names = new List<string>();
                names.Add(property.Name);
                AliasAttribute alias = (AliasAttribute)Attribute.GetCustomAttribute(property, typeof(AliasAttribute));
                if (alias != null)
                {
                    names.AddRange(alias.AliasNames);
                }
                if (names.Exists(n => n.Equals(name, StringComparison.OrdinalIgnoreCase)))
                {
                    return property;
                }
                if (names.Exists(n => n.StartsWith(name, StringComparison.OrdinalIgnoreCase)))
                {
                    prefixed.Add(property);
                }
            }
            if (prefixed.Count == 1)
            {
                return prefixed[0];
            }
            if (prefixed.Count == 0)
            {
                throw BindingError("NamedParameterNotFound", string.Format("A parameter cannot be found that matches parameter name '{0}'.", name));
            }
            throw BindingError("AmbiguousParameter", string.Format("Parameter cannot be processed because the parameter name '{0}' is ambiguous. Possible matches include: -{1}.", name, string.Join(" -", prefixed.ConvertAll(p => p.Name).ToArray())));
        }

        private static object ConvertTo(object value, Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (value != null && type.IsInstanceOfType(value))
            {
                return value;
            }
            if (type == typeof(SwitchParameter))
            {
                return new SwitchParameter((bool)value);
            }
            bool isList = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
            if (type.IsArray || isList)
            {
                Type elementType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                object[] items = value as object[] ?? new object[] { value };
                IList list = type.IsArray ? (IList)Array.CreateInstance(elementType, items.Length) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < items.Length; i++)
                {
                    if (type.IsArray)
                    {
                        list[i] = ConvertTo(items[i], elementType);
                    }
                    else
                    {
                        list.Add(ConvertTo(items[i], elementType));
                    }
                }
                return list;
            }
            if (type == typeof(PSCredential))
            {
                return ReadCredential(value.ToString());
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, value.ToString(), true);
            }
            // Other conversions go only through enums and Convert.ChangeType with the invariant
            // culture. Targets that PowerShell converts by constructors, Parse methods or casts
            // fail here with CannotConvertArgument.
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        /// <summary>A user name given for a PSCredential: the password is read from the console.</summary>
        private static PSCredential ReadCredential(string userName)
        {
            // The password is read straight from the console without echo, not through the host's
            // PromptForCredential as in PowerShell. Redirected input supplies it as one line.
            Console.Write("Password for user {0}: ", userName);
            SecureString password = new SecureString();
            if (Console.IsInputRedirected)
            {
                foreach (char c in Console.ReadLine() ?? string.Empty)
                {
                    password.AppendChar(c);
                }
            }
            else
            {
                for (ConsoleKeyInfo key = Console.ReadKey(true); key.Key != ConsoleKey.Enter; key = Console.ReadKey(true))
                {
                    password.AppendChar(key.KeyChar);
                }
            }
            Console.WriteLine();
            password.MakeReadOnly();
            return new PSCredential(userName, password);
        }

        /// <summary>
        /// Binding errors are plain RuntimeExceptions here, while PowerShell throws
        /// ParameterBindingException, a subclass of RuntimeException.
        /// </summary>
        private static RuntimeException BindingError(string errorId, string message)
        {
            ArgumentException exception = new ArgumentException(message);
            return new RuntimeException(message, exception, new ErrorRecord(exception, errorId, ErrorCategory.InvalidArgument, null));
        }
    }

    public sealed class Command
    {
        public Command(string command)
        {
            CommandText = command;
            Parameters = new CommandParameterCollection();
        }

        public string CommandText { get; private set; }

        public CommandParameterCollection Parameters { get; private set; }
    }

    /// <summary>A named argument; a name with no value (a switch, or a name whose value follows), or a value with no name.</summary>
    public sealed class CommandParameter
    {
        public CommandParameter(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public object Value { get; private set; }
    }

    public sealed class CommandParameterCollection : Collection<CommandParameter>
    {
        public void Add(string name, object value)
        {
            Add(new CommandParameter(name, value));
        }
    }

    public sealed class CommandCollection : Collection<Command>
    {
    }

    /// <summary>
    /// Reads one line: Verb-Noun -Name value -Switch -Name:$false -Name 'quoted ''value''' -Name a,b
    /// -Name @{Key='value'; Other=2}. Values stay text (or arrays, hashtables, $true/$false); the
    /// binder converts them to the parameter's type.
    /// </summary>
    internal static class CommandLine
    {
        private const string SingleQuotes = "'\u2018\u2019\u201A\u201B";

        internal static Command Parse(string line)
        {
            int i = 0;
            SkipSpace(line, ref i);
            Command command = new Command(Bare(line, ref i, string.Empty));
            while (SkipSpace(line, ref i))
            {
                if (line[i] == '-' && i + 1 < line.Length && char.IsLetter(line[i + 1]))
                {
                    i++;
                    string name = Bare(line, ref i, ":");
                    object value = null;
                    if (i < line.Length && line[i] == ':')
                    {
                        i++;
                        value = Value(line, ref i, ",");
                    }
                    command.Parameters.Add(name, value);
                }
                else
                {
                    command.Parameters.Add(null, Value(line, ref i, ","));
                }
            }
            return command;
        }

        private static bool SkipSpace(string line, ref int i)
        {
            while (i < line.Length && char.IsWhiteSpace(line[i]))
            {
                i++;
            }
            return i < line.Length;
        }

        private static string Bare(string line, ref int i, string stops)
        {
            int start = i;
            while (i < line.Length && !char.IsWhiteSpace(line[i]) && stops.IndexOf(line[i]) < 0)
            {
                i++;
            }
            return line.Substring(start, i - start);
        }

        /// <summary>One element, or several separated by commas as an array.</summary>
        private static object Value(string line, ref int i, string stops)
        {
            List<object> items = new List<object>();
            while (true)
            {
                SkipSpace(line, ref i);
                items.Add(Element(line, ref i, stops));
                if (!SkipSpace(line, ref i) || line[i] != ',')
                {
                    return items.Count == 1 ? items[0] : items.ToArray();
                }
                i++;
            }
        }

        private static object Element(string line, ref int i, string stops)
        {
            if (i >= line.Length)
            {
                throw new RuntimeException("Missing argument at the end of the line.", null, null);
            }
            if (line[i] == '"' || SingleQuotes.IndexOf(line[i]) >= 0)
            {
                return Quoted(line, ref i);
            }
            if (line[i] == '@' && i + 1 < line.Length && line[i + 1] == '{')
            {
                return Table(line, ref i);
            }
            string word = Bare(line, ref i, stops);
            if (word.Equals("$true", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            if (word.Equals("$false", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            // Only $true and $false are recognized. Any other $name, including $null, is passed on
            // as its literal text rather than the variable's value.
            return word;
        }

        /// <summary>'text' or "text"; a doubled quote stands for one.</summary>
        private static string Quoted(string line, ref int i)
        {
            // Double-quoted text is taken literally here, while PowerShell would expand $variables
            // and backtick escapes inside it.
            string quotes = line[i] == '"' ? "\"" : SingleQuotes;
            StringBuilder text = new StringBuilder();
            for (i++; i < line.Length; i++)
            {
                if (quotes.IndexOf(line[i]) >= 0)
                {
                    if (i + 1 >= line.Length || quotes.IndexOf(line[i + 1]) < 0)
                    {
                        i++;
                        return text.ToString();
                    }
                    i++;
                }
                text.Append(line[i]);
            }
            throw new RuntimeException("The string is missing the terminator: " + quotes[0] + ".", null, null);
        }

        /// <summary>@{Key=value; Key2='value'}, keys compared ignoring case as in PowerShell.</summary>
        private static Hashtable Table(string line, ref int i)
        {
            Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
            i += 2;
            while (true)
            {
                while (i < line.Length && (line[i] == ';' || char.IsWhiteSpace(line[i])))
                {
                    i++;
                }
                if (i >= line.Length)
                {
                    throw new RuntimeException("The hash literal was incomplete.", null, null);
                }
                if (line[i] == '}')
                {
                    i++;
                    return table;
                }
                object key = Element(line, ref i, "=;}");
                if (!SkipSpace(line, ref i) || line[i] != '=')
                {
                    throw new RuntimeException("Missing '=' operator after key in hash literal.", null, null);
                }
                i++;
                table[key] = Value(line, ref i, ",;}");
            }
        }
    }
}
