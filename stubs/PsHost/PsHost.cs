// Stand-in for the Windows PowerShell host: adds a snap-in, runs a command line through it and prints what it writes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Reflection;

namespace PsHost
{
    /// <summary>
    /// PsHost.exe [-snapin Name] [command line]: runs the command line (one argument, or several
    /// joined), or else each line of standard input. Without -snapin it adds every snap-in found.
    /// </summary>
    public static class Program
    {
        /// <summary>Ends the process as a shell's exit does, whatever calls the snap-in's background threads still wait on.</summary>
        public static int Main(string[] args)
        {
            int exitCode = Start(args);
            Stubs.NetTcp.ProcessEnd.Exit(exitCode);
            return exitCode;
        }

        private static int Start(string[] args)
        {
            int first = 0;
            RunspaceConfiguration configuration = RunspaceConfiguration.Create();
            PSSnapInException warning;
            try
            {
                if (args.Length >= 2 && args[0].Equals("-snapin", StringComparison.OrdinalIgnoreCase))
                {
                    configuration.AddPSSnapIn(args[1], out warning);
                    first = 2;
                }
                else
                {
                    foreach (KeyValuePair<string, Type> snapIn in RunspaceConfiguration.FindPSSnapIns())
                    {
                        configuration.AddPSSnapIn(snapIn.Key, out warning);
                    }
                }
            }
            catch (RuntimeException ex)
            {
                PrintError("Add-PSSnapin", ex.ErrorRecord);
                return 1;
            }
            Runspace runspace = RunspaceFactory.CreateRunspace(configuration);
            runspace.Open();
            if (args.Length > first)
            {
                return Run(runspace, JoinArguments(args, first)) ? 0 : 1;
            }
            bool ok = true;
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim().Length > 0)
                {
                    ok &= Run(runspace, line);
                }
            }
            return ok ? 0 : 1;
        }

        private static string JoinArguments(string[] args, int first)
        {
            if (args.Length - first == 1)
            {
                return args[first];
            }
            List<string> words = new List<string>();
            for (int i = first; i < args.Length; i++)
            {
                bool quote = args[i].Length == 0 || args[i].IndexOfAny(new char[] { ' ', '\t' }) >= 0;
                words.Add(quote ? "'" + args[i].Replace("'", "''") + "'" : args[i]);
            }
            return string.Join(" ", words.ToArray());
        }

        private static bool Run(Runspace runspace, string line)
        {
            try
            {
                Pipeline pipeline = runspace.CreatePipeline(line);
                pipeline.RecordWritten = PrintRecord;
                foreach (PSObject written in pipeline.Invoke())
                {
                    Print(written.ImmediateBaseObject);
                }
                return true;
            }
            catch (RuntimeException ex)
            {
                PrintError(line.Trim().Split(' ')[0], ex.ErrorRecord);
                return false;
            }
        }

        private static void PrintRecord(string label, object value)
        {
            // A progress record is written here as one plain "Activity: Status" line, whereas the
            // PowerShell console host draws a progress bar.
            ProgressRecord progress = value as ProgressRecord;
            if (progress != null)
            {
                Console.WriteLine("{0}: {1}", progress.Activity, progress.StatusDescription);
            }
            else
            {
                Console.WriteLine("{0}: {1}", label, value);
            }
        }

        private static void PrintError(string command, ErrorRecord error)
        {
            // The error is written without the "At line:... char:..." position lines that
            // PowerShell prints between the message and CategoryInfo.
            Console.Error.WriteLine("{0} : {1}", command, error.Exception.Message);
            Console.Error.WriteLine("    + CategoryInfo          : {0}: ({1}) [{2}], {3}", error.Category, error.TargetObject, command, error.Exception.GetType().Name);
            Console.Error.WriteLine("    + FullyQualifiedErrorId : {0}", error.FullyQualifiedErrorId);
        }

        /// <summary>A written object as its public properties, one "Name : Value" line each; a collection item by item.</summary>
        private static void Print(object value)
        {
            if (value == null)
            {
                return;
            }
            if (value is string || value is ValueType)
            {
                Console.WriteLine(value);
                return;
            }
            // Every object is shown as a list of all its public, non-indexed properties, whereas
            // PowerShell's default output uses the type's formatting view, or a table when the
            // object has four properties or fewer.
            IEnumerable items = value as IEnumerable;
            if (items != null)
            {
                foreach (object item in items)
                {
                    Print(item);
                }
                return;
            }
            PropertyInfo[] properties = Array.FindAll(value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance), p => p.GetIndexParameters().Length == 0);
            int width = 0;
            foreach (PropertyInfo property in properties)
            {
                width = Math.Max(width, property.Name.Length);
            }
            Console.WriteLine();
            foreach (PropertyInfo property in properties)
            {
                object propertyValue;
                try
                {
                    propertyValue = property.GetValue(value, null);
                }
                catch (TargetInvocationException ex)
                {
                    propertyValue = ex.InnerException.Message;
                }
                Console.WriteLine("{0} : {1}", property.Name.PadRight(width), Text(propertyValue));
            }
        }

        private static string Text(object value)
        {
            IEnumerable items = value as IEnumerable;
            if (items == null || value is string)
            {
                return value == null ? string.Empty : value.ToString();
            }
            List<string> texts = new List<string>();
            foreach (object item in items)
            {
                texts.Add(Text(item));
            }
            return "{" + string.Join(", ", texts.ToArray()) + "}";
        }
    }
}
