using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// Modal wait window with no border buttons and no taskbar icon. It draws a spinner image, a
    /// bold title and a caption, and it can be closed from code.
    /// </summary>
    public class SMWaitProgressForm : XtraForm
    {
        PictureBox pic;
        private SimpleButton GoButton;
        
        // Because the interface does not need same param for new WaitDialogForm, 
        // define several constructors by receiving corresponding params
        public SMWaitProgressForm()
            : this("")
        { 
        }
        public SMWaitProgressForm(string caption)
            : this(caption, "")
        { 
        }
        public SMWaitProgressForm(string caption, string title)
            : this(caption, title, new System.Drawing.Size(260, 100), null)
        { 
        }
        public SMWaitProgressForm(string caption, System.Drawing.Size size)
            : this(caption, "", size, null)
        { 
        }
        public SMWaitProgressForm(string caption, string title, Size size)
            : this(caption, title, size, null)
        { 
        }
        private string caption = "";
        private string title="";
        private Font boldFont = new Font("Arial", 9, FontStyle.Bold);
        private Font font = new Font("Arial", 9);

        public SMWaitProgressForm(string caption,string title, Size size, Form parent)
        {
            InitializeComponent();

            // set caption
            this.caption = caption;
            // An empty title falls back to the default text. Only an exact "" triggers this.
            this.title = ((title == "")? "Loading Data. Please Wait." : title);
            
            pic = new PictureBox();            
            
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            // This replaces the 292x273 client size set in InitializeComponent.
            ClientSize = size;

            // Attempt to center window on caller's window, if he/she passed
            // in a reference
            if (parent == null)
            {
                StartPosition = FormStartPosition.CenterScreen;
            }
            else
            {
                StartPosition = FormStartPosition.Manual;
                // Centering uses the outer sizes of both windows. Example: parent Left 100, Width
                // 800, form Width 270 gives Left 365.
                Left = parent.Left + (parent.Width - Width) / 2;
                Top = parent.Top + (parent.Height - Height) / 2;
            }

            //  force to not display icon in task bar
            ShowInTaskbar = false;

            // hook paint event to drawing caption
            Paint += new PaintEventHandler(this.WaitDialogPaint);

            // add circle progress bar
            pic.Size = new Size(28, 28);
            // The 28 px image is centered vertically. Example: client height 100 gives Y 36.
            pic.Location = new Point(8, ClientSize.Height / 2 - 14);
            pic.Image = SnapMgrCoreResource.SnapMgrResourceAccessor.GetImage("waitrefresh");

            Controls.Add(pic);
            Refresh();
        }

        public override bool AllowFormSkin
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Return caption
        /// </summary>
        /// <returns></returns>
        public string GetCaption()
        {
            return Caption;
        }

        /// <summary>
        /// Set caption
        /// </summary>
        /// <param name="newCaption">The caption</param>
        public void SetCaption(string newCaption)
        {
            Caption = newCaption;
        }

        public string Caption
        {
            set
            {
                caption = value;
                // Refresh repaints at once, so a new caption shows without waiting for the message
                // loop.
                Refresh();
            }
            get
            {
                return caption;
            }
        }

        /// <summary>
        /// close dialog
        /// </summary>
        public void CloseDialog()
        {
            // Only this line doesn't work as well as expect, will close next time.
            DialogResult = System.Windows.Forms.DialogResult.OK;
             
            // Simulate to get WM_LBUTTONDOWN, see code on msdn 
            InternalWin32.SendMessage(GoButton.Handle, InternalWin32.WM_LBUTTONDOWN, IntPtr.Zero, IntPtr.Zero); 
        }     
 

        /// <summary>
        ///  Paint handler for graphic displaying
        /// </summary>
        private void WaitDialogPaint(object sender, PaintEventArgs e)
        {
            System.Drawing.Rectangle r = ClientRectangle;
            // Shrinking by 1 px keeps the border inside the client area.
            r.Inflate(-1, -1);

            GraphicsCache cache = new GraphicsCache(e);
            using (StringFormat format = new StringFormat())
            {
                // if not set color, caption may take bad color follow some style, and can't noticed
                Brush textBrush = cache.GetSolidBrush(LookAndFeelHelper.GetSystemColor(this.LookAndFeel, SystemColors.WindowText));
                // Text is centered in its band both ways and gets an ellipsis when it does not
                // fit.
                format.Alignment = format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisCharacter;                  

                // draw border
                if (LookAndFeel.ActiveLookAndFeel.ActiveStyle == ActiveLookAndFeelStyle.Skin)
                {
                    ObjectPainter.DrawObject(cache, new SkinTextBorderPainter(LookAndFeel), new BorderObjectInfoArgs(null, r, null));
                }
                else
                {
                    // just use system api                        
                    ControlPaint.DrawBorder3D(e.Graphics, r, Border3DStyle.RaisedInner);
                }

                // Change bound to put title and caption shows in center 
                r.X += 30;
                // The text area begins 30 px in and is split into bands one third of the height.
                // Example: 260x100 client gives X 31, width 228, band height 32, title Y 17,
                // caption Y 49.
                r.Width -= 30;
                r.Height /= 3;
                r.Y += r.Height / 2;
                
                // Draw title
                e.Graphics.DrawString(this.title, this.boldFont, textBrush, r, format);

                // Change bound for Caption
                r.Y += r.Height;
                
                // Draw caption
                e.Graphics.DrawString(caption, this.font, textBrush, r, format);

                cache.Dispose();
            }
        }

        protected override void OnClosing( CancelEventArgs e )
        {
            // Drops references to the image and fonts before the base closing logic runs.
            this.pic.Image = null;
            this.boldFont = null;
            this.font = null;
            base.OnClosing( e );
        }

        /// <summary>
        /// GoButton returns OK and is the AcceptButton. CloseDialog sends it a simulated mouse
        /// press. Its Y of 140 lies below a 100 px high client area.
        /// </summary>
        private void InitializeComponent()
        {
            this.GoButton = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // GoButton
            // 
            this.GoButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.GoButton.Location = new System.Drawing.Point(105, 140);
            this.GoButton.Name = "GoButton";
            this.GoButton.Size = new System.Drawing.Size(75, 23);
            this.GoButton.TabIndex = 1;
            this.GoButton.Text = "OK";
            this.AcceptButton = GoButton;
            // 
            // SMWaitProgressForm
            // 
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.GoButton);
            this.Name = "SMWaitProgressForm";
            this.ResumeLayout(false);

        }
    }
    
     /// <summary>
     /// user32 message functions and message constants used to drive GoButton from code.
     /// </summary>
     class InternalWin32
     {
         // win32 internal apis
         [DllImport("user32.dll", CharSet = CharSet.Auto)]
         public static extern int SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);

         [DllImport("user32.dll", CharSet = CharSet.Auto)]
         public static extern int PostMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);

         // internal value
         public const int WM_LBUTTONDOWN = 0x0201;
         public const int WM_CLOSE = 0x0010;
         public const int WM_LBUTTONUP = 0x0202;         

     }
}
