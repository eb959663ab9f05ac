using System;
using System.Collections.Generic;
using System.IO;
using SnapMgrHelper;

namespace GaldaLor.SnapManager
{
    /// <summary>File system helper class.</summary>
    public class FileSystemHelper
    {
        /// <summary>Maximum path length for the Win32 APIs (not a standard)</summary>
        public static uint MAX_PATH = 255;

        /// <summary>Gets the volume mount point for a mount point.</summary>
        /// <param name="lpszVolumeMountPoint">Volume Mount Point.</param>
        /// <param name="lpszVolumeName">Volume Name.</param>
        /// <param name="cchBufferLength">Maximum path length.</param>
        /// <returns>Success/Failure.</returns>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern bool GetVolumeNameForVolumeMountPoint(string lpszVolumeMountPoint, [System.Runtime.InteropServices.Out] System.Text.StringBuilder lpszVolumeName, uint cchBufferLength);

        /// <summary>Gets the volume path name for a mount point.</summary>
        /// <param name="lpszFileName">Volume Mount Point.</param>
        /// <param name="lpszVolumePathName">Volume Path.</param>
        /// <param name="cchBufferLength">Maximum path length.</param>
        /// <returns>Success/Failure.</returns>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern bool GetVolumePathName(string lpszFileName, [System.Runtime.InteropServices.Out] System.Text.StringBuilder lpszVolumePathName, uint cchBufferLength);

        /// <summary>Copies the content from one directory to another.</summary>
        /// <param name="sourceDirectory">Source directory name.</param>
        /// <param name="targetDirectory">Destination directory name.</param>
        public static void Copy(string sourceDirectory, string targetDirectory)
        {
            try
            {
                LogManager.Log("FileSystemHelper::Copy-Enter");

                // Wrapping the paths here defers all existence checks to CopyAll.
                DirectoryInfo diSource = new DirectoryInfo(sourceDirectory);
                DirectoryInfo diTarget = new DirectoryInfo(targetDirectory);

                CopyAll(diSource, diTarget);
            }
            catch (Exception e)
            {
                SmExceptionHandler.ProcessSmError("An error occured while copying files from source to destination directory.", e);
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An error occured while copying files from source to destination directory.");
            }
            finally
            {
                LogManager.Log("FileSystemHelper::Copy-Exit");
            }
        }

        /// <summary>Copies the content from one directory to another.</summary>
        /// <param name="source">Source directory.</param>
        /// <param name="target">Destination directory.</param>
        public static void CopyAll(DirectoryInfo source, DirectoryInfo target)
        {
            try
            {
                LogManager.Log("FileSystemHelper::CopyAll-Enter");

                // Copy each file
                if (!Directory.Exists(target.FullName))
                {
                    Directory.CreateDirectory(target.FullName);
                }
                foreach (FileInfo fi in source.GetFiles())
                {
                    Console.WriteLine(@"Copying {0}\{1}", target.FullName, fi.Name);
                    // Existing files in the target are overwritten.
                    fi.CopyTo(System.IO.Path.Combine(target.ToString(), fi.Name), true);
                }

                // Copy each sub-directory
                foreach (DirectoryInfo diSourceDir in source.GetDirectories())
                {
                    DirectoryInfo nextTargetDir = target.CreateSubdirectory(diSourceDir.Name);
                    // Recursion goes one level per source subdirectory. A failure inside a nested
                    // call is raised there through ProcessSmError, before this level's catch sees
                    // it.
                    CopyAll(diSourceDir, nextTargetDir);
                }
            }
            catch (Exception e)
            {
                // A generic catch block can only follow catch (Exception), so this one serves only
                // non-CLS exceptions.
                SmExceptionHandler.ProcessSmError("An error occured while copying all files from source to destination directory.", e);
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An error occured while copying all files from source to destination directory.");
            }
            finally
            {
                LogManager.Log("FileSystemHelper::CopyAll-Exit");
            }
        }

        /// <summary>Reads the string from file.</summary>
        /// <param name="strFile">File name.</param>
        /// <param name="compressed">Is string compressed?</param>
        /// <param name="strText">String (OUT).</param>
        public static void GetText(string strFile, bool compressed, out string strText)
        {
            // The output is set to empty first, so the out parameter is assigned even if reading
            // fails.
            strText = String.Empty;
            try
            {
                LogManager.Log("FileSystemHelper::GetText-Enter");

                // The reader is closed once the content has been read.
                using (TextReader tr = new StreamReader(strFile))
                    strText = tr.ReadToEnd();


                // With compression, the whole file content is treated as serialized text and
                // deserialized into the returned string.
                if (compressed)
                    strText = SmSerializer.DeSerializeBinary<string>(strText);
            }
            catch (Exception e)
            {
                SmExceptionHandler.ProcessSmError("An error occured while retrieving text from the file.", e);
            }
            finally
            {
                LogManager.Log("FileSystemHelper::GetText-Exit");
            }
        }

        /// <summary>Writes the string to file.</summary>
        /// <param name="strFile">File name.</param>
        /// <param name="compress">Should string by compressed?</param>
        /// <param name="strText">String.</param>
        public static void SetText(string strFile, bool compress, string strText)
        {
            try
            {
                LogManager.Log("FileSystemHelper::SetText-Enter");

                // The parent folder is created if missing, so callers can write into a new
                // directory tree. GetParent returns null for a root path, and the next line would
                // then throw.
                DirectoryInfo di = Directory.GetParent(strFile);
                if (!di.Exists)
                    Directory.CreateDirectory(di.FullName);

                TextWriter tw = new StreamWriter(strFile);
                if (compress)
                    tw.WriteLine(SmSerializer.SerializeBinary<string>(strText));
                else
                    tw.WriteLine(strText);
                // This is skipped if a write throws, leaving the writer unclosed.
                tw.Close();
            }
            catch (Exception e)
            {
                SmExceptionHandler.ProcessSmError("An error occured while copying information to the file", e);
            }
            finally
            {
                LogManager.Log("FileSystemHelper::SetText-Exit");
            }
        }

        /// <summary>Gets the volume name.</summary>
        /// <param name="PathName">Path name.</param>
        /// <returns>Volume Name.</returns>
        public static string GetVolumeName(string PathName)
        {
            string volume = "";
            try
            {
                LogManager.Log("FileSystemHelper::GetVolumeName-Enter");

                if (string.IsNullOrEmpty(PathName))
                    return "";

                // A single letter is treated as a drive letter, so "C" becomes "C:".
                if (PathName.Length == 1)
                    PathName += ":";
                LogManager.Log("MountPoint is " + PathName);

                // The 1024-character buffer is used instead of MAX_PATH, and the same size is
                // passed to the API so the two must agree.
                System.Text.StringBuilder Vol = new System.Text.StringBuilder(1024);
                if (!GetVolumePathName(PathName, Vol, 1024))
                    System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(System.Runtime.InteropServices.Marshal.GetHRForLastWin32Error());

                volume = Vol.ToString();
                if (!string.IsNullOrEmpty(volume))
                    LogManager.Log("Volume  is " + volume);
            }
            catch (Exception e)
            {
                SmExceptionHandler.ProcessSmError("An error occured while finding GetVolumeName ", e);
            }
            finally
            {
                LogManager.Log("FileSystemHelper::GetVolumeName-Exit");
            }
            // On failure, ProcessSmError raises a fault, so this line is reached only on success
            // or on empty input.
            return volume;
        }

        /// <summary>Gets the volume mount point.</summary>
        /// <param name="PathName">Path name.</param>
        /// <returns>Volume mount point.</returns>
        public static string GetVolumeMountPoint(string PathName)
        {
            string volume = "";
            try
            {
                LogManager.Log("FileSystemHelper::GetVolumeMountPoint-Enter");

                if (string.IsNullOrEmpty(PathName))
                    return "";

                if (PathName.Length == 1)
                    PathName += ":\\";
                LogManager.Log("MountPoint is " + PathName);

                System.Text.StringBuilder Vol = new System.Text.StringBuilder(1024);
                // The volume GUID API expects a mount point such as "C:\", so a single letter is
                // turned into that form.
                if (!GetVolumeNameForVolumeMountPoint(PathName, Vol, 1024))
                    System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(System.Runtime.InteropServices.Marshal.GetHRForLastWin32Error());

                volume = Vol.ToString();
                if (!string.IsNullOrEmpty(volume))
                    LogManager.Log("Volume  is " + volume);
            }
            catch (Exception e)
            {
                SmExceptionHandler.ProcessSmError("An error occured while finding GetVolumeName ", e);
            }
            finally
            {
                LogManager.Log("FileSystemHelper::GetVolumeName-Exit");
            }
            return volume;
        }
    }
}
