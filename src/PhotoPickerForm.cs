/*
 * Lets the user pick an image file, previews it and keeps its path in SelectedImagePath; OK stays
 * disabled until a file has been chosen here.
 */
using System;
using System.Windows.Forms;

namespace 学生照片采集
{
    /// <summary>
    /// 人证比对的照片选择窗口
    /// </summary>
    public partial class PhotoPickerForm : Form
    {
        /// <summary>
        /// 选中的照片路径
        /// </summary>
        public string SelectedImagePath;

        public PhotoPickerForm()
        {
            InitializeComponent();
        }

        //选择照片并预览，选中后方可确定
        private void chooseButton_Click(object sender, EventArgs e)
        {
            if (this.imageOpenDialog.ShowDialog() != DialogResult.OK)
            {
                // Cancelling keeps any earlier path and preview.
                return;
            }
            this.SelectedImagePath = this.imageOpenDialog.FileName;
            this.previewBox.Load(this.SelectedImagePath);
            this.okButton.Enabled = true;
        }
    }
}
