// Stand-in for the DevExpress wizard control that the SnapMgrCoreClient wizards page through: pages, buttons, paging events.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraWizard
{
    /// <summary>
    /// Hosts wizard pages in a WinForms control that keeps one selected page visible between a
    /// painted header, showing that page's Text and DescriptionText, and a bar of Back, Next,
    /// Finish and Cancel buttons. Next raises NextClick and then the page's PageValidating; if the
    /// click is not handled and the page stays valid, it raises PageCommit and moves to the
    /// following page. Back does the same without the commit, and stops on the first page. Every
    /// page change passes through SelectedPageChanging, which may cancel the change or swap the
    /// target page, before the shared selected page is set, the others are hidden and
    /// SelectedPageChanged fires. Reading SelectedPage, or calling EndInit, selects the first page
    /// when none is selected yet. Finish and Cancel raise their own events and then close the
    /// hosting form unless a handler set Cancel.
    /// </summary>
    public enum Direction { Forward, Backward }

    public class BaseWizardPage : Panel
    {
        private string descriptionText;

        public BaseWizardPage()
        {
            Visible = false;
        }

        public string DescriptionText
        {
            get { return descriptionText; }
            set
            {
                descriptionText = value;
                if (Parent != null)
                {
                    Parent.Invalidate();
                }
            }
        }

        private bool allowNext = true;
        private bool allowBack = true;
        private bool allowCancel = true;

        public bool AllowNext { get { return allowNext; } set { allowNext = value; UpdateWizard(); } }
        public bool AllowBack { get { return allowBack; } set { allowBack = value; UpdateWizard(); } }
        public bool AllowCancel { get { return allowCancel; } set { allowCancel = value; UpdateWizard(); } }

        // Only the wizard's selected page shows.
        protected override void SetVisibleCore(bool value)
        {
            WizardControl wizard = Parent as WizardControl;
            base.SetVisibleCore(value && (wizard == null || wizard.ShownPage == this));
        }

        private void UpdateWizard()
        {
            WizardControl wizard = Parent as WizardControl;
            if (wizard != null && wizard.SelectedPage == this)
            {
                wizard.UpdateButtons();
            }
        }

        public event WizardPageValidatingEventHandler PageValidating;
        public event EventHandler PageCommit;

        internal bool RaiseValidating(Direction direction)
        {
            WizardPageValidatingEventArgs e = new WizardPageValidatingEventArgs(direction);
            PageValidating?.Invoke(this, e);
            return e.Valid;
        }

        internal void RaiseCommit()
        {
            PageCommit?.Invoke(this, EventArgs.Empty);
        }
    }

    public class WizardPage : BaseWizardPage
    {
    }

    public class WelcomeWizardPage : BaseWizardPage
    {
    }

    public class WizardButton : Button
    {
        public WizardButton()
        {
        }

        // A button of its own on the wizard's button bar.
        public WizardButton(WizardControl owner)
        {
            Size = new Size(80, 26);
            owner.Controls.Add(this);
            BringToFront();
        }
    }

    public class WizardPageCollection : Collection<BaseWizardPage>
    {
        public void AddRange(BaseWizardPage[] pages)
        {
            foreach (BaseWizardPage page in pages)
            {
                Add(page);
            }
        }
    }

    public class WizardPageValidatingEventArgs : EventArgs
    {
        internal WizardPageValidatingEventArgs(Direction direction)
        {
            Direction = direction;
            Valid = true;
        }

        public Direction Direction { get; private set; }
        public bool Valid { get; set; }
    }

    public delegate void WizardPageValidatingEventHandler(object sender, WizardPageValidatingEventArgs e);

    public class WizardPageChangingEventArgs : CancelEventArgs
    {
        internal WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction)
        {
            PrevPage = prevPage;
            Page = page;
            Direction = direction;
        }

        public BaseWizardPage PrevPage { get; private set; }
        public BaseWizardPage Page { get; set; }
        public Direction Direction { get; private set; }
    }

    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);

    public class WizardPageChangedEventArgs : EventArgs
    {
        internal WizardPageChangedEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction)
        {
            PrevPage = prevPage;
            Page = page;
            Direction = direction;
        }

        public BaseWizardPage PrevPage { get; private set; }
        public BaseWizardPage Page { get; private set; }
        public Direction Direction { get; private set; }
    }

    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);

    public class WizardCommandButtonClickEventArgs : EventArgs
    {
        internal WizardCommandButtonClickEventArgs(BaseWizardPage page)
        {
            Page = page;
        }

        public BaseWizardPage Page { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void WizardCommandButtonClickEventHandler(object sender, WizardCommandButtonClickEventArgs e);

    public class CustomizeCommandButtonsEventArgs : EventArgs
    {
        internal CustomizeCommandButtonsEventArgs(BaseWizardPage page, WizardButton prevButton)
        {
            Page = page;
            PrevButton = prevButton;
        }

        public BaseWizardPage Page { get; private set; }
        public WizardButton PrevButton { get; private set; }
    }

    public delegate void WizardCustomizeCommandButtonsEventHandler(object sender, CustomizeCommandButtonsEventArgs e);

    // Shows the selected page under a header with its title and description, and Back, Next
    // (Finish on the last page) and Cancel below. The buttons are protected fields so that a
    // subclass reaches them by reflection.
    public class WizardControl : Control, ISupportInitialize
    {
        private const int HeaderHeight = 56;
        private const int ButtonBarHeight = 44;

        private WizardPageCollection pages = new WizardPageCollection();
        /// <summary>
        /// The look-and-feel object is created but never read: painting always uses system brushes
        /// and pens, unlike DevExpress, where the wizard is drawn by the skin that its LookAndFeel
        /// selects.
        /// </summary>
        private UserLookAndFeel lookAndFeel = new UserLookAndFeel();
        private BaseWizardPage selectedPage;

        protected WizardButton btnPrev = new WizardButton();
        protected WizardButton btnNext = new WizardButton();
        protected WizardButton btnFinish = new WizardButton();
        protected WizardButton btnCancel = new WizardButton();

        public WizardControl()
        {
            btnPrev.Text = "< &Back";
            btnNext.Text = "&Next >";
            btnFinish.Text = "&Finish";
            btnCancel.Text = "Cancel";
            btnPrev.Click += delegate { MoveBack(); };
            btnNext.Click += delegate { MoveNext(); };
            btnFinish.Click += delegate { Finish(); };
            btnCancel.Click += delegate { CancelWizard(); };
            Controls.Add(btnPrev);
            Controls.Add(btnNext);
            Controls.Add(btnFinish);
            Controls.Add(btnCancel);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public WizardPageCollection Pages { get { return pages; } }
        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }
        public Image HeaderImage { get; set; }
        /// <summary>
        /// This stub only stores AllowPagePadding and AllowTransitionAnimation, and layout and
        /// paging never read them, unlike DevExpress, where they set the padding around page
        /// content and animate the change from one page to the next.
        /// </summary>
        public bool AllowPagePadding { get; set; }
        public bool AllowTransitionAnimation { get; set; }
        public string NextText { get { return btnNext.Text; } set { btnNext.Text = value; } }
        public string CancelText { get { return btnCancel.Text; } set { btnCancel.Text = value; } }
        public string FinishText { get { return btnFinish.Text; } set { btnFinish.Text = value; } }

        public BaseWizardPage SelectedPage
        {
            get
            {
                if (selectedPage == null && pages.Count > 0)
                {
                    ShowPage(pages[0]);
                }
                return selectedPage;
            }
            set { ChangePage(value, Direction.Forward); }
        }

        public int SelectedPageIndex
        {
            get { return pages.IndexOf(SelectedPage); }
            set
            {
                if (value >= 0 && value < pages.Count)
                {
                    SelectedPage = pages[value];
                }
            }
        }

        public event WizardPageChangingEventHandler SelectedPageChanging;
        public event WizardPageChangedEventHandler SelectedPageChanged;
        public event WizardCommandButtonClickEventHandler NextClick;
        public event WizardCommandButtonClickEventHandler PrevClick;
        public event CancelEventHandler FinishClick;
        public event CancelEventHandler CancelClick;
        public event WizardCustomizeCommandButtonsEventHandler CustomizeCommandButtons;

        // Moves on as the Next button does.
        public void SetNextPage()
        {
            MoveNext();
        }

        public void UpdatePagesBounds()
        {
            PerformLayout();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            if (selectedPage == null && pages.Count > 0)
            {
                ShowPage(pages[0]);
            }
        }

        internal BaseWizardPage ShownPage { get { return selectedPage; } }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is BaseWizardPage && e.Control != selectedPage)
            {
                e.Control.Visible = false;
            }
        }

        private bool IsLastPage
        {
            get { return pages.IndexOf(SelectedPage) == pages.Count - 1; }
        }

        private void MoveNext()
        {
            BaseWizardPage page = SelectedPage;
            if (page == null)
            {
                return;
            }
            WizardCommandButtonClickEventArgs click = new WizardCommandButtonClickEventArgs(page);
            NextClick?.Invoke(this, click);
            if (click.Handled || !page.RaiseValidating(Direction.Forward))
            {
                return;
            }
            page.RaiseCommit();
            int index = pages.IndexOf(page);
            if (index + 1 < pages.Count)
            {
                ChangePage(pages[index + 1], Direction.Forward);
            }
        }

        private void MoveBack()
        {
            BaseWizardPage page = SelectedPage;
            int index = pages.IndexOf(page);
            if (page == null || index <= 0)
            {
                return;
            }
            WizardCommandButtonClickEventArgs click = new WizardCommandButtonClickEventArgs(page);
            PrevClick?.Invoke(this, click);
            if (click.Handled || !page.RaiseValidating(Direction.Backward))
            {
                return;
            }
            ChangePage(pages[index - 1], Direction.Backward);
        }

        private void Finish()
        {
            BaseWizardPage page = SelectedPage;
            if (page != null && !page.RaiseValidating(Direction.Forward))
            {
                return;
            }
            CancelEventArgs e = new CancelEventArgs();
            FinishClick?.Invoke(this, e);
            CloseForm(e);
        }

        private void CancelWizard()
        {
            CancelEventArgs e = new CancelEventArgs();
            CancelClick?.Invoke(this, e);
            CloseForm(e);
        }

        private void CloseForm(CancelEventArgs e)
        {
            Form form = FindForm();
            if (!e.Cancel && form != null)
            {
                form.Close();
            }
        }

        // The change goes through SelectedPageChanging, whose handler may cancel it, name another
        // page or select one itself.
        private void ChangePage(BaseWizardPage page, Direction direction)
        {
            BaseWizardPage prev = selectedPage;
            if (page == null || page == prev)
            {
                return;
            }
            WizardPageChangingEventArgs changing = new WizardPageChangingEventArgs(prev, page, direction);
            SelectedPageChanging?.Invoke(this, changing);
            if (changing.Cancel || changing.Page == null || selectedPage != prev)
            {
                return;
            }
            ShowPage(changing.Page);
            SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(prev, selectedPage, direction));
        }

        private void ShowPage(BaseWizardPage page)
        {
            selectedPage = page;
            foreach (BaseWizardPage each in pages)
            {
                if (each != page)
                {
                    each.Visible = false;
                }
            }
            if (page.Parent != this)
            {
                Controls.Add(page);
            }
            page.Visible = true;
            page.BringToFront();
            UpdateButtons();
            PerformLayout();
            Invalidate();
        }

        internal void UpdateButtons()
        {
            BaseWizardPage page = selectedPage;
            bool last = IsLastPage;
            btnPrev.Enabled = page != null && pages.IndexOf(page) > 0 && page.AllowBack;
            btnNext.Visible = !last;
            btnNext.Enabled = page != null && page.AllowNext;
            btnFinish.Visible = last;
            btnCancel.Enabled = page == null || page.AllowCancel;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            Size button = new Size(80, 26);
            int y = Height - ButtonBarHeight + (ButtonBarHeight - button.Height) / 2;
            btnCancel.Bounds = new Rectangle(new Point(Width - 10 - button.Width, y), button);
            btnNext.Bounds = new Rectangle(new Point(btnCancel.Left - 10 - button.Width, y), button);
            btnFinish.Bounds = btnNext.Bounds;
            btnPrev.Bounds = new Rectangle(new Point(btnNext.Left - 4 - button.Width, y), button);
            if (selectedPage != null)
            {
                selectedPage.Bounds = new Rectangle(0, HeaderHeight, Width, Math.Max(0, Height - HeaderHeight - ButtonBarHeight));
            }
            CustomizeCommandButtons?.Invoke(this, new CustomizeCommandButtonsEventArgs(selectedPage, btnPrev));
        }

        internal Rectangle HeaderBounds
        {
            get { return new Rectangle(0, 0, Width, HeaderHeight); }
        }

        internal Rectangle PageBounds
        {
            get { return new Rectangle(0, HeaderHeight, Width, Math.Max(0, Height - HeaderHeight - ButtonBarHeight)); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            BaseWizardPage page = SelectedPage;
            e.Graphics.FillRectangle(SystemBrushes.Window, 0, 0, Width, HeaderHeight);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, HeaderHeight - 1, Width, HeaderHeight - 1);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height - ButtonBarHeight, Width, Height - ButtonBarHeight);
            if (HeaderImage != null)
            {
                e.Graphics.DrawImage(HeaderImage, Width - HeaderImage.Width - 4, Math.Max(0, (HeaderHeight - HeaderImage.Height) / 2));
            }
            if (page != null)
            {
                using (Font bold = new Font(Font, FontStyle.Bold))
                {
                    e.Graphics.DrawString(page.Text, bold, SystemBrushes.WindowText, 10, 8);
                }
                e.Graphics.DrawString(page.DescriptionText ?? string.Empty, Font, SystemBrushes.WindowText, 20, 28);
            }
        }
    }
}

namespace DevExpress.XtraWizard.ViewInfo
{
    public static class AppearanceName
    {
        public const string AeroWizardTitle = "AeroWizardTitle";
        public const string ExteriorPage = "ExteriorPage";
        public const string ExteriorPageTitle = "ExteriorPageTitle";
        public const string Page = "Page";
        public const string PageTitle = "PageTitle";
    }

    public class WizardViewInfo
    {
        public WizardViewInfo(WizardControl wizard)
        {
            Wizard = wizard;
        }

        public WizardControl Wizard { get; private set; }
    }

    // The areas of a wizard as this stand-in lays it out: header on top, page below, buttons at
    // the bottom. The wizard draws itself and does not ask the model.
    public class Wizard97Model
    {
        public Wizard97Model(WizardViewInfo viewInfo)
        {
            ViewInfo = viewInfo;
        }

        public WizardViewInfo ViewInfo { get; private set; }
        public WizardControl Wizard { get { return ViewInfo.Wizard; } }

        public virtual DevExpress.Utils.AppearanceDefaultInfo[] GetAppearanceDefault()
        {
            return new DevExpress.Utils.AppearanceDefaultInfo[0];
        }

        public Rectangle GetClientRectangle()
        {
            return Wizard.ClientRectangle;
        }

        public Rectangle GetInteriorHeaderBounds()
        {
            return Wizard.HeaderBounds;
        }

        public Rectangle GetExteriorPageBounds(BaseWizardPage page)
        {
            return Wizard.PageBounds;
        }

        public virtual Rectangle GetInteriorPageBounds(BaseWizardPage page)
        {
            return Wizard.PageBounds;
        }

        public virtual Rectangle GetExteriorTitleBounds()
        {
            return Wizard.HeaderBounds;
        }

        public virtual Rectangle GetInteriorHeaderImageBounds()
        {
            return Wizard.HeaderBounds;
        }

        public virtual Rectangle GetExteriorImageBounds()
        {
            return Rectangle.Empty;
        }
    }
}
