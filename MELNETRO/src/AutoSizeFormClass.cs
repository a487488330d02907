/*
 * Records the bounds of a form and of all its controls once, then sets every control's bounds
 * again from those records, scaled by how much the form's size has changed since. Both methods
 * walk the control tree in the same depth-first order, parents before children, so each list index
 * lines up with the same control. controllInitializeSize must run before controlAutoSize, and the
 * control tree must not change between the two calls.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Demo
{
    /// <summary>
    /// 控件随窗体大小缩放
    /// </summary>
    public class AutoSizeFormClass
    {
        /// <summary>
        /// The form's bounds first, then every control's, parents before their children.
        /// </summary>
        private readonly List<Rectangle> oldCtrl = new List<Rectangle>();

        /// <summary>
        /// 记录窗体和控件的初始大小
        /// </summary>
        public void controllInitializeSize(Control mForm)
        {
            oldCtrl.Clear();
            oldCtrl.Add(mForm.Bounds);
            AddControl(mForm);
        }

        private void AddControl(Control ctl)
        {
            foreach (Control c in ctl.Controls)
            {
                oldCtrl.Add(c.Bounds);
                AddControl(c);
            }
        }

        /// <summary>
        /// 按窗体新旧大小之比缩放控件
        /// </summary>
        public void controlAutoSize(Control mForm)
        {
            float wScale = (float)mForm.Width / oldCtrl[0].Width;
            float hScale = (float)mForm.Height / oldCtrl[0].Height;
            // Index 0 holds the form's own bounds, so the controls start at 1.
            int ctrlNo = 1;
            AutoScaleControl(mForm, wScale, hScale, ref ctrlNo);
        }

        private void AutoScaleControl(Control ctl, float wScale, float hScale, ref int ctrlNo)
        {
            foreach (Control c in ctl.Controls)
            {
                // Scaling always starts from the recorded bounds, never the current ones, so
                // truncation does not build up over repeated resizes; with wScale 1.5, Left 10 and
                // Width 101 become 15 and 151.
                Rectangle old = oldCtrl[ctrlNo++];
                c.Bounds = new Rectangle((int)(old.Left * wScale), (int)(old.Top * hScale), (int)(old.Width * wScale), (int)(old.Height * hScale));
                AutoScaleControl(c, wScale, hScale, ref ctrlNo);
            }
        }
    }
}
