using System;
using System.Collections.Generic;
using System.IO;
using DevExpress.XtraTreeList.Nodes;
using GaldaLor.SnapManager;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// A folder's name and full path.
    /// </summary>
    public class DirectoryInfoLite
    {
        public string DirectoryName { get; set; }
        public string FullPath { get; set; }
    }

    /// <summary>
    /// What a folder-browser node stands for: its name, kind and full path.
    /// </summary>
    public class NodeData
    {
        public string _name;
        public NodeType _type;
        public string DirectoryFullPath;

        public NodeData(string name, NodeType type, string fullPath)
        {
            _name = name;
            _type = type;
            DirectoryFullPath = fullPath;
        }

        public NodeData(string name, string fullPath, NodeType type)
            : this(name, type, fullPath)
        {
        }
    }

    public static class DirectoryHelper
    {
        /// <summary>
        /// The folders right under a path, hidden and system ones left out.
        /// </summary>
        public static List<DirectoryInfoLite> GetSubDirectories(string path)
        {
            List<DirectoryInfoLite> list = new List<DirectoryInfoLite>();
            foreach (DirectoryInfo info in new DirectoryInfo(path).GetDirectories())
            {
                if ((info.Attributes & (FileAttributes.Hidden | FileAttributes.System)) == 0)
                {
                    list.Add(new DirectoryInfoLite { DirectoryName = info.Name, FullPath = info.FullName });
                }
            }
            return list;
        }
    }

    /// <summary>
    /// A node of the host folder tree; expanding it lists the drives of its host (at the top) or
    /// the folders under it.
    /// </summary>
    public class DirectoryNode : TreeListNode
    {
        public DirectoryNode(int id, TreeListNodes owner)
            : base(id, owner)
        {
        }

        public void LoadDirectory(FolderBrowseTreeView tree)
        {
            tree.BeginUnboundLoad();
            try
            {
                Nodes.Clear();
                string path = tree.GetFullPath(this, "\\");
                string host = tree.GetRootParent(this).GetDisplayText(0);
                bool local = string.Compare(host, Environment.MachineName, true) == 0 || string.Compare(host, PortConstants.LOCALHOST, true) == 0;
                if (!local && !string.IsNullOrEmpty(path))
                {
                    // Another host's folders are read through its administrative share.
                    path = @"\\" + host + @"\" + path.Replace(":", "$");
                }
                if (string.IsNullOrEmpty(path))
                {
                    // The drives are listed for this machine only; another host's drives are not
                    // reachable from here.
                    foreach (DriveInfo drive in DriveInfo.GetDrives())
                    {
                        if (local && drive.DriveType == DriveType.Fixed)
                        {
                            AddFolder(tree, drive.Name.TrimEnd('\\'), drive.Name, 1);
                        }
                    }
                }
                else
                {
                    foreach (DirectoryInfoLite info in DirectoryHelper.GetSubDirectories(path))
                    {
                        AddFolder(tree, info.DirectoryName, info.FullPath, 2);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("LoadDirectory failed reason = " + ex.Message);
            }
            finally
            {
                tree.EndUnboundLoad();
            }
        }

        private void AddFolder(FolderBrowseTreeView tree, string name, string fullPath, int image)
        {
            TreeListNode node = tree.AppendNode(new object[] { name }, this);
            node.Tag = new NodeData(name, NodeType.e_WindowsFolderNode, fullPath);
            node.ImageIndex = image;
            node.SelectImageIndex = image;
            node.HasChildren = true;
        }
    }
}
