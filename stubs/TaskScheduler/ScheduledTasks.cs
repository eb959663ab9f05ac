// Stands in for the Windows Task Scheduler wrapper: each machine's tasks are files in a folder; triggers are stored, never fired.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

namespace TaskScheduler
{
    /// <summary>
    /// The tasks of one machine ("\\name"), kept as name.job files under
    /// %SNAPMANAGER_STUB_DATA%\tasks\name (default: the folder stubdata beside this assembly).
    /// </summary>
    public class ScheduledTasks : IDisposable
    {
        private readonly string folder;

        public ScheduledTasks(string computer)
        {
            string root = Environment.GetEnvironmentVariable("SNAPMANAGER_STUB_DATA");
            if (string.IsNullOrEmpty(root))
            {
                root = Path.Combine(Path.GetDirectoryName(typeof(ScheduledTasks).Assembly.Location), "stubdata");
            }
            // This machine's scheduler is the same under "localhost" and under its own name.
            string name = computer.TrimStart('\\').ToLowerInvariant();
            folder = Path.Combine(root, "tasks", name == "localhost" ? Environment.MachineName.ToLowerInvariant() : name);
        }

        public string[] GetTaskNames()
        {
            if (!Directory.Exists(folder))
            {
                return new string[0];
            }
            return Array.ConvertAll(Directory.GetFiles(folder, "*.job"), Path.GetFileName);
        }

        /// <summary>
        /// Opens a saved task by name, with or without ".job"; null when there is none.
        /// </summary>
        public Task OpenTask(string name)
        {
            string file = FileOf(name);
            if (!File.Exists(file))
            {
                return null;
            }
            using (FileStream stream = File.OpenRead(file))
            {
                Task task = (Task)new DataContractSerializer(typeof(Task)).ReadObject(stream);
                task.FilePath = file;
                return task;
            }
        }

        /// <summary>
        /// A new task, written only by its Save; a name already saved is refused.
        /// </summary>
        public Task CreateTask(string name)
        {
            string file = FileOf(name);
            if (File.Exists(file))
            {
                throw new ArgumentException("The task " + name + " already exists.");
            }
            Task task = new Task(Path.GetFileNameWithoutExtension(file));
            task.FilePath = file;
            return task;
        }

        public void DeleteTask(string name)
        {
            File.Delete(FileOf(name));
        }

        public void Dispose()
        {
        }

        private string FileOf(string name)
        {
            if (name.EndsWith(".job", StringComparison.OrdinalIgnoreCase))
            {
                name = name.Substring(0, name.Length - 4);
            }
            return Path.Combine(folder, name + ".job");
        }
    }

    [DataContract]
    public class Task
    {
        [DataMember]
        private string name;
        [DataMember]
        private string account;

        internal string FilePath;

        internal Task(string name)
        {
            this.name = name;
            Triggers = new List<Trigger>();
        }

        public string Name
        {
            get { return name; }
        }

        [DataMember]
        public string ApplicationName { get; set; }

        [DataMember]
        public string Parameters { get; set; }

        [DataMember]
        public string WorkingDirectory { get; set; }

        [DataMember]
        public List<Trigger> Triggers { get; private set; }

        /// <summary>
        /// When the task last ran: the start of a process that runs its command line now, else the
        /// last time a trigger was due since the task was saved; DateTime.MinValue when neither is.
        /// </summary>
        public DateTime MostRecentRunTime
        {
            get
            {
                DateTime started = RunningSince();
                if (started != DateTime.MinValue)
                {
                    return started;
                }
                DateTime saved = File.Exists(FilePath) ? File.GetLastWriteTime(FilePath) : DateTime.MinValue;
                DateTime ran = DateTime.MinValue;
                foreach (Trigger trigger in Triggers)
                {
                    DateTime due = trigger.LastRun(DateTime.Now);
                    if (due >= saved && due > ran)
                    {
                        ran = due;
                    }
                }
                return ran;
            }
        }

        /// <summary>
        /// The start time of a process whose command line is the task's program followed by its
        /// parameters (a '...' parameter is one argument); DateTime.MinValue when none runs.
        /// </summary>
        private DateTime RunningSince()
        {
            string program = ApplicationName ?? "";
            program = program.Substring(program.LastIndexOfAny(new[] { '\\', '/' }) + 1);
            List<string> command = new List<string>();
            foreach (Match m in Regex.Matches(Parameters ?? "", @"'((?:[^']|'')*)'|\S+"))
            {
                command.Add(m.Groups[1].Success ? m.Groups[1].Value.Replace("''", "'") : m.Value);
            }
            foreach (Process process in Process.GetProcesses())
            {
                try
                {
                    string[] args = File.ReadAllText("/proc/" + process.Id + "/cmdline").TrimEnd('\0').Split('\0');
                    int at = Array.FindIndex(args, a => string.Equals(Path.GetFileName(a), program, StringComparison.OrdinalIgnoreCase));
                    if (at >= 0 && args.Skip(at + 1).SequenceEqual(command))
                    {
                        return process.StartTime;
                    }
                }
                catch (Exception)
                {
                    // The process has ended, or its command line cannot be read.
                }
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// The earliest time after now at which a trigger is due; DateTime.MinValue when none is.
        /// </summary>
        public DateTime NextRunTime
        {
            get
            {
                DateTime now = DateTime.Now;
                DateTime next = DateTime.MinValue;
                foreach (Trigger trigger in Triggers)
                {
                    DateTime due = trigger.NextRun(now);
                    if (due != DateTime.MinValue && (next == DateTime.MinValue || due < next))
                    {
                        next = due;
                    }
                }
                return next;
            }
        }

        /// <summary>
        /// Keeps the account name the task would run as; the password is not stored.
        /// </summary>
        public void SetAccountInformation(string accountName, string password)
        {
            account = accountName;
        }

        /// <summary>
        /// Copies what the task runs, its account and its triggers onto another task, which keeps
        /// its own name and place.
        /// </summary>
        public void Clone(ref Task task)
        {
            task.ApplicationName = ApplicationName;
            task.Parameters = Parameters;
            task.WorkingDirectory = WorkingDirectory;
            task.account = account;
            task.Triggers = new List<Trigger>(Triggers);
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            using (FileStream stream = File.Create(FilePath))
            {
                new DataContractSerializer(typeof(Task)).WriteObject(stream, this);
            }
        }
    }
}
