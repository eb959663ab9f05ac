// Stand-in for System.Management (WMI client types): answers from the host model in HostModel.cs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace System.Management
{
    public enum CimType
    {
        None = 0, SInt16 = 2, SInt32 = 3, Real32 = 4, Real64 = 5, String = 8, Boolean = 11, Object = 13,
        SInt8 = 16, UInt8 = 17, UInt16 = 18, UInt32 = 19, SInt64 = 20, UInt64 = 21,
        DateTime = 101, Reference = 102, Char16 = 103
    }

    public enum TextFormat
    {
        Mof = 0,
        CimDtd20 = 1,
        WmiDtd20 = 2
    }

    public enum ManagementStatus
    {
        NoError = 0,
        Failed = unchecked((int)0x80041001),
        NotFound = unchecked((int)0x80041002),
        InvalidParameter = unchecked((int)0x80041008),
        InvalidNamespace = unchecked((int)0x8004100E),
        InvalidClass = unchecked((int)0x80041010),
        InvalidQuery = unchecked((int)0x80041017),
        InvalidMethod = unchecked((int)0x8004102E),
        LocalCredentials = unchecked((int)0x80041064)
    }

    public class ManagementException : SystemException
    {
        private ManagementStatus errorCode = ManagementStatus.Failed;
        private ManagementBaseObject errorInformation;

        public ManagementException() : base()
        {
        }

        public ManagementException(string message) : base(message)
        {
        }

        public ManagementException(string message, Exception innerException) : base(message, innerException)
        {
        }

        internal ManagementException(ManagementStatus status, string description) : base(description)
        {
            errorCode = status;
            errorInformation = new ManagementBaseObject("__ExtendedStatus", true);
            errorInformation["Description"] = description;
        }

        public ManagementStatus ErrorCode
        {
            get { return errorCode; }
        }

        public ManagementBaseObject ErrorInformation
        {
            get { return errorInformation; }
        }
    }

    public class ConnectionOptions
    {
        public bool EnablePrivileges { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }

    public class ManagementPath
    {
        private string path;

        public ManagementPath(string path)
        {
            Path = path;
        }

        public string Path
        {
            get { return path; }
            set
            {
                path = value;
                Server = null;
                NamespacePath = null;
                ClassName = null;
                Keys = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                string s = value ?? string.Empty;
                if (s.StartsWith("\\\\") || s.StartsWith("//"))
                {
                    int i = s.IndexOfAny(new[] { '\\', '/' }, 2);
                    Server = i < 0 ? s.Substring(2) : s.Substring(2, i - 2);
                    s = i < 0 ? string.Empty : s.Substring(i + 1);
                }
                int head = s.IndexOfAny(new[] { '.', '=' });
                string first = head < 0 ? s : s.Substring(0, head);
                int colon = first.IndexOf(':');
                if (colon >= 0)
                {
                    NamespacePath = s.Substring(0, colon);
                    s = s.Substring(colon + 1);
                }
                else if (first.IndexOfAny(new[] { '\\', '/' }) >= 0)
                {
                    NamespacePath = s;
                    s = string.Empty;
                }
                if (NamespacePath != null)
                {
                    NamespacePath = NamespacePath.Replace('/', '\\').Trim('\\');
                }
                int dot = s.IndexOf('.');
                ClassName = dot < 0 ? s : s.Substring(0, dot);
                if (dot >= 0)
                {
                    foreach (Match m in Regex.Matches(s.Substring(dot + 1), @"(\w+)\s*=\s*(?:""((?:\\.|[^""])*)""|'((?:\\.|[^'])*)'|([^,]*))"))
                    {
                        string v = m.Groups[4].Success ? m.Groups[4].Value : m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value;
                        Keys[m.Groups[1].Value] = HostModel.Unescape(v);
                    }
                }
            }
        }

        public string Server { get; private set; }
        public string NamespacePath { get; private set; }
        public string ClassName { get; private set; }
        internal Dictionary<string, string> Keys { get; private set; }

        public override string ToString()
        {
            return path;
        }
    }

    public class ManagementScope
    {
        public ManagementScope() : this("root\\cimv2", null)
        {
        }

        public ManagementScope(string path) : this(path, null)
        {
        }

        public ManagementScope(string path, ConnectionOptions options)
        {
            Path = new ManagementPath(string.IsNullOrEmpty(path) ? "root\\cimv2" : path);
            Options = options ?? new ConnectionOptions();
        }

        public ManagementPath Path { get; set; }
        public ConnectionOptions Options { get; set; }

        public void Connect()
        {
            HostModel.Connect(this);
        }
    }

    public class ManagementQuery
    {
        public ManagementQuery(string query)
        {
            QueryString = query;
        }

        public virtual string QueryString { get; set; }
    }

    public class ObjectQuery : ManagementQuery
    {
        public ObjectQuery(string query) : base(query)
        {
        }
    }

    public class SelectQuery : ObjectQuery
    {
        public SelectQuery(string query) : base(query)
        {
        }
    }

    public class EventQuery : ManagementQuery
    {
        public EventQuery(string query) : base(query)
        {
        }
    }

    public class PropertyData
    {
        internal PropertyData(string name, object value, CimType type, bool isArray)
        {
            Name = name;
            Value = value;
            Type = type;
            IsArray = isArray;
        }

        public string Name { get; private set; }
        public object Value { get; set; }
        public CimType Type { get; private set; }
        public bool IsArray { get; private set; }
    }

    public class PropertyDataCollection : IEnumerable
    {
        internal readonly List<PropertyData> List = new List<PropertyData>();
        private readonly ManagementBaseObject owner;

        internal PropertyDataCollection(ManagementBaseObject owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return List.Count; }
        }

        public virtual PropertyData this[string propertyName]
        {
            get
            {
                PropertyData p = List.FirstOrDefault(d => string.Equals(d.Name, propertyName, StringComparison.OrdinalIgnoreCase));
                if (p != null)
                {
                    return p;
                }
                if (propertyName.StartsWith("__"))
                {
                    return new PropertyData(propertyName, owner.SystemProperty(propertyName), CimType.String, false);
                }
                // Lenient objects (method parameters and extended status) give null for a missing
                // name in this stub, where System.Management throws a ManagementException.
                if (owner.Lenient)
                {
                    return null;
                }
                throw new ManagementException(ManagementStatus.NotFound, "Not found: " + propertyName);
            }
        }

        public IEnumerator GetEnumerator()
        {
            return List.GetEnumerator();
        }
    }

    public class ManagementBaseObject : IDisposable
    {
        internal string ClassName;
        internal string PathText;
        internal readonly bool Lenient;
        private readonly PropertyDataCollection properties;

        internal ManagementBaseObject(string className, bool lenient)
        {
            ClassName = className;
            Lenient = lenient;
            properties = new PropertyDataCollection(this);
        }

        internal List<PropertyData> Props
        {
            get { return properties.List; }
        }

        internal virtual void Bind()
        {
        }

        public virtual PropertyDataCollection Properties
        {
            get
            {
                Bind();
                return properties;
            }
        }

        public object this[string propertyName]
        {
            get { return GetPropertyValue(propertyName); }
            set
            {
                // Setting a name that a lenient object lacks adds a new property here, while
                // System.Management throws when a property is not declared on the object,
                // parameter objects included.
                PropertyData p = Lenient ? Properties.List.FirstOrDefault(d => string.Equals(d.Name, propertyName, StringComparison.OrdinalIgnoreCase)) : Properties[propertyName];
                if (p != null)
                {
                    p.Value = value;
                }
                else
                {
                    Add(propertyName, value, HostModel.TypeOf(value));
                }
            }
        }

        internal void Add(string name, object value, CimType type)
        {
            properties.List.Add(new PropertyData(name, value, type, value is Array));
        }

        internal object SystemProperty(string name)
        {
            switch (name.ToUpperInvariant())
            {
                case "__CLASS":
                    return ClassName;
                case "__PATH":
                    return PathText;
            }
            throw new ManagementException(ManagementStatus.NotFound, "Not found: " + name);
        }

        public object GetPropertyValue(string propertyName)
        {
            PropertyData p = Properties[propertyName];
            return p == null ? null : p.Value;
        }

        /// <summary>
        /// The format argument is ignored: every format, Mof included, yields the same INSTANCE XML
        /// built here, while System.Management returns MOF text for Mof.
        /// </summary>
        public string GetText(TextFormat format)
        {
            XElement x = new XElement("INSTANCE", new XAttribute("CLASSNAME", ClassName));
            foreach (PropertyData p in Properties)
            {
                string type = p.Type.ToString().ToLowerInvariant();
                if (p.IsArray)
                {
                    x.Add(new XElement("PROPERTY.ARRAY", new XAttribute("NAME", p.Name), new XAttribute("TYPE", type),
                        p.Value == null ? null : new XElement("VALUE.ARRAY", ((Array)p.Value).Cast<object>().Select(v => new XElement("VALUE", HostModel.Str(v))))));
                }
                else
                {
                    x.Add(new XElement("PROPERTY", new XAttribute("NAME", p.Name), new XAttribute("TYPE", type),
                        p.Value == null ? null : new XElement("VALUE", HostModel.Str(p.Value))));
                }
            }
            return x.ToString(SaveOptions.DisableFormatting);
        }

        public virtual void Dispose()
        {
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        private bool bound;

        public ManagementObject(string path) : this(null, new ManagementPath(path), null)
        {
        }

        public ManagementObject(ManagementPath path) : this(null, path, null)
        {
        }

        /// <summary>
        /// The options argument is ignored in this stub.
        /// </summary>
        public ManagementObject(ManagementScope scope, ManagementPath path, object options) : base(null, false)
        {
            Scope = scope;
            Path = path;
        }

        internal ManagementObject(string className, string path) : base(className, false)
        {
            PathText = path;
            bound = true;
        }

        public ManagementScope Scope { get; set; }

        public ManagementPath Path
        {
            get { return PathText == null ? null : new ManagementPath(PathText); }
            set { PathText = value == null ? null : value.Path; }
        }

        internal override void Bind()
        {
            if (!bound)
            {
                bound = true;
                HostModel.Fill(this);
            }
        }

        public void Get()
        {
            Props.Clear();
            bound = false;
            Bind();
        }

        /// <summary>
        /// Returns a parameter object with no properties, where System.Management returns one that
        /// carries the method's declared input parameters.
        /// </summary>
        public ManagementBaseObject GetMethodParameters(string methodName)
        {
            Bind();
            HostModel.CheckMethod(ClassName, methodName);
            return new ManagementBaseObject("__PARAMETERS", true);
        }

        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, object options)
        {
            Bind();
            HostModel.CheckMethod(ClassName, methodName);
            return HostModel.Invoke(this, methodName, inParameters ?? new ManagementBaseObject("__PARAMETERS", true));
        }

        public ManagementObjectCollection GetRelated(string relatedClass)
        {
            return GetRelated(relatedClass, null, null, null, null, null, false, null);
        }

        /// <summary>
        /// Only the related and relationship class names and the two roles reach the model; both
        /// qualifiers, classDefinitionsOnly and options are ignored here, unlike System.Management.
        /// </summary>
        public ManagementObjectCollection GetRelated(string relatedClass, string relationshipClass, string relationshipQualifier,
            string relatedQualifier, string relatedRole, string thisRole, bool classDefinitionsOnly, object options)
        {
            return new ManagementObjectCollection(HostModel.Related(this, relationshipClass, relatedClass, relatedRole, thisRole, false));
        }

        public ManagementObjectCollection GetRelationships(string relationshipClass)
        {
            return new ManagementObjectCollection(HostModel.Related(this, relationshipClass, null, null, null, true));
        }
    }

    public class ManagementClass : ManagementObject
    {
        /// <summary>
        /// Only the class name is taken from path, so Path stays null and options is ignored, while
        /// System.Management's ManagementClass keeps and returns its class path.
        /// </summary>
        public ManagementClass(ManagementScope scope, ManagementPath path, object options) : base(path.ClassName, null)
        {
            Scope = scope;
        }

        public ManagementObjectCollection GetInstances()
        {
            return new ManagementObjectCollection(HostModel.Query(Scope ?? new ManagementScope(), "select * from " + ClassName));
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementBaseObject> items;

        internal ManagementObjectCollection(List<ManagementBaseObject> items)
        {
            this.items = items;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public void CopyTo(Array array, int index)
        {
            items.ToArray().CopyTo(array, index);
        }

        public ManagementObjectEnumerator GetEnumerator()
        {
            return new ManagementObjectEnumerator(items);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
        }

        public class ManagementObjectEnumerator : IEnumerator, IDisposable
        {
            private readonly List<ManagementBaseObject> items;
            private int at = -1;

            internal ManagementObjectEnumerator(List<ManagementBaseObject> items)
            {
                this.items = items;
            }

            public ManagementBaseObject Current
            {
                get { return items[at]; }
            }

            object IEnumerator.Current
            {
                get { return Current; }
            }

            public bool MoveNext()
            {
                return ++at < items.Count;
            }

            public void Reset()
            {
                at = -1;
            }

            public void Dispose()
            {
            }
        }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        public ManagementObjectSearcher(string scope, string queryString) : this(new ManagementScope(scope), new ObjectQuery(queryString))
        {
        }

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            Scope = scope;
            Query = query;
        }

        public ManagementScope Scope { get; set; }
        public ObjectQuery Query { get; set; }

        public ManagementObjectCollection Get()
        {
            return new ManagementObjectCollection(HostModel.Query(Scope, Query.QueryString));
        }

        public void Dispose()
        {
        }
    }

    public class EventArrivedEventArgs : EventArgs
    {
        internal EventArrivedEventArgs(ManagementBaseObject newEvent)
        {
            NewEvent = newEvent;
        }

        public ManagementBaseObject NewEvent { get; private set; }
    }

    public delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);

    /// <summary>
    /// Raises instance creation, modification and deletion events by comparing the model's
    /// instances of the watched class once a second (the model may be changed by another process).
    /// </summary>
    public class ManagementEventWatcher : IDisposable
    {
        private readonly ManagementScope scope;
        private readonly EventQuery query;
        private Timer timer;
        private string kind;
        private string className;
        private Dictionary<string, ManagementBaseObject> seen;

        public ManagementEventWatcher(ManagementScope scope, EventQuery query)
        {
            this.scope = scope;
            this.query = query;
        }

        public event EventArrivedEventHandler EventArrived;

        public void Start()
        {
            // Only a query on one of the three instance events with a single isa clause is
            // accepted. A within interval is matched but not used, since polling stays at one
            // second. Text after the isa clause, such as further conditions, is not applied,
            // unlike WMI.
            Match m = Regex.Match(query.QueryString, @"from\s+__Instance(Creation|Modification|Deletion)Event\s+(?:within\s+[\d.]+\s+)?where\s+TargetInstance\s+isa\s+['""](\w+)['""]", RegexOptions.IgnoreCase);
            if (!m.Success)
            {
                throw new ManagementException(ManagementStatus.InvalidQuery, query.QueryString);
            }
            kind = m.Groups[1].Value;
            className = m.Groups[2].Value;
            seen = Take();
            timer = new Timer(Poll, null, 1000, 1000);
        }

        private Dictionary<string, ManagementBaseObject> Take()
        {
            return HostModel.Query(scope, "select * from " + className).ToDictionary(o => o.PathText, StringComparer.OrdinalIgnoreCase);
        }

        private void Poll(object state)
        {
            if (!Monitor.TryEnter(this))
            {
                return;
            }
            try
            {
                Dictionary<string, ManagementBaseObject> now = Take();
                Dictionary<string, ManagementBaseObject> old = seen;
                seen = now;
                foreach (KeyValuePair<string, ManagementBaseObject> p in now)
                {
                    ManagementBaseObject before;
                    if (!old.TryGetValue(p.Key, out before))
                    {
                        Raise("Creation", p.Value, null);
                    }
                    else if (before.GetText(TextFormat.CimDtd20) != p.Value.GetText(TextFormat.CimDtd20))
                    {
                        Raise("Modification", p.Value, before);
                    }
                }
                foreach (KeyValuePair<string, ManagementBaseObject> p in old.Where(p => !now.ContainsKey(p.Key)))
                {
                    Raise("Deletion", p.Value, null);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        private void Raise(string change, ManagementBaseObject target, ManagementBaseObject previous)
        {
            EventArrivedEventHandler handler = EventArrived;
            if (change != kind || handler == null)
            {
                return;
            }
            ManagementBaseObject e = new ManagementBaseObject("__Instance" + kind + "Event", false);
            e.Add("TargetInstance", target, CimType.Object);
            if (previous != null)
            {
                e.Add("PreviousInstance", previous, CimType.Object);
            }
            e.Add("TIME_CREATED", (ulong)DateTime.UtcNow.ToFileTimeUtc(), CimType.UInt64);
            handler(this, new EventArrivedEventArgs(e));
        }

        public void Stop()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        public void Dispose()
        {
            Stop();
        }
    }

    public class ManagementEventArgs : EventArgs
    {
    }

    public class CompletedEventArgs : ManagementEventArgs
    {
        public ManagementStatus Status { get; internal set; }
    }

    public class ObjectPutEventArgs : ManagementEventArgs
    {
    }

    public class ObjectReadyEventArgs : ManagementEventArgs
    {
    }

    public class ProgressEventArgs : ManagementEventArgs
    {
        public int Current { get; internal set; }
        public int UpperBound { get; internal set; }
        public string Message { get; internal set; }
    }

    public delegate void CompletedEventHandler(object sender, CompletedEventArgs e);
    public delegate void ObjectPutEventHandler(object sender, ObjectPutEventArgs e);
    public delegate void ObjectReadyEventHandler(object sender, ObjectReadyEventArgs e);
    public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);

    /// <summary>
    /// Receives the results of asynchronous calls; the code makes none, so its events never fire.
    /// </summary>
    public class ManagementOperationObserver
    {
        public event CompletedEventHandler Completed
        {
            add { }
            remove { }
        }

        public event ObjectPutEventHandler ObjectPut
        {
            add { }
            remove { }
        }

        public event ObjectReadyEventHandler ObjectReady
        {
            add { }
            remove { }
        }

        public event ProgressEventHandler Progress
        {
            add { }
            remove { }
        }
    }
}
