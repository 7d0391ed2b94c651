/*
 * Shows a machine code built from Form1's CPU ID and disk volume serial, writes the key the user
 * enters to Form1's Ininame file and asks Form1 to verify it, leaving the result in reg_okk. It
 * needs a form named Form1 to be open, since MainForm finds it through Application.OpenForms.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace 学生照片采集
{
    /// <summary>
    /// 授权注册窗口
    /// </summary>
    public partial class RegistrationForm : Form
    {
        /// <summary>
        /// 注册码是否通过验证
        /// </summary>
        public bool reg_okk;

        public RegistrationForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 正在运行的主窗体
        /// </summary>
        private Form1 MainForm
        {
            get { return (Form1)Application.OpenForms["Form1"]; }
        }

        //显示本机机器码（注册码对其签名）
        private void RegistrationForm_Load(object sender, EventArgs e)
        {
            // The code is the decimal String.GetHashCode of the two strings joined, so it can be
            // negative.
            this.machineCodeTextBox.Text = (this.MainForm.GetCpuID() + this.MainForm.GetDiskVolumeSerialNumber()).GetHashCode().ToString();
        }

        //保存注册码到配置文件，并由主窗体验证
        private void registerButton_Click(object sender, EventArgs e)
        {
            // The key is saved before verification, so even a rejected key stays in the file.
            File.WriteAllText(this.MainForm.Ininame, this.keyTextBox.Text.Trim(), Encoding.Default);
            try
            {
                this.reg_okk = this.MainForm.IsRegistered();
            }
            catch (FormatException)
            {
                //注册码不是有效的Base64签名
                this.reg_okk = false;
            }
            if (this.reg_okk)
            {
                MessageBox.Show("注册成功，感谢使用！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show("注册码无效，请核对本机机器码后重新获取注册码。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // The dialog closes with OK whether or not the key was accepted, so callers must read
            // reg_okk rather than DialogResult.
            this.DialogResult = DialogResult.OK;
        }
    }
}
