/*
 * Edits the shared output and display settings held in PublicClass. Each time the form becomes
 * visible, it loads the stored values into its combo boxes and check boxes. OK writes them back,
 * then shows or hides the shared number window according to the new setting, and closes the form.
 */
using System;
using System.Windows.Forms;

namespace MELNETRO
{
    /// <summary>
    /// 输出及显示设置
    /// </summary>
    public partial class InformationForm : Form
    {
        public InformationForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The same instance is shown each time, so the current values are read whenever it shows.
        /// </summary>
        private void InformationForm_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                int index = comboBox_Before.Items.IndexOf(PublicClass.outPutModel[0]);
                // A stored value that is not among the items gives -1, so the first item is
                // selected instead, and the next OK stores that item's text.
                comboBox_Before.SelectedIndex = index < 0 ? 0 : index;
                index = comboBox_After.Items.IndexOf(PublicClass.outPutModel[2]);
                comboBox_After.SelectedIndex = index < 0 ? 0 : index;
                checkBox_Date.Checked = PublicClass.dateOutput;
                checkBox_Time.Checked = PublicClass.timeOutput;
                checkBox_Speech.Checked = PublicClass.speechbl;
                checkBox_Dialog.Checked = PublicClass.showDialogbl;
            }
        }

        /// <summary>
        /// 确定：设置写入公共类，显示或隐藏数字窗口
        /// </summary>
        private void Button_OK_Click(object sender, EventArgs e)
        {
            // outPutModel[1] keeps its value.
            PublicClass.outPutModel[0] = comboBox_Before.Text;
            PublicClass.outPutModel[2] = comboBox_After.Text;
            PublicClass.dateOutput = checkBox_Date.Checked;
            PublicClass.timeOutput = checkBox_Time.Checked;
            PublicClass.speechbl = checkBox_Speech.Checked;
            PublicClass.showDialogbl = checkBox_Dialog.Checked;
            if (PublicClass.showDialogbl)
            {
                // Show runs DialogNum's Load, which SetFormSize needs.
                PublicClass.dialogForm.Show();
                // If comboBox_Size.Text is not a whole number, Convert.ToInt32 throws here, after
                // the settings are stored and the window is shown, so Close below is not reached.
                PublicClass.dialogForm.SetFormSize(Convert.ToInt32(comboBox_Size.Text));
            }
            else
            {
                PublicClass.dialogForm.Hide();
            }
            Close();
        }
    }
}
