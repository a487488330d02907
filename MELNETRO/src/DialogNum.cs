/*
 * Shows a number in a borderless, topmost, 0.9-opacity window as six digit images plus five
 * decimal-point images, placed at the top against the right edge of the primary screen's working
 * area. The constructor asks dwmapi whether desktop composition is on and, if so, extends the
 * frame into the whole client area. OnPaint then clips the window to a rounded-rectangle region
 * and fills it with one flat color. SetPicture writes a string's characters right to left into the
 * digit boxes, and SetFormSize rescales the window; both return at once unless
 * PublicClass.showDialogbl is true. Load must run before SetPicture, because it fills the lists
 * SetPicture indexes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MELNETRO
{
    public partial class DialogNum : Form
    {
        public DialogNum()
        {
            InitializeComponent();
            // With None, OnPaint uses no press offset, so the shape fills the client area minus an
            // 8-pixel strip on the right and bottom.
            this.mouseActionType = DialogNum.MouseActionType.None;
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.compositionEnabled = 0;
            DialogNum.MARGINS marg;
            // Margins of -1 on every side ask DWM to extend the frame over the entire client area.
            marg.m_Left = -1;
            marg.m_Right = -1;
            marg.m_Top = -1;
            marg.m_Bottom = -1;

            // dwmapi only exists from major version 6. If composition is off, compositionEnabled
            // stays 0, which DialogNum_Paint checks.
            if (System.Environment.OSVersion.Version.Major >= 6)
            {
                DialogNum.DwmIsCompositionEnabled(ref this.compositionEnabled);
                if (this.compositionEnabled > 0)
                {
                    DialogNum.DwmExtendFrameIntoClientArea(this.Handle, ref marg);
                }
            }
            this.Paint += new PaintEventHandler(this.DialogNum_Paint);
        }

        private void DialogNum_Load(object sender, EventArgs e)
        {
            // Order matters: index 0 is pictureBox_1 at x=270 (rightmost) and index 5 is
            // pictureBox_6 at x=10 (leftmost). Point index i (pictureBox_7 at x=259, and so on)
            // sits just left of digit i.
            pictureBoxNums.Add(this.pictureBox_1);
            pictureBoxNums.Add(this.pictureBox_2);
            pictureBoxNums.Add(this.pictureBox_3);
            pictureBoxNums.Add(this.pictureBox_4);
            pictureBoxNums.Add(this.pictureBox_5);
            pictureBoxNums.Add(this.pictureBox_6);
            pictureBoxPoints.Add(this.pictureBox_7);
            pictureBoxPoints.Add(this.pictureBox_8);
            pictureBoxPoints.Add(this.pictureBox_9);
            pictureBoxPoints.Add(this.pictureBox_10);
            pictureBoxPoints.Add(this.pictureBox_11);

            this.Opacity = 0.9;
            // SetFormSize calls controlAutoSize on this object, so it must be created here before
            // SetFormSize runs.
            this.autoSize = new Demo.AutoSizeFormClass();
            autoSize.controllInitializeSize(this);

            TopMost = true;
            Opacity = 0.9;
            // Right-aligns the window with the working area's width, using the current Width.
            this.Left = Screen.PrimaryScreen.WorkingArea.Width - this.Width;
            this.Top = 0;
        }

        /// <summary>
        /// Runs through base.OnPaint only when composition is on, filling the client area with the
        /// same color OnPaint uses.
        /// </summary>
        private void DialogNum_Paint(object sender, PaintEventArgs e)
        {
            if (this.compositionEnabled > 0)
            {
                Graphics graphics = e.Graphics;
                SolidBrush solidBrush = new SolidBrush(Color.FromArgb(255, 96, 125, 139));
                graphics.FillRectangle(solidBrush, this.ClientRectangle);
                solidBrush.Dispose();
            }
        }

        /// <summary>
        /// Builds a rounded rectangle clockwise from the top-left corner; r is each corner arc's
        /// diameter, so the corner radius is r/2. For rc (0,0,346,115) and r=20, the arcs sit at
        /// (0,0), (326,0), (326,95) and (0,95), each 20 by 20.
        /// </summary>
        private GraphicsPath GetGraphicsPath(Rectangle rc, int r)
        {
            int x = rc.X;
            int y = rc.Y;
            int width = rc.Width;
            int height = rc.Height;
            GraphicsPath graphicsPath = new GraphicsPath();
            graphicsPath.AddArc(x, y, r, r, 180f, 90f);
            graphicsPath.AddArc(x + width - r, y, r, r, 270f, 90f);
            graphicsPath.AddArc(x + width - r, y + height - r, r, r, 0f, 90f);
            graphicsPath.AddArc(x, y + height - r, r, r, 90f, 90f);
            graphicsPath.CloseFigure();

            return graphicsPath;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            Graphics graphics = pe.Graphics;

            graphics.Clear(SystemColors.ButtonFace);

            int offset = 0;
            int num = 0;

            // Only Click changes the geometry: the main shape shrinks by 2 from the top-left and
            // the filled copy shifts by 4, a pressed look. Hover and None leave both at 0.
            switch (this.mouseActionType)
            {
                case DialogNum.MouseActionType.Hover:
                    {

                        break;
                    }
                case DialogNum.MouseActionType.Click:
                    {
                        num = 4;
                        offset = 2;
                        break;
                    }
                case MouseActionType.None:
                default:
                    {

                        break;
                    }
            }

            graphics.SmoothingMode = SmoothingMode.AntiAlias;


            // For the default 354x123 client area and offset 0, this gives (0,0,346,115).
            Rectangle rectangle = new Rectangle(offset, offset, base.ClientSize.Width - 8 - offset, base.ClientSize.Height - 8 - offset);
            GraphicsPath graphicsPath = this.GetGraphicsPath(rectangle, 20);

            Rectangle rectangle2 = rectangle;
            rectangle2.Offset(num, num);
            GraphicsPath graphicsPath2 = this.GetGraphicsPath(rectangle2, 20);
            PathGradientBrush pathGradientBrush = new PathGradientBrush(graphicsPath2);
            // Center and surround colors are equal, so the gradient brush paints one flat color.
            pathGradientBrush.CenterColor = Color.FromArgb(255, 96, 125, 139);
            pathGradientBrush.SurroundColors = new Color[]
            {
				Color.FromArgb(255, 96, 125, 139)
            };

            Rectangle rectangle3 = rectangle;
            rectangle3.Inflate(-5, -5);
            rectangle3.Height = 15;
            graphics.FillPath(pathGradientBrush, graphicsPath2);
            pathGradientBrush.Dispose();

            this.btnrc = new Rectangle(rectangle.Location, rectangle.Size);
            // Each paint makes a new bitmap, so the one from the last paint is let go.
            this.btnbmp?.Dispose();
            this.btnbmp = new Bitmap(this.btnrc.Width, this.btnrc.Height);
            using (Graphics btnGraphics = Graphics.FromImage(this.btnbmp))
            {
                btnGraphics.SmoothingMode = SmoothingMode.AntiAlias;
            }


            // The window region is the union of both shapes; when num is 0 they coincide. Clicks
            // outside the rounded shape do not reach the window.
            Region region = new Region(graphicsPath);
            region.Union(graphicsPath2);
            graphicsPath.Dispose();
            graphicsPath2.Dispose();
            // Assigning a new Region leaves the old one to the caller, so it is disposed here
            // after being replaced.
            Region oldRegion = base.Region;
            base.Region = region;
            oldRegion?.Dispose();
            BackColor = Color.FromArgb(255, 96, 125, 139);
            // Raises Paint, so DialogNum_Paint runs.
            base.OnPaint(pe);
        }

        private void DialogNum_MouseDown(object sender, MouseEventArgs e)
        {
            DialogNum.ReleaseCapture();
            // Releasing capture and then posting a non-client left-button-down with hit test
            // caption makes Windows drag the borderless window as if by its title bar.
            DialogNum.SendMessage(base.Handle, WM_NCLBUTTONDOWN, HTCAPTION, 0);
        }

        private enum MouseActionType
        {
            None,
            Hover,
            Click
        }

        public struct MARGINS
        {
            public int m_Left;
            public int m_Right;
            public int m_Top;
            public int m_Bottom;
        }

        [DllImport("dwmapi.dll")]
        private static extern void DwmIsCompositionEnabled(ref int enabledptr);

        [DllImport("dwmapi.dll")]
        private static extern void DwmExtendFrameIntoClientArea(IntPtr hWnd, ref DialogNum.MARGINS margin);

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        private const int WM_NCLBUTTONDOWN = 161;

        private const int HTCAPTION = 2;

        /// <summary>
        /// Set nonzero by DwmIsCompositionEnabled when composition is on. It stays 0 on systems
        /// below major version 6, so both dwmapi calls are skipped there.
        /// </summary>
        private int compositionEnabled;

        private MouseActionType mouseActionType;

        private Bitmap btnbmp;

        private Rectangle btnrc;

        /// <summary>
        /// Filled in DialogNum_Load in right-to-left screen order, and indexed by SetPicture.
        /// </summary>
        List<PictureBox> pictureBoxNums = new List<PictureBox>();
        List<PictureBox> pictureBoxPoints = new List<PictureBox>();

        Demo.AutoSizeFormClass autoSize;

        /// <summary>
        /// Example "12.5": the dot is at index 2 of 4, so pointsFirstIndex = 4-2-2 = 0. The dot is
        /// removed, leaving "125". Boxes 0,1,2 get 5,2,1, boxes 3 to 5 get the blank image, and
        /// point 0 lights between 2 and 5. A null str throws in ToList.
        /// </summary>
        public void SetPicture(string str)
        {
            if (!PublicClass.showDialogbl)
            {
                return;
            }
            List<char> charsList = str.ToList();
            int pointsIndex = charsList.IndexOf('.');
            // Counts the digits to the right of the dot, minus one, which is the index of the
            // point box left of the last such digit. It is -1 when there is no dot.
            int pointsFirstIndex = pointsIndex >= 0 ? charsList.Count - pointsIndex - 2 : -1;
            if (pointsIndex > 0)
            {
                // List.Remove drops only the first '.' found.
                charsList.Remove('.');
            }
            // Only the last six characters are shown; boxes beyond the string's length are reset
            // to the blank image.
            for (int i = 0; i < 6; i++)
            {
                if (i < charsList.Count)
                {
                    switch (charsList[charsList.Count - i -1])
                    {
                        case '1':
                            pictureBoxNums[i].Image = global::MELNETRO.Properties.Resources.number_1; break;
                        case '2':
                            pictureBoxNums[i].Image = global::MELNETRO.Properties.Resources.number_2; break;
                        case '3':
                            pictureBoxNums[i].Image = global::MELNETRO.Properties.Resources.number_3; break;
                        case '4':
                            pictureBoxNums[i].Image = global::MELNETRO.Properties.Resources.number_4; break;
                        case '5':
                            pictureBoxNums[i].Image = global::MELNETRO.Properties.Resources.number_5; break;
                        case '6':
                            pictureBoxNums[i].Image = global::MELNETRO.Properties.Resources.number_6; break;
                        case '7':
                            pictureBoxNums[i].Image = global::MELNETRO.Properties.Resources.number_7; break;
                        case '8':
                            pictureBoxNums[i].Image = global::MELNETRO.Properties.Resources.number_8; break;
                        case '9':
                            pictureBoxNums[i].Image = global::MELNETRO.Properties.Resources.number_9; break;
                        case '0':
                            pictureBoxNums[i].Image = global::MELNETRO.Properties.Resources.number_0; break;
                        case '-':
                            pictureBoxNums[i].Image = global::MELNETRO.Properties.Resources.number_see; break;
                        // Any other character leaves that box's current image as it was.
                        default:
                            break;
                    }
                }
                else
                {
                    pictureBoxNums[i].Image = global::MELNETRO.Properties.Resources.number;
                }
            }
            
            // Lights at most one point. A pointsFirstIndex of -1, or 5 and above, leaves all five
            // unlit.
            for (int i = 0; i < 5; i++)
            {
                if (i== pointsFirstIndex)
                {
                    pictureBoxPoints[i].Image = global::MELNETRO.Properties.Resources.number_10;
                }
                else
                {
                    pictureBoxPoints[i].Image = global::MELNETRO.Properties.Resources.number_11;
                }
            }
        }

        /// <summary>
        /// index scales the 354x123 base size, so 2 gives 708x246. The controls are then rescaled,
        /// and the window is re-aligned to the right because its width changed.
        /// </summary>
        public void SetFormSize(int index)
        {
            if (!PublicClass.showDialogbl)
            {
                return;
            }
            this.Width = 354 * index;
            this.Height = 123 * index;
            autoSize.controlAutoSize(this);

            TopMost = true;
            Opacity = 0.9;
            this.Left = Screen.PrimaryScreen.WorkingArea.Width - this.Width;
            this.Top = 0;
        }

        /// <summary>
        /// The same drag as DialogNum_MouseDown, wired to the panel and the six digit boxes; the
        /// point boxes have no handler.
        /// </summary>
        private void Panel1_MouseDown(object sender, MouseEventArgs e)
        {
            DialogNum.ReleaseCapture();
            DialogNum.SendMessage(base.Handle, WM_NCLBUTTONDOWN, HTCAPTION, 0);
        }
    }
}
