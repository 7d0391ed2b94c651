/*
 * Shows one student's photo with name and sex in a dialog; the caller must set form_text, xs_name,
 * xs_sex and xs_photo before showing it, because photo_Load copies them into the controls.
 */
using System;
using System.Windows.Forms;

namespace 学生照片采集
{
    /// <summary>
    /// 照片显示窗口
    /// </summary>
    public partial class photo : Form
    {
        /// <summary>
        /// 窗口标题
        /// </summary>
        public string form_text = "";

        /// <summary>
        /// 学生姓名
        /// </summary>
        public string xs_name = "";

        /// <summary>
        /// 学生性别
        /// </summary>
        public string xs_sex = "";

        /// <summary>
        /// 照片路径
        /// </summary>
        public string xs_photo = "";

        public photo()
        {
            InitializeComponent();
        }

        //显示照片和学生信息
        private void photo_Load(object sender, EventArgs e)
        {
            this.Text = this.form_text;
            // With the empty defaults the labels show only "姓名：" and "性别：".
            this.nameLabel.Text = "姓名：" + this.xs_name;
            this.sexLabel.Text = "性别：" + this.xs_sex;
            //用Load载入，不占用照片文件，以便之后覆盖
            this.photoBox.Load(this.xs_photo);
        }
    }
}
