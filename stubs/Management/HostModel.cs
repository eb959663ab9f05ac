// Stand-in for the WMI repository of one Hyper-V host: the model in HyperVModel.xml, its queries and methods.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace System.Management
{
    /// <summary>
    /// The model is an XML tree: one Namespace element per WMI namespace, holding Class elements
    /// (key and typed property list) and instances named by their class, with attributes as
    /// property values. A VM's settings nest in the VM, its resources in the settings; the
    /// associations follow that nesting. Changes are saved in the folder SNAPMANAGER_STUB_DATA
    /// (or "stubdata" beside this assembly) and read back by every process that uses the model.
    /// </summary>
    internal static class HostModel
    {
        private static readonly object sync = new object();
        private static readonly string host = Environment.MachineName;
        private static readonly string[] methods =
        {
            "Msvm_ComputerSystem.RequestStateChange", "Msvm_ConcreteJob.GetErrorEx",
            "Msvm_VirtualSystemManagementService.DestroySystem", "Msvm_VirtualSystemManagementService.AddResourceSettings",
            "Msvm_VirtualSystemManagementService.RemoveResourceSettings", "Msvm_VirtualSystemManagementService.ModifyResourceSettings",
            "Msvm_VirtualSystemManagementService.ModifySystemSettings", "Msvm_VirtualSystemManagementService.ImportSystemDefinition",
            "Msvm_VirtualSystemManagementService.ImportSnapshotDefinitions", "Msvm_VirtualSystemManagementService.RealizePlannedSystem"
        };
        private static XElement root;
        private static DateTime stamp;

        private static string Folder
        {
            get { return Path.GetDirectoryName(new Uri(typeof(HostModel).Assembly.CodeBase).LocalPath); }
        }

        private static string SavedFile
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("SNAPMANAGER_STUB_DATA");
                return Path.Combine(string.IsNullOrEmpty(dir) ? Path.Combine(Folder, "stubdata") : dir, "HyperVModel.xml");
            }
        }

        private static bool Eq(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        private static void Load()
        {
            string file = File.Exists(SavedFile) ? SavedFile : Path.Combine(Folder, "HyperVModel.xml");
            DateTime time = File.GetLastWriteTimeUtc(file);
            if (root != null && time == stamp)
            {
                return;
            }
            XElement x = XElement.Load(file);
            foreach (XAttribute a in x.Descendants().Attributes())
            {
                if (a.Value == ".")
                {
                    a.Value = host;
                }
            }
            root = x;
            stamp = time;
        }

        private static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SavedFile));
            string temp = SavedFile + "." + Guid.NewGuid().ToString("N");
            root.Save(temp);
            if (File.Exists(SavedFile))
            {
                File.Replace(temp, SavedFile, null);
            }
            else
            {
                File.Move(temp, SavedFile);
            }
            stamp = File.GetLastWriteTimeUtc(SavedFile);
        }

        private static bool IsLocal(string server)
        {
            if (string.IsNullOrEmpty(server) || server == "." || Eq(server, "localhost") || Eq(server, host) || server.StartsWith(host + ".", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            IPAddress ip;
            try
            {
                return IPAddress.TryParse(server, out ip) && (IPAddress.IsLoopback(ip) || Dns.GetHostAddresses(Dns.GetHostName()).Contains(ip));
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Checks the scope the way a connection would and returns its namespace.</summary>
        internal static XElement Connect(ManagementScope scope)
        {
            lock (sync)
            {
                // Any server other than this machine fails as an unreachable RPC server, where
                // real WMI would connect to the remote host.
                if (!IsLocal(scope.Path.Server))
                {
                    throw new COMException("The RPC server is unavailable. (Exception from HRESULT: 0x800706BA)", unchecked((int)0x800706BA));
                }
                if (scope.Options != null && !string.IsNullOrEmpty(scope.Options.Username))
                {
                    throw new ManagementException(ManagementStatus.LocalCredentials, "User credentials cannot be used for local connections");
                }
                Load();
                return Namespace(scope.Path.NamespacePath);
            }
        }

        private static XElement Namespace(string name)
        {
            XElement ns = root.Elements("Namespace").FirstOrDefault(n => Eq((string)n.Attribute("Name"), (name ?? "root\\cimv2").Trim('\\')));
            if (ns == null)
            {
                throw new ManagementException(ManagementStatus.InvalidNamespace, "Invalid namespace: " + name);
            }
            return ns;
        }

        private static XElement Class(XElement ns, string name)
        {
            XElement c = ns.Elements("Class").FirstOrDefault(e => Eq((string)e.Attribute("Name"), name));
            if (c == null)
            {
                throw new ManagementException(ManagementStatus.InvalidClass, "Invalid class: " + name);
            }
            return c;
        }

        private static bool Visible(XElement e)
        {
            return !e.AncestorsAndSelf().Any(a => a.Attribute("Destroyed") != null);
        }

        private static IEnumerable<XElement> Instances(XElement ns, string name)
        {
            name = (string)Class(ns, name).Attribute("Name");
            return name == "Win32_Directory" ? Directories(ns) : ns.Descendants(name).Where(Visible);
        }

        /// <summary>
        /// Folders are not stored: they are the volume roots and every folder that holds VM
        /// configuration, snapshots or disks on a local drive, with their parents.
        /// </summary>
        private static IEnumerable<XElement> Directories(XElement ns)
        {
            XElement box = new XElement("Namespace", ns.Attributes(), ns.Elements("Class"));
            HashSet<string> names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (XElement e in root.Descendants().Where(Visible))
            {
                foreach (XAttribute a in e.Attributes())
                {
                    string n = a.Name.LocalName;
                    string p = n == "HostResource" ? Up(a.Value) : n == "ConfigurationDataRoot" ? a.Value + "\\Virtual Machines" :
                        n == "SnapshotDataRoot" || (n == "Name" && e.Name.LocalName == "Win32_Volume") ? a.Value : null;
                    for (; p != null && Regex.IsMatch(p, @"^[A-Za-z]:\\"); p = Up(p))
                    {
                        names.Add(p.Length > 3 ? p.TrimEnd('\\') : p);
                    }
                }
            }
            foreach (string n in names)
            {
                box.Add(new XElement("Win32_Directory", new XAttribute("Name", n)));
            }
            return box.Elements("Win32_Directory");
        }

        private static string Up(string p)
        {
            p = p.TrimEnd('\\');
            int i = p.LastIndexOf('\\');
            return i < 2 ? null : p.Substring(0, i == 2 ? 3 : i);
        }

        internal static string Unescape(string v)
        {
            return Regex.Replace(v, @"\\([\\""'])", "$1");
        }

        private static string PathOf(XElement e)
        {
            XElement ns = e.Ancestors("Namespace").First();
            string key = (string)Class(ns, e.Name.LocalName).Attribute("Key");
            return string.Format("\\\\{0}\\{1}:{2}.{3}=\"{4}\"", host, ns.Attribute("Name").Value, e.Name.LocalName, key,
                ((string)e.Attribute(key) ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\""));
        }

        private static XElement Find(XElement ns, string path)
        {
            if (path == null)
            {
                return null;
            }
            ManagementPath p = new ManagementPath(path);
            if (p.NamespacePath != null)
            {
                ns = Namespace(p.NamespacePath);
            }
            return Instances(ns, p.ClassName).FirstOrDefault(e => p.Keys.Count > 0 && p.Keys.All(k => Eq((string)e.Attribute(k.Key), k.Value)));
        }

        internal static CimType TypeOf(object v)
        {
            Type t = v is Array ? v.GetType().GetElementType() : v == null ? typeof(string) : v.GetType();
            if (typeof(ManagementBaseObject).IsAssignableFrom(t))
            {
                return CimType.Object;
            }
            switch (Type.GetTypeCode(t))
            {
                case TypeCode.Boolean: return CimType.Boolean;
                case TypeCode.Byte: return CimType.UInt8;
                case TypeCode.UInt16: return CimType.UInt16;
                case TypeCode.UInt32: return CimType.UInt32;
                case TypeCode.UInt64: return CimType.UInt64;
                case TypeCode.Int16: return CimType.SInt16;
                case TypeCode.Int32: return CimType.SInt32;
                case TypeCode.Int64: return CimType.SInt64;
            }
            return CimType.String;
        }

        private static Type NetType(CimType t)
        {
            switch (t)
            {
                case CimType.Boolean: return typeof(bool);
                case CimType.UInt8: return typeof(byte);
                case CimType.UInt16: return typeof(ushort);
                case CimType.UInt32: return typeof(uint);
                case CimType.UInt64: return typeof(ulong);
                case CimType.SInt16: return typeof(short);
                case CimType.SInt32: return typeof(int);
                case CimType.SInt64: return typeof(long);
            }
            return typeof(string);
        }

        internal static string Str(object v)
        {
            if (v is Array)
            {
                return string.Join("|", ((Array)v).Cast<object>().Select(Str));
            }
            if (v is bool)
            {
                return (bool)v ? "true" : "false";
            }
            if (v is ManagementBaseObject)
            {
                return ((ManagementBaseObject)v).GetText(TextFormat.CimDtd20);
            }
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        /// <summary>Property names (schema case) and types of a class, from "Name Other:UInt16 List:String[]".</summary>
        private static IEnumerable<KeyValuePair<string, string>> Schema(XElement cls)
        {
            foreach (string p in ((string)cls.Attribute("Properties")).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int i = p.IndexOf(':');
                yield return new KeyValuePair<string, string>(i < 0 ? p : p.Substring(0, i), i < 0 ? "String" : p.Substring(i + 1));
            }
        }

        private static ManagementObject Wrap(XElement e, string only = null)
        {
            XElement ns = e.Ancestors("Namespace").First();
            ManagementObject o = new ManagementObject(e.Name.LocalName, PathOf(e));
            string[] wanted = only == null || only.Trim() == "*" ? null : only.Split(',').Select(s => s.Trim()).ToArray();
            foreach (KeyValuePair<string, string> p in Schema(Class(ns, e.Name.LocalName)))
            {
                if (wanted != null && !wanted.Any(w => Eq(w, p.Key)))
                {
                    continue;
                }
                bool array = p.Value.EndsWith("[]");
                CimType type = (CimType)Enum.Parse(typeof(CimType), p.Value.TrimEnd('[', ']'), true);
                string s = (string)e.Attribute(p.Key);
                object v = s;
                if (s != null && array)
                {
                    string[] parts = s.Length == 0 ? new string[0] : s.Split('|');
                    Array a = Array.CreateInstance(NetType(type), parts.Length);
                    for (int i = 0; i < parts.Length; i++)
                    {
                        a.SetValue(Convert.ChangeType(parts[i], NetType(type), CultureInfo.InvariantCulture), i);
                    }
                    v = a;
                }
                else if (s != null)
                {
                    v = Convert.ChangeType(s, NetType(type), CultureInfo.InvariantCulture);
                }
                o.Add(p.Key, v, type);
            }
            return o;
        }

        /// <summary>Loads the instance a ManagementObject built from a path points to.</summary>
        internal static void Fill(ManagementObject o)
        {
            lock (sync)
            {
                XElement ns = Connect(o.Scope ?? new ManagementScope(o.PathText));
                XElement e = Find(ns, o.PathText);
                if (e == null)
                {
                    throw new ManagementException(ManagementStatus.NotFound, "Not found: " + o.PathText);
                }
                ManagementObject w = Wrap(e);
                o.ClassName = w.ClassName;
                o.PathText = w.PathText;
                o.Props.AddRange(w.Props);
            }
        }

        internal static List<ManagementBaseObject> Query(ManagementScope scope, string wql)
        {
            lock (sync)
            {
                XElement ns = Connect(scope);
                // Only select queries and associators of queries are understood here, while real
                // WMI also accepts forms such as references of, which throw InvalidQuery in this
                // stub.
                Match m = Regex.Match(wql, @"^\s*select\s+(?<p>.+?)\s+from\s+(?<c>\w+)\s*(?:where\s+(?<w>.*?))?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (m.Success)
                {
                    List<string[]> conditions = Where(m.Groups["w"].Value);
                    return Instances(ns, m.Groups["c"].Value).Where(e => conditions.All(c => Test(e, c))).Select(e => (ManagementBaseObject)Wrap(e, m.Groups["p"].Value)).ToList();
                }
                m = Regex.Match(wql, @"^\s*associators\s+of\s+\{(?<p>.*)\}\s*(?:where\s+(?<w>.*))?$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (m.Success)
                {
                    // Only word = value pairs are read, with lowercased keys, so associators of
                    // keywords such as ClassDefsOnly or RequiredQualifier are ignored, unlike real
                    // WMI, which applies them.
                    Dictionary<string, string> w = Regex.Matches(m.Groups["w"].Value, @"(\w+)\s*=\s*(\S+)").Cast<Match>()
                        .ToDictionary(x => x.Groups[1].Value.ToLowerInvariant(), x => x.Groups[2].Value);
                    XElement e = Find(ns, m.Groups["p"].Value);
                    if (e == null)
                    {
                        throw new ManagementException(ManagementStatus.NotFound, "Not found: " + m.Groups["p"].Value);
                    }
                    Func<string, string> get = k => w.ContainsKey(k) ? w[k] : null;
                    return Links(e, get("assocclass"), get("resultclass"), get("resultrole"), get("role")).Select(l => (ManagementBaseObject)Wrap(l.Item1)).ToList();
                }
                throw new ManagementException(ManagementStatus.InvalidQuery, "Invalid query: " + wql);
            }
        }

        /// <summary>Splits "a = 'x' and b = null and c != 3" into name, operator, value (null for null).</summary>
        private static List<string[]> Where(string w)
        {
            List<string[]> list = new List<string[]>();
            // Conditions can be joined by and only, with =, != or <>, while real WQL also allows
            // or, not, like, parentheses, < and >, which make the query invalid here.
            Regex cond = new Regex(@"\G\s*(?:and\s+)?(?<n>[\w.]+)\s*(?<o>=|!=|<>)\s*(?:""(?<v>(?:\\.|[^""])*)""|'(?<v>(?:\\.|[^'])*)'|(?<b>[^\s]+))\s*", RegexOptions.IgnoreCase);
            int at = 0;
            while (at < w.Length)
            {
                Match m = cond.Match(w, at);
                if (!m.Success || m.Length == 0)
                {
                    throw new ManagementException(ManagementStatus.InvalidQuery, "Invalid query: " + w);
                }
                string v = m.Groups["b"].Success ? (Eq(m.Groups["b"].Value, "null") ? null : m.Groups["b"].Value) : Unescape(m.Groups["v"].Value);
                list.Add(new[] { m.Groups["n"].Value, m.Groups["o"].Value, v });
                at = m.Index + m.Length;
            }
            return list;
        }

        private static bool Test(XElement e, string[] c)
        {
            string v = (string)e.Attributes().FirstOrDefault(a => Eq(a.Name.LocalName, c[0]));
            // The stored text is compared without regard to case, not a typed value, so a number
            // matches only when it is written exactly as the model stores it.
            bool same = v == null || c[2] == null ? v == c[2] : Eq(v, c[2]);
            return c[1] == "=" ? same : !same;
        }

        /// <summary>
        /// Objects associated with e: a VM and its settings (Msvm_SettingsDefineState for the
        /// first, Msvm_ElementSettingData for all), settings and their resources
        /// (Msvm_VirtualSystemSettingDataComponent), folders (Win32_Subdirectory).
        /// Each link is (other object, association, role of e, role of other).
        /// </summary>
        private static IEnumerable<Tuple<XElement, string, string, string>> Links(XElement e, string assoc, string resultClass, string resultRole, string role)
        {
            // Only these nesting-based associations exist here, so any other association class
            // that Hyper-V defines yields no objects in this stub.
            List<Tuple<XElement, string, string, string>> all = new List<Tuple<XElement, string, string, string>>();
            string c = e.Name.LocalName;
            XElement parent = e.Parent;
            if (c == "Win32_Directory")
            {
                foreach (XElement d in parent.Elements(c))
                {
                    if (Eq(Up((string)d.Attribute("Name")), (string)e.Attribute("Name")))
                    {
                        all.Add(Tuple.Create(d, "Win32_Subdirectory", "GroupComponent", "PartComponent"));
                    }
                    if (Eq(Up((string)e.Attribute("Name")), (string)d.Attribute("Name")))
                    {
                        all.Add(Tuple.Create(d, "Win32_Subdirectory", "PartComponent", "GroupComponent"));
                    }
                }
            }
            if (c == "Msvm_ComputerSystem" || c == "Msvm_PlannedComputerSystem")
            {
                List<XElement> settings = e.Elements("Msvm_VirtualSystemSettingData").ToList();
                for (int i = 0; i < settings.Count; i++)
                {
                    if (i == 0)
                    {
                        all.Add(Tuple.Create(settings[i], "Msvm_SettingsDefineState", "ManagedElement", "SettingData"));
                    }
                    all.Add(Tuple.Create(settings[i], "Msvm_ElementSettingData", "ManagedElement", "SettingData"));
                }
            }
            if (c == "Msvm_VirtualSystemSettingData")
            {
                if (parent.Elements(c).First() == e)
                {
                    all.Add(Tuple.Create(parent, "Msvm_SettingsDefineState", "SettingData", "ManagedElement"));
                }
                all.Add(Tuple.Create(parent, "Msvm_ElementSettingData", "SettingData", "ManagedElement"));
                all.AddRange(e.Elements().Select(r => Tuple.Create(r, "Msvm_VirtualSystemSettingDataComponent", "GroupComponent", "PartComponent")));
            }
            else if (parent != null && parent.Name.LocalName == "Msvm_VirtualSystemSettingData")
            {
                all.Add(Tuple.Create(parent, "Msvm_VirtualSystemSettingDataComponent", "PartComponent", "GroupComponent"));
            }
            return all.Where(l => (assoc == null || Eq(assoc, l.Item2)) && (resultClass == null || Eq(resultClass, l.Item1.Name.LocalName))
                && (resultRole == null || Eq(resultRole, l.Item4)) && (role == null || Eq(role, l.Item3)));
        }

        internal static List<ManagementBaseObject> Related(ManagementObject o, string assoc, string resultClass, string resultRole, string role, bool relationships)
        {
            lock (sync)
            {
                XElement ns = Connect(o.Scope ?? new ManagementScope());
                XElement e = Find(ns, o.PathText);
                if (e == null)
                {
                    throw new ManagementException(ManagementStatus.NotFound, "Not found: " + o.PathText);
                }
                List<ManagementBaseObject> list = new List<ManagementBaseObject>();
                foreach (Tuple<XElement, string, string, string> l in Links(e, assoc, resultClass, resultRole, role))
                {
                    if (!relationships)
                    {
                        list.Add(Wrap(l.Item1));
                        continue;
                    }
                    string mine = PathOf(e), other = PathOf(l.Item1);
                    ManagementObject r = new ManagementObject(l.Item2, string.Format("\\\\{0}\\{1}:{2}.{3}=\"{4}\",{5}=\"{6}\"", host, ns.Attribute("Name").Value,
                        l.Item2, l.Item3, mine.Replace("\\", "\\\\").Replace("\"", "\\\""), l.Item4, other.Replace("\\", "\\\\").Replace("\"", "\\\"")));
                    r.Add(l.Item3, mine, CimType.Reference);
                    r.Add(l.Item4, other, CimType.Reference);
                    list.Add(r);
                }
                return list;
            }
        }

        internal static void CheckMethod(string className, string method)
        {
            // Only the listed class and method pairs are accepted, and names are matched with
            // case, while real WMI classes define more methods and match names without regard to
            // case.
            if (!methods.Contains(className + "." + method))
            {
                throw new ManagementException(ManagementStatus.InvalidMethod, "Invalid method: " + method);
            }
        }

        /// <summary>The (class, property values) of an embedded instance in CIM-DTD 2.0 text.</summary>
        private static Tuple<string, Dictionary<string, string>> FromText(string text)
        {
            XElement x = XElement.Parse(text);
            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (XElement p in x.Elements())
            {
                XElement array = p.Element("VALUE.ARRAY");
                values[(string)p.Attribute("NAME")] = p.Name.LocalName == "PROPERTY.ARRAY"
                    ? (array == null ? null : string.Join("|", array.Elements("VALUE").Select(v => v.Value)))
                    : (string)p.Element("VALUE");
            }
            return Tuple.Create((string)x.Attribute("CLASSNAME"), values);
        }

        private static void Apply(XElement ns, XElement e, Dictionary<string, string> values)
        {
            foreach (KeyValuePair<string, string> p in Schema(Class(ns, e.Name.LocalName)))
            {
                if (values.ContainsKey(p.Key))
                {
                    e.SetAttributeValue(p.Key, values[p.Key]);
                }
            }
        }

        private static string RefOf(object v)
        {
            ManagementBaseObject o = v as ManagementBaseObject;
            return o != null ? o.PathText : v as string;
        }

        private static string FileName(string path)
        {
            return path.Substring(path.LastIndexOfAny(new[] { '\\', '/' }) + 1);
        }

        /// <summary>
        /// Where a VM's definition file lies: "Virtual Machines\GUID.xml" under its configuration
        /// folder. A destroyed VM stays in the model, hidden, as the files left on its volume.
        /// </summary>
        private static string DefinitionFile(XElement vm)
        {
            XElement settings = vm.Element("Msvm_VirtualSystemSettingData");
            return settings == null ? string.Empty : (string)settings.Attribute("ConfigurationDataRoot") + "\\Virtual Machines\\" + (string)vm.Attribute("Name") + ".xml";
        }

        /// <summary>Runs a method; the changes are done at once and reported through a finished job.</summary>
        internal static ManagementBaseObject Invoke(ManagementObject target, string method, ManagementBaseObject inp)
        {
            lock (sync)
            {
                XElement ns = Connect(target.Scope ?? new ManagementScope(target.PathText));
                XElement e = Find(ns, target.PathText);
                if (e == null)
                {
                    throw new ManagementException(ManagementStatus.NotFound, "Not found: " + target.PathText);
                }
                ManagementBaseObject outp = new ManagementBaseObject("__PARAMETERS", true);
                string error = null;
                uint rv = 4096;
                switch (method)
                {
                    case "GetErrorEx":
                        rv = 0;
                        outp["Errors"] = (string)e.Attribute("ErrorCode") == "0" ? null : new[] { new ManagementBaseObject("Msvm_Error", true)
                            { ["Message"] = (string)e.Attribute("ErrorDescription"), ["ErrorSource"] = (string)e.Attribute("InstanceID") }.GetText(TextFormat.CimDtd20) };
                        break;
                    case "RequestStateChange":
                        ushort now = (ushort)(int)e.Attribute("EnabledState"), req = Convert.ToUInt16(inp["RequestedState"]);
                        ushort to = req == 2 ? (ushort)2 : req == 3 || req == 4 ? (ushort)3 : req == 6 || req == 32769 ? (ushort)32769 : req == 9 || req == 32768 ? (ushort)32768 : (ushort)0;
                        rv = to == 0 ? 32773u : to == now || (to > 3 && now != 2) ? 32775u : 4096u;
                        if (rv == 4096)
                        {
                            e.SetAttributeValue("EnabledState", to);
                        }
                        break;
                    case "DestroySystem":
                        XElement vm = Find(ns, RefOf(inp["AffectedSystem"]));
                        if (vm == null || (vm.Name.LocalName != "Msvm_ComputerSystem" && vm.Name.LocalName != "Msvm_PlannedComputerSystem") || (string)vm.Attribute("Caption") != "Virtual Machine")
                        {
                            error = "The virtual machine was not found.";
                        }
                        else if (vm.Name.LocalName == "Msvm_PlannedComputerSystem")
                        {
                            vm.Remove();
                        }
                        else
                        {
                            vm.SetAttributeValue("Destroyed", "true");
                        }
                        break;
                    case "AddResourceSettings":
                        XElement settings = Find(ns, RefOf(inp["AffectedConfiguration"]));
                        List<string> added = new List<string>();
                        if (settings == null || settings.Name.LocalName != "Msvm_VirtualSystemSettingData")
                        {
                            error = "The virtual machine settings were not found.";
                            break;
                        }
                        foreach (string text in (string[])inp["ResourceSettings"] ?? new string[0])
                        {
                            Tuple<string, Dictionary<string, string>> t = FromText(text);
                            XElement r = new XElement((string)Class(ns, t.Item1).Attribute("Name"));
                            settings.Add(r);
                            Apply(ns, r, t.Item2);
                            string id = (string)r.Attribute("InstanceID");
                            if (string.IsNullOrEmpty(id) || Instances(ns, t.Item1).Count(x => (string)x.Attribute("InstanceID") == id) > 1)
                            {
                                r.SetAttributeValue("InstanceID", (string)settings.Attribute("InstanceID") + "\\" + Guid.NewGuid().ToString().ToUpperInvariant());
                            }
                            added.Add(PathOf(r));
                        }
                        outp["ResultingResourceSettings"] = added.ToArray();
                        break;
                    case "RemoveResourceSettings":
                        List<XElement> gone = ((string[])inp["ResourceSettings"] ?? new string[0]).Select(p => Find(ns, p)).ToList();
                        if (gone.Any(r => r == null || r.Parent.Name.LocalName != "Msvm_VirtualSystemSettingData"))
                        {
                            error = "A resource setting to remove was not found.";
                            break;
                        }
                        gone.ForEach(r => r.Remove());
                        break;
                    case "ModifyResourceSettings":
                    case "ModifySystemSettings":
                        string[] texts = method == "ModifySystemSettings" ? new[] { (string)inp["SystemSettings"] } : (string[])inp["ResourceSettings"] ?? new string[0];
                        List<string> changed = new List<string>();
                        foreach (string text in texts)
                        {
                            Tuple<string, Dictionary<string, string>> t = FromText(text);
                            string key = (string)Class(ns, t.Item1).Attribute("Key");
                            XElement r = t.Item2.ContainsKey(key) ? Instances(ns, t.Item1).FirstOrDefault(x => Eq((string)x.Attribute(key), t.Item2[key])) : null;
                            if (r == null)
                            {
                                error = "The setting to modify was not found.";
                                break;
                            }
                            Apply(ns, r, t.Item2);
                            changed.Add(PathOf(r));
                        }
                        outp["ResultingResourceSettings"] = changed.ToArray();
                        break;
                    case "ImportSystemDefinition":
                        // No file is read here: the definition comes from a VM already in the
                        // model, hidden or not, whose definition path matches the given path, or
                        // failing that whose file name matches, while Hyper-V parses the file at
                        // that path.
                        string file = (string)inp["SystemDefinitionFile"] ?? string.Empty;
                        List<XElement> known = ns.Elements("Msvm_ComputerSystem").Where(v => v.Element("Msvm_VirtualSystemSettingData") != null).ToList();
                        XElement source = known.FirstOrDefault(v => Eq(DefinitionFile(v), file)) ?? known.FirstOrDefault(v => Eq(FileName(DefinitionFile(v)), FileName(file)));
                        if (source == null)
                        {
                            error = "The system cannot find the file specified: " + file;
                            break;
                        }
                        bool newId = Convert.ToBoolean(inp["GenerateNewSystemIdentifier"] ?? false);
                        string name = (string)source.Attribute("Name");
                        if (!newId && (Find(ns, "Msvm_ComputerSystem.Name=\"" + name + "\"") != null || Find(ns, "Msvm_PlannedComputerSystem.Name=\"" + name + "\"") != null))
                        {
                            error = "A virtual machine with the identifier " + name + " already exists.";
                            break;
                        }
                        XElement planned = new XElement(source);
                        planned.Name = "Msvm_PlannedComputerSystem";
                        planned.SetAttributeValue("Destroyed", null);
                        planned.SetAttributeValue("EnabledState", 3);
                        if (newId)
                        {
                            string id = Guid.NewGuid().ToString().ToUpperInvariant();
                            foreach (XAttribute a in planned.DescendantsAndSelf().Attributes())
                            {
                                a.Value = Regex.Replace(a.Value, Regex.Escape(name), id, RegexOptions.IgnoreCase);
                            }
                        }
                        if (!Eq(DefinitionFile(source), file))
                        {
                            planned.Element("Msvm_VirtualSystemSettingData").SetAttributeValue("ConfigurationDataRoot", Up(Up(file)));
                        }
                        ns.Add(planned);
                        outp["ImportedSystem"] = PathOf(planned);
                        break;
                    case "ImportSnapshotDefinitions":
                        XElement pvm = Find(ns, RefOf(inp["PlannedSystem"]));
                        if (pvm == null || pvm.Name.LocalName != "Msvm_PlannedComputerSystem")
                        {
                            error = "The planned virtual machine was not found.";
                            break;
                        }
                        // No snapshot files are read here: every settings element after the first
                        // that was copied into the planned VM is reported as imported.
                        outp["ImportedSnapshots"] = pvm.Elements("Msvm_VirtualSystemSettingData").Skip(1).Select(PathOf).ToArray();
                        break;
                    case "RealizePlannedSystem":
                        XElement p2 = Find(ns, RefOf(inp["PlannedSystem"]));
                        if (p2 == null || p2.Name.LocalName != "Msvm_PlannedComputerSystem")
                        {
                            error = "The planned virtual machine was not found.";
                            break;
                        }
                        ns.Elements("Msvm_ComputerSystem").Where(v => v.Attribute("Destroyed") != null && Eq((string)v.Attribute("Name"), (string)p2.Attribute("Name"))).Remove();
                        p2.Name = "Msvm_ComputerSystem";
                        outp["ResultingSystem"] = PathOf(p2);
                        break;
                }
                if (rv == 4096)
                {
                    XElement job = new XElement("Msvm_ConcreteJob", new XAttribute("InstanceID", Guid.NewGuid().ToString().ToUpperInvariant()),
                        new XAttribute("ElementName", method), new XAttribute("Description", method + " " + (string)e.Attribute("ElementName")),
                        new XAttribute("JobState", error == null ? 7 : 10), new XAttribute("PercentComplete", 100),
                        new XAttribute("ErrorCode", error == null ? 0 : 32768), new XAttribute("ErrorDescription", error ?? string.Empty));
                    ns.Add(job);
                    // Only the 20 newest jobs are kept here, while Hyper-V removes a finished job
                    // after a set time.
                    ns.Elements("Msvm_ConcreteJob").Reverse().Skip(20).Remove();
                    outp["Job"] = PathOf(job);
                }
                if (method != "GetErrorEx")
                {
                    Save();
                }
                outp["ReturnValue"] = rv;
                return outp;
            }
        }
    }
}
