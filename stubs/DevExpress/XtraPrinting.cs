// Stand-in for the DevExpress printing system and print control with which SnapMgrCoreClient's SMReportForm shows a report's text and bookmarks.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraPrinting.Control.Native;
using DevExpress.XtraPrinting.Native.WinControls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Native;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraPrinting
{
    /// <summary>
    /// Shows a report as plain text instead of drawn pages. PrintingSystem owns a Document whose
    /// page and bookmark lists raise Changed on every insert, remove or clear. Once PrintControl is
    /// given the printing system, it rebuilds its read-only text box and bookmark tree on each
    /// change, passing the work to the UI thread when needed. Choosing a bookmark puts the caret at
    /// the start of its page's text, at an offset found by adding each earlier page's length plus
    /// one newline.
    /// </summary>
    public enum CommandVisibility { None, All }

    public enum PrintingSystemCommand { ClosePreview }

    public class Page
    {
        public Page(int index, string text)
        {
            Index = index;
            Text = text;
        }

        public int Index { get; private set; }
        public string Text { get; private set; }
    }

    // A list that tells its document when it changes.
    public class DocumentList<T> : Collection<T>
    {
        internal Action Changed;

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Changed?.Invoke();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed?.Invoke();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed?.Invoke();
        }
    }

    public class BookmarkNode
    {
        private DocumentList<BookmarkNode> nodes = new DocumentList<BookmarkNode>();

        public BookmarkNode(string text, Page page)
        {
            Text = text;
            Page = page;
        }

        public string Text { get; private set; }
        public Page Page { get; private set; }
        public DocumentList<BookmarkNode> Nodes { get { return nodes; } }
    }

    // The pages of text and the bookmark tree that a report builds.
    public class Document
    {
        private DocumentList<Page> pages = new DocumentList<Page>();
        private DocumentList<BookmarkNode> bookmarkNodes = new DocumentList<BookmarkNode>();

        internal event EventHandler Changed;

        public Document()
        {
            pages.Changed = OnChanged;
            bookmarkNodes.Changed = OnChanged;
        }

        public DocumentList<Page> Pages { get { return pages; } }
        public DocumentList<BookmarkNode> BookmarkNodes { get { return bookmarkNodes; } }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class PrintingSystem : Component
    {
        private Document document = new Document();
        private CommandVisibility closePreviewVisibility = CommandVisibility.All;

        public Document Document { get { return document; } }

        public void ClearContent()
        {
            document.BookmarkNodes.Clear();
            document.Pages.Clear();
        }

        /// <summary>
        /// The command argument is ignored in this stub, so one visibility value is shared by every
        /// command, whereas DevExpress keeps a separate visibility for each command.
        /// </summary>
        public CommandVisibility GetCommandVisibility(PrintingSystemCommand command)
        {
            return closePreviewVisibility;
        }

        public void SetCommandVisibility(PrintingSystemCommand command, CommandVisibility visibility)
        {
            closePreviewVisibility = visibility;
        }
    }
}

namespace DevExpress.XtraTreeList.Native
{
    public class XtraListNode : TreeListNode
    {
        public XtraListNode(int id, TreeListNodes owner)
            : base(id, owner)
        {
        }
    }
}

namespace DevExpress.XtraPrinting.Native.WinControls
{
    // The tree of a document's bookmarks; each node holds the bookmark's text in its one column.
    public class BookmarkTreeView : TreeList
    {
        public BookmarkTreeView()
        {
            TreeListColumn column = new TreeListColumn();
            column.VisibleIndex = 0;
            Columns.Add(column);
        }

        internal void Fill(Document document)
        {
            BeginUnboundLoad();
            Nodes.Clear();
            Fill(document.BookmarkNodes, null);
            EndUnboundLoad();
        }

        private void Fill(Collection<BookmarkNode> bookmarks, TreeListNode parent)
        {
            foreach (BookmarkNode bookmark in bookmarks)
            {
                TreeListNodes owner = parent == null ? Nodes : parent.Nodes;
                XtraListNode node = new XtraListNode(owner.Count, owner);
                node.SetValue(0, bookmark.Text);
                node.Tag = bookmark;
                owner.Add(node);
                Fill(bookmark.Nodes, node);
            }
        }
    }
}

namespace DevExpress.XtraPrinting.Control.Native
{
    public class NavigationController
    {
        internal NavigationController(Panel dockPanel)
        {
            DockPanel = dockPanel;
        }

        public Panel DockPanel { get; private set; }
    }
}

namespace DevExpress.XtraPrinting.Control
{
    // Shows the document's pages as text, with its bookmark tree on the left; a click on a
    // bookmark scrolls to its page.
    public class PrintControl : UserControl
    {
        private NavigationController navigationController;
        private BookmarkTreeView bookmarks = new BookmarkTreeView();
        private TextBox text = new TextBox();
        private PrintingSystem printingSystem;

        public PrintControl()
        {
            text.Multiline = true;
            text.ReadOnly = true;
            text.ScrollBars = ScrollBars.Both;
            text.WordWrap = false;
            text.Dock = DockStyle.Fill;
            bookmarks.Dock = DockStyle.Fill;
            bookmarks.AfterFocusNode += delegate (object sender, NodeEventArgs e) { ShowBookmark(e.Node); };
            Panel holder = new Panel();
            holder.Dock = DockStyle.Fill;
            holder.Controls.Add(bookmarks);
            Panel dock = new Panel();
            dock.Dock = DockStyle.Left;
            dock.Width = 200;
            dock.Controls.Add(holder);
            navigationController = new NavigationController(dock);
            Controls.Add(text);
            Controls.Add(dock);
        }

        public bool IsMetric { get; set; }

        public PrintingSystem PrintingSystem
        {
            get { return printingSystem; }
            set
            {
                if (printingSystem != null)
                {
                    printingSystem.Document.Changed -= DocumentChanged;
                }
                printingSystem = value;
                if (printingSystem != null)
                {
                    printingSystem.Document.Changed += DocumentChanged;
                }
                ShowDocument();
            }
        }

        private void DocumentChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(ShowDocument));
            }
            else
            {
                ShowDocument();
            }
        }

        private void ShowDocument()
        {
            StringBuilder all = new StringBuilder();
            if (printingSystem != null)
            {
                foreach (Page page in printingSystem.Document.Pages)
                {
                    all.Append(page.Text).Append(Environment.NewLine);
                }
                bookmarks.Fill(printingSystem.Document);
            }
            text.Text = all.ToString();
        }

        private void ShowBookmark(TreeListNode node)
        {
            BookmarkNode bookmark = node == null ? null : node.Tag as BookmarkNode;
            if (bookmark == null || bookmark.Page == null || printingSystem == null)
            {
                return;
            }
            int offset = 0;
            foreach (Page page in printingSystem.Document.Pages)
            {
                if (page == bookmark.Page)
                {
                    text.SelectionStart = offset;
                    text.SelectionLength = 0;
                    text.ScrollToCaret();
                    return;
                }
                offset += page.Text.Length + Environment.NewLine.Length;
            }
        }
    }
}

namespace DevExpress.XtraPrinting.Preview
{
    public class PrintBarManager : Component
    {
        private System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>();

        public System.Windows.Forms.Control Form { get; set; }
        public System.Collections.Generic.List<object> Items { get { return items; } }

        /// <summary>
        /// Does nothing in this stub, while the DevExpress bar manager builds its preview toolbar
        /// for the given print control.
        /// </summary>
        public void Initialize(DevExpress.XtraPrinting.Control.PrintControl printControl)
        {
        }
    }

    public class PrintPreviewFormEx : Form
    {
    }
}
