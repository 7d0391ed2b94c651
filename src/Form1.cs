/*
 * Lets an operator import a class roster (an .xls sheet or a .csv file), step through its students
 * in studentGrid, and save one cropped JPEG of fixed pixel size per student, taken either from a
 * single webcam frame or from a picture loaded through PhotoPickerForm. Import fills a DataTable
 * with an added "zt" status column, and RefreshCollectStatus marks each row by checking whether
 * its photo file already exists. Selecting a row enables the buttons. startButton or captureButton
 * then leads to TakePhoto, which maps the red cropRect from photoBox coordinates onto the image,
 * crops and resizes it, saves it, and writes a backup copy. The state shared across handlers is
 * cropRect (moved by mouse drag, arrow keys and the size trackbar), pendingCount, hasLoadedImage,
 * frameState and reg_ok. reg_ok limits which rows an unlicensed user may select.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Management;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using AForge.Controls;
using AForge.Video;
using AForge.Video.DirectShow;

namespace 学生照片采集
{
    /// <summary>
    /// 学生照片采集
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// Set by Form1_Load to the DirectShow video input devices, or to null when none are found.
        /// CreateVideoDevice indexes it with cameraComboBox.SelectedIndex, which works because the
        /// combo items are added in the same order.
        /// </summary>
        private AForge.Video.DirectShow.FilterInfoCollection videoDevices;
        /// <summary>
        /// Replaced by CreateVideoDevice on every camera choice.
        /// resolutionComboBox_SelectedIndexChanged hands it to videoPlayer, and startButton_Click
        /// attaches the single-frame NewFrame handler to it.
        /// </summary>
        private AForge.Video.DirectShow.VideoCaptureDevice videoDevice;
        /// <summary>
        /// Number of rows marked 未采集. RefreshCollectStatus only increments it, so callers zero it
        /// first. TakePhoto decrements it only when a photo file is written for the first time. The
        /// count label shows collected students as Rows.Count minus this value.
        /// </summary>
        private int pendingCount;

        /// <summary>
        /// Controls whether rows past the fifth can be selected for capture (see
        /// studentGrid_SelectionChanged). It is set by IsRegistered, IsRegionLicensed or a
        /// successful RegistrationForm.
        /// </summary>
        public bool reg_ok;
        /// <summary>
        /// Path of the last roster chosen in importMenuItem_Click. Its extension decides whether
        /// the Excel or the CSV reader is used.
        /// </summary>
        private string rosterFilePath;

        // 是否拖动
        private bool isDragging;
        /// <summary>
        /// Storing the pointer position seen at the previous event lets each MouseMove shift
        /// cropRect by only the movement since that event, not the total since the button was
        /// pressed.
        /// </summary>
        private int dragX;     //拖动过程中鼠标当前的X坐标
        private int dragY;    //拖动过程中鼠标当前的Y坐标
        //选取快区域变化
        private Rectangle cropRect;

        /// <summary>
        /// 配置文件名
        /// </summary>
        public string Ininame = Application.StartupPath + "\\学生照片采集配置.txt";

        /// <summary>
        /// 图片分辨率（DPI）
        /// </summary>
        public float photo_dpi = 254;

        /// <summary>
        /// 图片宽度（单位像素）
        /// </summary>
        public int photo_w = 260;

        /// <summary>
        /// 图片高度（单位像素）
        /// </summary>
        public int photo_h = 320;

        /// <summary>
        /// 当前状态
        /// </summary>
        public string CurrentStatus = "";

        /// <summary>
        /// 人证比对的照片选择窗口
        /// </summary>
        public PhotoPickerForm PhotoPicker;
        /// <summary>
        /// Handshake between the UI thread and the capture thread. 1 means no frame is wanted.
        /// startButton_Click sets 0, and videoDevice_NewFrame switches 0 back to 1 atomically, so
        /// exactly one frame is taken per click even though frames keep arriving.
        /// </summary>
        private int frameState = 1;
        /// <summary>
        /// True after compareButton_Click has loaded a picture into photoBox. In that state
        /// startButton crops that picture instead of arming the camera. TakePhoto resets it at its
        /// start.
        /// </summary>
        private bool hasLoadedImage;

        /// <summary>
        /// Filled by LoadResolutions in the same order as resolutionComboBox items, so a combo
        /// index selects the matching capability.
        /// </summary>
        private AForge.Video.DirectShow.VideoCapabilities[] videoCapabilities;

        /// <summary>
        /// Before any control is created, the startup path is checked case-insensitively for a
        /// marker substring. When it is found, a message is shown and the form and application are
        /// asked to close.
        /// </summary>
        public Form1()
        {
            if (Application.StartupPath.ToLower().IndexOf("[blocked-folder]") != -1)
            {
                MessageBox.Show("[blocked-folder message]", "[blocked-folder title]", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.Close();
                Application.Exit();
            }
            InitializeComponent();
        }

#region 窗体自定义任务
        //配置文件操作
        /// <summary>
        /// 读配置
        /// </summary>
        private string ReadConfig()
        {
            // A missing config file gives an empty string, which IsRegistered treats as
            // unlicensed. Otherwise the whole file is returned, decoded with the system's default
            // ANSI code page.
            if (!File.Exists(Ininame))
            {
                return string.Empty;
            }
            StreamReader streamReader = new StreamReader(Ininame, Encoding.Default);
            string content = streamReader.ReadToEnd();
            streamReader.Dispose();
            return content;
        }
#endregion

        //外壳表单初始化安排的任务
        private void Form1_Load(object sender, EventArgs e)
        {

            // photoBox is reparented onto videoPlayer with a transparent background, so the red
            // crop rectangle and any loaded picture are drawn over the live video. From here on,
            // photoBox coordinates are relative to videoPlayer.
            this.photoBox.BackColor = Color.Transparent;
            this.photoBox.Parent = this.videoPlayer;

            //可以列出所有可用的视频源
            try
            {
                // Zero devices is turned into an ApplicationException so that the same catch block
                // handles both "no devices" and enumeration that throws that exception.
                this.videoDevices = new AForge.Video.DirectShow.FilterInfoCollection(AForge.Video.DirectShow.FilterCategory.VideoInputDevice);
                if (this.videoDevices.Count == 0)
                {
                    throw new ApplicationException();
                }
                foreach (AForge.Video.DirectShow.FilterInfo info in this.videoDevices)
                {
                    this.cameraComboBox.Items.Add(info.Name);
                }
                // Setting the index from -1 to 0 raises cameraComboBox_SelectedIndexChanged. That
                // creates videoDevice and fills the resolution list, and filling the list in turn
                // starts the preview.
                this.cameraComboBox.SelectedIndex = 0;
            }
            catch (ApplicationException)
            {
                // Placeholder entry. The camera handler skips this exact text, so no device is
                // created and videoDevice stays null.
                this.cameraComboBox.Items.Add("没有可用的摄像头");
                this.videoDevices = null;
                this.cameraComboBox.SelectedIndex = 0;
            }

            //默认选区矩形
            cropRect = new Rectangle(83, 25, 0, 0);
            // The 154x189 default matches what sizeTrackBar_Scroll produces at trackbar value 13
            // (154*13/13, 189*13/13). Its proportions are close to the 260:320 output, so the
            // stretch in CropPhoto distorts very little.
            cropRect.Width = 154;
            cropRect.Height = 189;

            // When the signature check succeeds at startup, the license menu item is relabelled
            // and disabled.
            this.reg_ok = this.IsRegistered();
            //是否注册
            if (this.reg_ok)
            {
                this.licenseMenuItem.Text = "已授权";
                this.licenseMenuItem.Enabled = false;
            }

            this.statusTextBox.Text = "欢迎贵校使用本采集软件！北辰®星河软件®版权所有，未经许可请勿复制、传播。";

            // Setting Value in code does not raise the Scroll event, so cropRect keeps the 154x189
            // set above, which is exactly what value 13 gives anyway.
            this.sizeTrackBar.Value = 13;


        }

        /// <summary>
        /// 根据学号查找文件
        /// </summary>
        private void RefreshCollectStatus()
        {
            // For each row, the photo path is rebuilt exactly as TakePhoto builds it. A row whose
            // file exists gets 已采集 and a tinted background; otherwise it gets 未采集 and adds to
            // pendingCount. A row whose cells throw (for example a student number shorter than
            // four characters) is skipped silently, keeping a blank status and not counting as
            // pending.
            for (int findex = 0; findex < this.studentGrid.Rows.Count; findex++)
            {
                try
                {
                    //提取并根据照片命名规则拼接照片路径（图名.jpg）
                    DataGridViewRow dr = this.studentGrid.Rows[findex];
                    // Layout: StartupPath\学生照片\<xs_dymc>\<first four characters of xs_xh>\<xs_xh>.
                    // For example, class "A" with number "2021301" gives ...\学生照片\A\2021\2021301.
                    string path = Application.StartupPath + "\\学生照片\\" + dr.Cells["xs_dymc"].Value.ToString() + "\\" + dr.Cells["xs_xh"].Value.ToString().Substring(0, 4) + "\\" + dr.Cells["xs_xh"].Value.ToString();
                    string photoname = dr.Cells["xs_sfzh"].Value.ToString().Replace(":", "");
                    //如果照片名称为空则用班级学号姓名
                    if (photoname == string.Empty)
                    {
                        // When the xs_sfzh cell is empty, the file is named
                        // "<class>-<number>-<name>" and sits directly in the class folder, without
                        // the number subfolders.
                        photoname = dr.Cells["xs_dymc"].Value.ToString() + "-" + dr.Cells["xs_xh"].Value.ToString() + "-" + dr.Cells["xs_xm"].Value.ToString();
                        path = Application.StartupPath + "\\学生照片\\" + dr.Cells["xs_dymc"].Value.ToString() + "\\";
                    }
                    // CR and LF left over from CSV line endings are removed so the path matches
                    // the one TakePhoto writes, which strips the same characters.
                    photoname = photoname.Replace("\r", "").Replace("\n", "");
                    path = path.Replace("\r", "").Replace("\n", "");
                    if (File.Exists(path + "\\" + photoname + ".jpg"))
                    {
                        dr.Cells["zt"].Value = "已采集";
                        dr.DefaultCellStyle.BackColor = Color.PaleTurquoise;
                    }
                    else
                    {
                        this.studentGrid.Rows[findex].Cells["zt"].Value = "未采集";
                        // Counts up from whatever value is already held, so importMenuItem_Click
                        // resets it to 0 before calling this method.
                        this.pendingCount++;
                    }
                }
                catch
                {
                }
                //状态栏信息提示
                this.countLabel.Text = " 尚有" + this.pendingCount.ToString() + "名学生未采集，已采集" + (this.studentGrid.Rows.Count - this.pendingCount) + "人。";
            }
        }

        /// <summary>
        /// 开始采集照片
        /// </summary>
        private void startButton_Click(object sender, EventArgs e)
        {
            // Two modes share one button. Without a loaded picture it arms the camera for one
            // frame, and TakePhoto then runs from videoDevice_NewFrame. With a loaded picture it
            // crops that picture right away.
            if (this.hasLoadedImage == false)
            {
                if (this.cameraComboBox.Text == "" || this.cameraComboBox.Text == "没有可用的摄像头")
                {
                    MessageBox.Show("摄像头不可用！请关闭软件并检查摄像头连接情况。", "错误！", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // Arms the single-frame grab. This relies on videoDevice having been created by a
                // camera selection; the check above only rejects the placeholder or empty camera
                // text.
                frameState = 0;
                //开始预览（先摘掉上次挂的处理，只挂一个）
                videoDevice.NewFrame -= new AForge.Video.NewFrameEventHandler(this.videoDevice_NewFrame);
                videoDevice.NewFrame += new AForge.Video.NewFrameEventHandler(this.videoDevice_NewFrame);
                // SelectedRows[0] is assumed to exist. startButton is only enabled by
                // studentGrid_SelectionChanged when a row with a non-blank name is selected.
                this.statusTextBox.Text = "正在预览...待拍照的学生信息为：姓名：" + this.studentGrid.SelectedRows[0].Cells["xs_xm"].Value.ToString() + "，性别：" + this.studentGrid.SelectedRows[0].Cells["xs_xb"].Value.ToString();
                this.captureButton.Enabled = true;
                // Camera captures are forced back to the 254dpi, 260x320 settings through
                // dpi254RadioButton_CheckedChanged. The 508dpi choice is only enabled after
                // compareButton loads a picture.
                this.dpi254RadioButton.Checked = true;
                this.dpi254RadioButton.Enabled = false;
                this.dpi508RadioButton.Enabled = false;
                this.captureButton.Focus();
                this.CurrentStatus = "";
            }
            else
            {
                this.TakePhoto();
            }
        }

        /// <summary>
        /// 拍照
        /// </summary>
        private void TakePhoto()
        {
            // Cleared first, so the next start click arms the camera again even if this save is
            // then aborted.
            hasLoadedImage = false;
            bool isNewPhoto = true;

            //是否加载照片
            if (this.photoBox.Image != null)
            {
                //人像照片
                Bitmap image = new Bitmap(this.photoBox.Image);
                // photoBox uses Zoom, which scales the image to fit and centres it. A wide image
                // fills the box width with bands above and below; any other image fills the height
                // with bands at the sides. The crop rectangle must therefore be scaled back and
                // have half the band removed.
                if (image.Width > image.Height)
                {
                    // Example: a 640x480 frame in a 320x240 box gives scale 2 and band
                    // (240*2-480)/2 = 0, so cropRect (83,25,154,189) maps to source
                    // (166,50,308,378).
                    float scale = (float)image.Width / this.photoBox.Width;
                    image = CropPhoto(image, Convert.ToInt32(this.cropRect.X * image.Width / this.photoBox.Width), Convert.ToInt32((this.cropRect.Y * scale) - ((this.photoBox.Height * scale) - image.Height) / 2f), Convert.ToInt32(this.cropRect.Width * scale), Convert.ToInt32(this.cropRect.Height * scale), this.photo_w, this.photo_h, this.photo_dpi);
                }
                else
                {
                    // Integer height-based mapping. Example: a 480x640 image in a 320x240 box
                    // gives a box width in image units of 320*640/240 = 853 and a side band of
                    // (853-480)/2 = 186. X becomes 83*640/240-186 = 35, Y becomes 66, and the size
                    // becomes 410x504.
                    image = CropPhoto(image, (this.cropRect.X * image.Height / this.photoBox.Height) - ((this.photoBox.Width * image.Height / this.photoBox.Height) - image.Width) / 2, (this.cropRect.Y * image.Height) / this.photoBox.Height, (this.cropRect.Width * image.Height) / this.photoBox.Height, (this.cropRect.Height * image.Height) / this.photoBox.Height, this.photo_w, this.photo_h, this.photo_dpi);
                }
                //红框在图片之外时截不到图
                if (image == null)
                {
                    MessageBox.Show("没有图片可保存，请再次采集照片！");
                    return;
                }
                //检查学生登录信息

                //班级为空，给出错误提示，终止保存照片
                if (this.studentGrid.SelectedRows[0].Cells["xs_dymc"].Value.ToString().Length == 0)
                {
                    MessageBox.Show("学号为空，无法保存照片！请关闭界面检查问题。","错误",MessageBoxButtons.OK,MessageBoxIcon.Hand);
                    return;
                }

                // 学号长度规则
                if (this.studentGrid.SelectedRows[0].Cells["xs_xh"].Value.ToString().Length < 7)
                {
                    MessageBox.Show("不符合学号规则 (＊最后两位是学生排序＊)。目前系统仅支持学号长度为7、8、9、10位数的班级，修改学号后即可正常保存照片。如学号长度不足7位的学生，请统一在姓名前加0将学号长度补足；如学号超过10位的学生，请切割学号只保留后10位保存照片后再加前缀。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }



                //拼接照片路径和名称
                string path = Application.StartupPath + "\\学生照片\\" + this.studentGrid.SelectedRows[0].Cells["xs_dymc"].Value.ToString() + "\\" + this.studentGrid.SelectedRows[0].Cells["xs_xh"].Value.ToString().Substring(0, 4) + "\\" + this.studentGrid.SelectedRows[0].Cells["xs_xh"].Value.ToString();
                string oldpath = Application.StartupPath + "\\旧照\\" + this.studentGrid.SelectedRows[0].Cells["xs_dymc"].Value.ToString() + "\\" + this.studentGrid.SelectedRows[0].Cells["xs_xh"].Value.ToString().Substring(0, 4) + "\\" + this.studentGrid.SelectedRows[0].Cells["xs_xh"].Value.ToString();
                string photoname = this.studentGrid.SelectedRows[0].Cells["xs_sfzh"].Value.ToString().Replace(":", "");
                string oldphotoname = this.studentGrid.SelectedRows[0].Cells["xs_xm"].Value.ToString();

                //如果照片名称为空则用班级学号姓名
                if (photoname == string.Empty)
                {
                    photoname = this.studentGrid.SelectedRows[0].Cells["xs_dymc"].Value.ToString() + "-" + this.studentGrid.SelectedRows[0].Cells["xs_xh"].Value.ToString() + "-" + this.studentGrid.SelectedRows[0].Cells["xs_xm"].Value.ToString();
                    path = Application.StartupPath + "\\学生照片\\" + this.studentGrid.SelectedRows[0].Cells["xs_dymc"].Value.ToString() + "\\";
                }
                //如果旧照名称为空则用默认名称
                if (oldphotoname == string.Empty)
                {
                    oldphotoname = "未命名";
                }

                photoname = photoname.Replace("\r", "").Replace("\n", "");
                oldphotoname = oldphotoname.Replace("\r", "").Replace("\n", "");
                path = path.Replace("\r", "").Replace("\n", "");
                oldpath = oldpath.Replace("\r", "").Replace("\n", "");

                //是否存在文件夹，创建文件夹
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                //旧照备份文件夹
                if (!Directory.Exists(oldpath))
                {
                    Directory.CreateDirectory(oldpath);
                }

                //照片已存在询问是否覆盖
                if (File.Exists(path + "\\" + photoname + ".jpg"))
                {
                    //选择不覆盖则结束
                    if (MessageBox.Show("照片已存在，要覆盖原始照片吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        isNewPhoto = false;
                    }
                    else
                    {
                        this.captureButton.Enabled = false;
                        this.photoBox.Image = null;
                        return;
                    }
                }
                //判断是否为已采集学生，然后更改状态提示计数器
                if (isNewPhoto)
                {
                    this.pendingCount--;
                }
                //获取指定类型编码解码器

                #region 照片保存
                ImageCodecInfo codecInfo = GetEncoderInfo("image/jpeg");
                System.Drawing.Imaging.Encoder encoder = System.Drawing.Imaging.Encoder.Quality;
                EncoderParameters encoderParams = new EncoderParameters(1);
                EncoderParameter encoderParam = new EncoderParameter(encoder, 90L);
                encoderParams.Param[0] = encoderParam;

                //保存新照
                image.Save(path + "\\" + photoname + ".jpg", codecInfo, encoderParams);
                //为照片做个备份
                File.Copy(path + "\\" + photoname + ".jpg", oldpath + "\\" + oldphotoname + ".jpg",true);
                #endregion

                //更改学生登录数据
                this.statusTextBox.Text = "“" + this.studentGrid.SelectedRows[0].Cells["xs_xm"].Value.ToString() + "”的照片保存成功。";
                this.captureButton.Enabled = false;
                this.CurrentStatus = "";
                this.photoBox.Image = null;

                //更改状态列显示文本
                photo ph = new photo();
                ph.form_text = "照片已采集";
                this.countLabel.Text = " 尚有" + this.pendingCount.ToString() + "名学生未采集，已采集" + (this.studentGrid.Rows.Count - this.pendingCount) + "人。";
                ph.xs_name = this.studentGrid.SelectedRows[0].Cells["xs_xm"].Value.ToString();
                ph.xs_sex = this.studentGrid.SelectedRows[0].Cells["xs_xb"].Value.ToString();
                ph.xs_photo = path + "\\" + photoname + ".jpg";
                this.studentGrid.SelectedRows[0].Cells["zt"].Value = "已采集";

                this.studentGrid.SelectedRows[0].DefaultCellStyle.BackColor = Color.PaleTurquoise;
                // OK advances through nextButton_Click. That raises SelectionChanged, which clears
                // photoBox and re-enables start for the next student. On the last row, the capture
                // controls are disabled instead.
                if (ph.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                if (this.studentGrid.SelectedRows[0].Index < (this.studentGrid.RowCount - 1))
                {
                    this.nextButton_Click(null, null);
                }
                else
                {
                    this.hintLabel.Text = "本频道所有学生照片已采集完毕。如需切换采集通道请再次打开软件。";
                    this.statusTextBox.Text = "恭喜你！本通道学生照片已采集完毕。";
                    this.startButton.Enabled = false;
                    this.compareButton.Enabled = false;
                    this.captureButton.Enabled = false;
                }
                return;
            }
            // Reached only when photoBox had no image when TakePhoto started.
            MessageBox.Show("没有图片可保存，请再次采集照片！");
        }

        /// <summary>
        /// 获得编码解码器信息
        /// </summary>
        /// <param name="mimeType">自定类型字符串“image/jpeg”</param>
        private ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            // Linear search comparing each encoder's MIME type by exact string. Null if none
            // matches.
            ImageCodecInfo[] imageEncoders = ImageCodecInfo.GetImageEncoders();
            for (int num = 0; num < imageEncoders.Length; num++)
            {
                if (imageEncoders[num].MimeType == mimeType)
                {
                    return imageEncoders[num];
                }
            }
            return null;
        }

        //快选区拍照处理函数
        private void captureButton_Click(object sender, EventArgs e)
        {
             // Crops whatever photoBox currently holds, whether camera frame or loaded picture,
             // without the mode check that startButton_Click performs.
             this.TakePhoto();
        }

        //鼠标按下界出图像区域
        private void photoBox_MouseDown(object sender, MouseEventArgs e)
        {
            // The pointer position is read from Control.MousePosition and converted, rather than
            // taken from e. A press outside cropRect (edges count as inside) cancels any drag, so
            // only grabbing the box moves it.
            Point p = photoBox.PointToClient(System.Windows.Forms.Control.MousePosition);
            if (p.X < this.cropRect.X || p.X > this.cropRect.X + this.cropRect.Width || p.Y < this.cropRect.Y || p.Y > this.cropRect.Y + this.cropRect.Height)
            {
                isDragging = false;
                return;
            }
            //判断是否拖动，记录鼠标操作的初始位置
            isDragging = true;
            dragX = p.X;
            dragY = p.Y;
        }
        //鼠标移动中
        private void photoBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (isDragging)
            {
                Point p = photoBox.PointToClient(System.Windows.Forms.Control.MousePosition);
                // Moves by the change since the last event, then clamps to the box. Example: with
                // photoBox 320 wide and cropRect 154 wide, X is kept within 0..166.
                cropRect.X += p.X - dragX;
                cropRect.Y += p.Y - dragY;
                dragX = p.X;
                dragY = p.Y;

                cropRect.X = cropRect.X < 0 ? 0 : cropRect.X;
                cropRect.Y = cropRect.Y < 0 ? 0 : cropRect.Y;
                cropRect.X = cropRect.X + cropRect.Width > photoBox.Width ? photoBox.Width - cropRect.Width : cropRect.X;
                cropRect.Y = cropRect.Y + cropRect.Height > photoBox.Height ? photoBox.Height - cropRect.Height : cropRect.Y;

                // Triggers photoBox_Paint so the moved rectangle is redrawn.
                photoBox.Invalidate();

            }
        }

        //鼠标按键抬起取消移动状态
        private void photoBox_MouseUp(object sender, MouseEventArgs e)
        {
            isDragging = false;
        }


        //没用到的事件
        private void photoBox_LoadCompleted(object sender, AsyncCompletedEventArgs e)
        {
        }

        //选框绘制
        private void photoBox_Paint(object sender, PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            // The 2-pixel red outline is drawn in photoBox client coordinates, the same
            // coordinates TakePhoto maps onto the image.
            Pen pen = new Pen(new SolidBrush(Color.Red), 2f);
            graphics.DrawRectangle(pen, this.cropRect);
        }

        //根据坐标在原图截图
        /// <summary>
        /// 截取需要的部分
        /// </summary>
        public static Bitmap CropPhoto(Bitmap b, int StartX, int StartY, int iWidth, int iHeight, int photo_w, int photo_h, float photo_dpi)
        {
            // Two steps: the source region is copied at native size into a 24bpp bitmap, then
            // stretched to photo_w x photo_h with high-quality interpolation. Null is returned
            // when b is null, when the start lies at or past the right or bottom edge, or when any
            // drawing step throws.
            if (b == null)
            {
                return null;
            }
            int w = b.Width;
            int h = b.Height;
            // Sizes running past the image are trimmed. Example: on a 640-wide image, StartX 600
            // with width 308 becomes width 40.
            if ((StartX >= w) || (StartY >= h))
            {
                return null;
            }
            if ((StartX + iWidth) > w)
            {
                iWidth = w - StartX;
            }
            if ((StartY + iHeight) > h)
            {
                iHeight = h - StartY;
            }
            try
            {
                // A zero or negative width or height makes this constructor throw, and the catch
                // below turns that into null.
                Bitmap bmpOut = new Bitmap(iWidth, iHeight, PixelFormat.Format24bppRgb);
                Graphics graph = Graphics.FromImage(bmpOut);
                graph.DrawImage(b, new Rectangle(0, 0, iWidth, iHeight), new Rectangle(StartX, StartY, iWidth, iHeight), GraphicsUnit.Pixel);
                graph.Dispose();
                //按照固定大小缩放图片
                Bitmap bmp = new Bitmap(photo_w, photo_h);
                // Only DPI metadata changes here; the pixel size is fixed by photo_w and photo_h.
                // At 254 dpi (10 pixels per millimetre), 260x320 pixels prints as 26x32 mm, and
                // 508 dpi with 520x640 gives the same print size.
                bmp.SetResolution(photo_dpi, photo_dpi);//dpi254相当于1cm
                Graphics g = Graphics.FromImage(bmp);
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                g.Clear(Color.Transparent);
                Rectangle rec = new Rectangle(0, 0, photo_w, photo_h);
                // The whole crop is stretched into the whole target, so the crop's aspect ratio is
                // not preserved. Any mismatch with 260:320 shows as slight distortion.
                g.DrawImage(bmpOut, rec, 0, 0, bmpOut.Width, bmpOut.Height, GraphicsUnit.Pixel);
                bmpOut.Dispose();
                g.Dispose();
                return bmp;
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// EXCEL
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private DataSet ReadExcel(string filepath, string tableName)
        {
            try
            {
                // The Jet 4.0 provider with "Excel 8.0" reads .xls workbooks. A sheet is addressed
                // as [name$] in the query.
                string connStr = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + filepath + ";Extended Properties=Excel 8.0";
                OleDbConnection oleconn = new OleDbConnection(connStr);
                oleconn.Open();
                //根据传递的表名(工作簿),查询工作簿中数据
                string Sql = "SELECT * FROM [" + tableName + "$]";
                OleDbDataAdapter oleCmd = new OleDbDataAdapter(Sql, oleconn);
                DataSet ds = new DataSet();
                oleCmd.Fill(ds,"datas");
                DataColumn dc = new DataColumn("zt");
                // The result table is named "datas" and gets an empty "zt" column, which
                // RefreshCollectStatus and TakePhoto write the status text into.
                ds.Tables["datas"].Columns.Add(dc);
                oleconn.Close();
                return ds;
            }
            catch (Exception ex)
            {
                // Any failure is reported to the user and signalled to the caller as null.
                MessageBox.Show("读Excel数据时候出现异常异常:" + ex.Message, "读取数据提示!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }
        }

        //DATAGRID系统自带列头显示序号
        private void studentGrid_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Draws the 1-based row number into each row header at offset (12, 6). Selected rows
            // use the header's selection colour, so the number stays readable on the highlight.
            Color c = this.studentGrid.RowHeadersDefaultCellStyle.ForeColor;
            //判断是否为选中行，使序号颜色为默认颜色
            if (this.studentGrid.Rows[e.RowIndex].Selected)
            {
                c = this.studentGrid.RowHeadersDefaultCellStyle.SelectionForeColor;
            }
            else
            {
                c = this.studentGrid.RowHeadersDefaultCellStyle.ForeColor;
            }
            using (SolidBrush br = new SolidBrush(c))
            {
                //Mono下行的继承样式不带字体，取表格默认字体
                e.Graphics.DrawString((e.RowIndex + 1).ToString(), e.InheritedRowStyle.Font ?? this.studentGrid.DefaultCellStyle.Font, br, e.RowBounds.Location.X + 12, e.RowBounds.Location.Y + 6);
            }
        }

        //快速查找文本变化
        private void searchTextBox_TextChanged(object sender, EventArgs e)
        {
            // Emptiness is tested on the trimmed text, but names are compared with the untrimmed
            // text, exactly and case-sensitively. Every matching row is selected, and the grid
            // scrolls to the last match.
            if (this.searchTextBox.Text.Trim() != string.Empty)
            {
                int index = -1;
                // Clearing the selection raises SelectionChanged with no rows selected. When
                // nothing matches, the status box therefore shows the roster warning and start and
                // compare stay disabled.
                this.studentGrid.ClearSelection();
                for (int i = 0; i < this.studentGrid.Rows.Count; i++)
                {
                    if (this.studentGrid.Rows[i].Cells["xs_xm"].Value.ToString() == this.searchTextBox.Text)
                    {
                        this.studentGrid.Rows[i].Selected = true;
                        index = i;
                    }
                }
                if (index != -1)
                {
                    this.studentGrid.FirstDisplayedScrollingRowIndex = index;
                }
            }
        }

        /// <summary>
        /// 当表单中的DATAGRID被选中
        /// </summary>
        private void studentGrid_SelectionChanged(object sender, EventArgs e)
        {
            // Any selection change discards the current image and disables capture, so a photo can
            // never be saved under a different student than the one it was taken for.
            if (this.studentGrid.SelectedRows.Count > 0)
            {
                this.captureButton.Enabled = false;
                this.photoBox.Image = null;
                if(this.studentGrid.SelectedRows[0].Cells["xs_xm"].Value.ToString().Trim() != string.Empty)
                {
                    // Without a license, selecting a row past the fifth (index above 4) opens
                    // RegistrationForm. This branch never enables start or compare, so after
                    // registering the row has to be selected again.
                    if (!reg_ok && this.studentGrid.SelectedRows[0].Index > 4)
                    {
                        RegistrationForm f = new RegistrationForm();
                        if (f.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }
                        if (f.reg_okk)
                        {
                            licenseMenuItem.Enabled = false;
                            reg_ok = true;
                        }
                    }
                    else
                    {
                        this.statusTextBox.Text = "正在预览...待拍照的学生信息为：姓名：" + this.studentGrid.SelectedRows[0].Cells["xs_xm"].Value.ToString() + "，性别：" + this.studentGrid.SelectedRows[0].Cells["xs_xb"].Value.ToString() + "，请众手相助并核实照片质量！";
                        this.startButton.Enabled = true;
                        this.compareButton.Enabled = true;
                        this.startButton.Focus();
                        this.hintLabel.Text = "【提示】预览、匹配、保存(Insert)；删除（Delete或Ctrl+Insert）；微调采集框（↑,↓,→,←）；调整大小（PgUp/PgDn或用鼠标滚轮）。";
                    }
                }
                else
                {
                    // A blank name usually means the roster columns did not match, so capture is
                    // blocked for this row.
                    this.statusTextBox.Text = "花名表非正规模板！请先选择花名表，选择云帆模板要求的花名表格式，确认无误的情况下方可进行拍照操作。";
                    startButton.Enabled = false;
                    compareButton.Enabled = false;
                }
            }
            else
            {
                this.statusTextBox.Text = "花名表非正规模板！请先选择花名表，选择云帆模板要求的花名表格式，确认无误的情况下方可进行拍照操作。";
                startButton.Enabled = false;
                compareButton.Enabled = false;
            }
            
        }

        //将焦点切换到datagrid整行选中
        private void studentGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (row -1) are ignored. This handler only updates Previous and Next;
            // status text and capture buttons are set by SelectionChanged. Import selects row 0
            // without enabling Next, so navigation by button or key starts after a row has been
            // clicked.
            if (e.RowIndex != -1)
            {
                this.studentGrid.Rows[e.RowIndex].Selected = true;

                if (e.RowIndex < (this.studentGrid.Rows.Count - 1))
                {
                    this.nextButton.Enabled = true;
                }
                else
                {
                    this.nextButton.Enabled = false;
                }
                if (e.RowIndex > 0)
                {
                    this.previousButton.Enabled = true;
                }
                else
                {
                    this.previousButton.Enabled = false;
                }
            }

        }

        //点击下一条按钮
        private void nextButton_Click(object sender, EventArgs e)
        {
            //查找可能已选中末行而按钮仍可用
            if (this.studentGrid.SelectedRows.Count > 0 && this.studentGrid.SelectedRows[0].Index < (this.studentGrid.Rows.Count - 1))
            {
                int index = this.studentGrid.SelectedRows[0].Index;
                this.studentGrid.ClearSelection();
                this.studentGrid.Rows[index + 1].Selected = true;

                if (this.studentGrid.SelectedRows[0].Index < (this.studentGrid.Rows.Count - 1))
                {
                    this.nextButton.Enabled = true;
                }
                else
                {
                    this.nextButton.Enabled = false;
                }
                if (this.studentGrid.SelectedRows[0].Index > 0)
                {
                    this.previousButton.Enabled = true;
                }
                else
                {
                    this.previousButton.Enabled = false;
                }
            }
        }

        //上一条按钮事件
        private void previousButton_Click(object sender, EventArgs e)
        {
            //查找可能已选中首行而按钮仍可用
            if (this.studentGrid.SelectedRows.Count > 0 && this.studentGrid.SelectedRows[0].Index > 0)
            {
                // Mirror of nextButton_Click: moves one row up when not already on the first row,
                // then recomputes both buttons.
                int index = this.studentGrid.SelectedRows[0].Index;
                this.studentGrid.ClearSelection();
                this.studentGrid.Rows[index - 1].Selected = true;

                if (this.studentGrid.SelectedRows[0].Index > 0)
                {
                    this.previousButton.Enabled = true;
                }
                else
                {
                    this.previousButton.Enabled = false;
                }
                if (this.studentGrid.SelectedRows[0].Index < (this.studentGrid.Rows.Count - 1))
                {
                    this.nextButton.Enabled = true;
                }
                else
                {
                    this.nextButton.Enabled = false;
                }

            }
        }

        /// <summary>
        /// 双击预览打开
        /// </summary>
        private void studentGrid_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Opens a preview only for rows whose status is 已采集. The path is rebuilt the same way
            // as in RefreshCollectStatus, and any exception while building it or showing the
            // dialog is swallowed.
            if (e.RowIndex >= 0)
            {
                this.studentGrid.Rows[e.RowIndex].Selected = true;

                if (this.studentGrid.SelectedRows[0].Cells["zt"].Value.ToString() == "已采集")
                {
                    try
                    {
                        //预览
                        string path = Application.StartupPath + "\\学生照片\\" + this.studentGrid.SelectedRows[0].Cells["xs_dymc"].Value.ToString() + "\\" + this.studentGrid.SelectedRows[0].Cells["xs_xh"].Value.ToString().Substring(0, 4) + "\\" + this.studentGrid.SelectedRows[0].Cells["xs_xh"].Value.ToString();
                        string photoname = this.studentGrid.SelectedRows[0].Cells["xs_sfzh"].Value.ToString().Replace(":", "");
                        if (photoname == string.Empty)

                        {
                            path = Application.StartupPath + "\\学生照片\\" + this.studentGrid.SelectedRows[0].Cells["xs_dymc"].Value.ToString() + "\\";
                            photoname = this.studentGrid.SelectedRows[0].Cells["xs_dymc"].Value.ToString() + "-" + this.studentGrid.SelectedRows[0].Cells["xs_xh"].Value.ToString() + "-" + this.studentGrid.SelectedRows[0].Cells["xs_xm"].Value.ToString();
                        }
                        photoname = photoname.Replace("\r", "");
                        path = path.Replace("\r", "");
                        photo ph = new photo();
                        ph.form_text = "已采集照片（在原路径打开删除照片可进行重新采集）";
                        ph.xs_name = this.studentGrid.SelectedRows[0].Cells["xs_xm"].Value.ToString();
                        ph.xs_sex = this.studentGrid.SelectedRows[0].Cells["xs_xb"].Value.ToString();
                        ph.xs_photo = path + "\\" + photoname + ".jpg";
                        if (ph.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// CPU编码
        /// </summary>
        /// <returns></returns>
        public string GetCpuID()
        {
            // Reads ProcessorId from every Win32_Processor instance through WMI and keeps the last
            // one. Any failure returns a fixed message string, which then becomes part of the
            // machine text hashed by IsRegistered.
            string result;
            try
            {
                string str = "";
                ManagementObjectCollection instances = new ManagementClass("Win32_Processor").GetInstances();
                foreach (ManagementObject obj in instances)
                {
                    str = obj.Properties["Processorid"].Value.ToString();
                }
                instances = null;
                result = str;
            }
            catch
            {
                result = "请以管理员身份运行以获取本地硬件信息";
            }
            return result;
        }

        /// <summary>
        /// 硬盘号
        /// </summary>
        /// <returns></returns>
        public string GetDiskVolumeSerialNumber()
        {
            // Only the first Win32_LogicalDisk instance is used, because both paths break out of
            // the loop. A serial shorter than 8 characters gives the fixed message; otherwise the
            // result is "磁盘号" plus its last 8 characters. A null serial throws and also gives the
            // message.
            string result;
            try
            {
                ManagementClass diskClass = new ManagementClass("Win32_LogicalDisk");
                ManagementObjectCollection instances = diskClass.GetInstances();
                string str = string.Empty;
                foreach (ManagementObject obj in instances)
                {
                    str = obj.Properties["VolumeSerialNumber"].Value.ToString().Replace("\n", "");
                    if (str.Length < 8)
                    {
                        str = "请以管理员身份运行以获取本地硬件信息";
                        break;
                    }
                    str = "磁盘号" + str.Substring(str.Length - 8, 8);
                    break;
                }
                result = str;
            }
            catch
            {
                result = "请以管理员身份运行以获取本地硬件信息";
            }
            return result;
        }

        /// <summary>
        /// 本地授权信息
        /// </summary>
        /// <returns></returns>
        public bool IsRegistered()
        {
            // A missing or empty config file falls through to the unlicensed reset at the bottom.
            // Content of any length other than 172 characters (the Base64 length of 128 bytes)
            // returns false without touching the menu.
            if (ReadConfig() != string.Empty)
            {
                string s = ReadConfig();
                if (s.Length != 172)
                {
                    return false;
                }
                // Verifies a PKCS#1 SHA-1 signature. The signed hash is SHA-1 over the ASCII
                // digits of machineInfo.GetHashCode(), so the expected signature depends on the
                // CPU and disk strings and on the runtime's string hash function. Content that is
                // not valid Base64 makes FromBase64String throw out of this method.
                using (RSACryptoServiceProvider provider = new RSACryptoServiceProvider())
                {
                    provider.FromXmlString("<RSAKeyValue><Modulus>sNFWc6w0K5j60bsMCrijAB2Ak9X5Hp6kq4Bu3YvjBgMkPZjwJMPiOajcKCXraGbqLn8Gcpy9Nf6N9QQYW+K/BJxZWEVTD8eazsIqZk6eY/O1heKpJ3FCV03xFgJzd8MQzbta/+PwKgGwyL33iMYS4un2dFmBTIqCmSygfKD9+8k=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>");//公钥
                    RSAPKCS1SignatureDeformatter formatter = new RSAPKCS1SignatureDeformatter(provider);
                    formatter.SetHashAlgorithm("SHA1");
                    byte[] rgbSignature = Convert.FromBase64String(s);
                    SHA1Managed managed = new SHA1Managed();
                    string machineInfo = GetCpuID() + GetDiskVolumeSerialNumber();
                    byte[] rgbHash = managed.ComputeHash(Encoding.ASCII.GetBytes(machineInfo.GetHashCode().ToString()));
                    return formatter.VerifySignature(rgbHash, rgbSignature);
                }
            }
            // Only the missing or empty file case resets the menu item to its enabled "去授权" state.
            this.licenseMenuItem.Enabled = true;
            this.licenseMenuItem.Text = "去授权";
            return false;
        }

        /// <summary>
        /// 打开图片加载预览窗口
        /// </summary>
        private void compareButton_Click(object sender, EventArgs e)
        {
            // One picker instance is created on first use and reused afterwards, so it keeps its
            // state between comparisons.
            if (this.PhotoPicker == null)
            {
                this.PhotoPicker = new PhotoPickerForm();
            }
            if (this.PhotoPicker.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Load reads the chosen file synchronously into photoBox. Both DPI choices then become
            // available, and hasLoadedImage makes the next start click crop this picture.
            this.photoBox.Load(this.PhotoPicker.SelectedImagePath);
            this.captureButton.Enabled = true;
            this.dpi254RadioButton.Enabled = true;
            this.dpi508RadioButton.Enabled = true;
            this.statusTextBox.Text = "正在预览...待拍照的学生信息为：姓名：" + this.studentGrid.SelectedRows[0].Cells["xs_xm"].Value.ToString() + "，性别：" + this.studentGrid.SelectedRows[0].Cells["xs_xb"].Value.ToString();
            this.hasLoadedImage = true;
        }

        /// <summary>
        /// 采集框比例
        /// </summary>
        private void sizeTrackBar_Scroll(object sender, EventArgs e)
        {
            // Scales the base 154x189 box by Value/13 with integer division. Value 5 gives 59x72
            // and value 15 gives 177x218, which still fits the 240-high photoBox. The top-left
            // corner stays put and nothing is clamped here; the drag and key handlers clamp on the
            // next move.
            this.cropRect.Width = (154 * this.sizeTrackBar.Value) / 13;
            this.cropRect.Height = (189 * this.sizeTrackBar.Value) / 13;
            this.photoBox.Invalidate();
        }

        /// <summary>
        /// 分辨率选择
        /// </summary>
        private void dpi254RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Only this button has a handler, so choosing 508dpi reaches the else branch when this
            // one becomes unchecked. Both settings print at the same physical size; the 508
            // setting doubles the pixel count.
            if (this.dpi254RadioButton.Checked)
            {
                this.photo_dpi = 254f;
                this.photo_w = 260;
                this.photo_h = 320;
            }
            else
            {
                this.photo_dpi = 508f;
                this.photo_w = 520;
                this.photo_h = 640;
            }
        }

        /// <summary>
        /// 快捷打开采集照片目录
        /// </summary>
        private void openFolderMenuItem_Click(object sender, EventArgs e)
        {
            // Opens Explorer on the photo root, which exists only after the first photo has been
            // saved.
            string folder = Application.StartupPath + "\\学生照片\\";
            Process.Start("Explorer.exe", folder);
        }

        /// <summary>
        /// With KeyPreview on, these keys reach the form before the focused control, including
        /// while typing in searchTextBox. Nothing happens when the matching button is disabled.
        /// </summary>
        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            //按钮上标明的快捷键：Insert下一条，Delete上一条
            if (e.KeyCode == Keys.Insert && this.nextButton.Enabled)
            {
                this.nextButton_Click(null, null);
            }
            if (e.KeyCode == Keys.Delete && this.previousButton.Enabled)
            {
                this.previousButton_Click(null, null);
            }
        }

        private void captureButton_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

#region ProcessCmdKey键盘上的几个按键

        /// <summary>
        /// 采集框根据快捷方向键移动
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Arrow keys move cropRect by 2 pixels. PageUp and PageDown step the trackbar within
            // its 5..15 range and call the Scroll handler directly, because setting Value does not
            // raise Scroll. Returning true for these keys stops the focused control from also
            // acting on them.
            bool handled = false;
            switch (keyData)
            {
                case Keys.Up:
                    this.cropRect.Y -= 2;
                    handled = true;
                    break;

                case Keys.Right:
                    this.cropRect.X += 2;
                    handled = true;
                    break;

                case Keys.Down:
                    this.cropRect.Y += 2;
                    handled = true;
                    break;

                case Keys.Left:
                    this.cropRect.X -= 2;
                    handled = true;
                    break;
                case Keys.PageUp:
                    if (this.sizeTrackBar.Value < this.sizeTrackBar.Maximum)
                    {
                        this.sizeTrackBar.Value++;
                        this.sizeTrackBar_Scroll(null, null);
                    }
                    handled = true;
                    break;
                case Keys.PageDown:
                    if (this.sizeTrackBar.Value > this.sizeTrackBar.Minimum)
                    {
                        this.sizeTrackBar.Value--;
                        this.sizeTrackBar_Scroll(null, null);
                    }
                    handled = true;
                    break;
            }
            // Runs for every key: clamps the box to photoBox (left and top first, then right and
            // bottom), repaints it, and asks for focus on captureButton. Example: X = 200 with
            // width 154 in a 320-wide box becomes 166.
            cropRect.X = cropRect.X < 0 ? 0 : cropRect.X;
            cropRect.Y = cropRect.Y < 0 ? 0 : cropRect.Y;
            cropRect.X = cropRect.X + cropRect.Width > photoBox.Width ? photoBox.Width - cropRect.Width : cropRect.X;
            cropRect.Y = cropRect.Y + cropRect.Height > photoBox.Height ? photoBox.Height - cropRect.Height : cropRect.Y;
            photoBox.Invalidate();
            captureButton.Focus();
            return handled;
        }

#endregion

        /// <summary>
        /// 关闭表单
        /// </summary>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// 关闭表单时取消摄像头捕获
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            //结束预览
            this.videoPlayer.SignalToStop();
            this.videoPlayer.WaitForStop();
        }
        /// <summary>
        /// 载入摄像头分辨率
        /// </summary>
        /// <param name="device"></param>
        private void LoadResolutions(AForge.Video.DirectShow.VideoCaptureDevice device)
        {
            // Lists every capability as "WxH" in device order. 640x480 is selected by default when
            // present (the last such entry if there are several), otherwise index 0. Changing the
            // selected index raises resolutionComboBox_SelectedIndexChanged, which starts the
            // preview.
            this.resolutionComboBox.Items.Clear();
            this.videoCapabilities = device.VideoCapabilities;
            int xdex = 0;
            int tdex = 0;
            foreach (AForge.Video.DirectShow.VideoCapabilities capabilities in this.videoCapabilities)//获取视频分辨率
            {
                this.resolutionComboBox.Items.Add(capabilities.FrameSize.Width.ToString() + "x" + capabilities.FrameSize.Height.ToString());
                if (capabilities.FrameSize.Width.ToString() == "640")
                {
                    if (capabilities.FrameSize.Height.ToString() == "480")
                    {
                        xdex = tdex;
                    }
                }
                tdex++;
            }
            this.resolutionComboBox.SelectedIndex = xdex;
        }
        /// <summary>
        /// 重建摄像头并载入摄像头分辨率
        /// </summary>
        private void CreateVideoDevice()
        {
            // The combo index is valid as a device index because both lists were filled in the
            // same order. The new device has no NewFrame handler until startButton attaches one.
            this.videoDevice = new AForge.Video.DirectShow.VideoCaptureDevice(this.videoDevices[this.cameraComboBox.SelectedIndex].MonikerString);
            this.LoadResolutions(this.videoDevice);
        }
        /// <summary>
        /// 摄像头捕获照片后的代理
        /// </summary>
        private void videoDevice_NewFrame(object sender, AForge.Video.NewFrameEventArgs e)
        {
            //新帧在采集线程上到达：只取一帧，到界面线程上显示并拍照
            if (System.Threading.Interlocked.CompareExchange(ref frameState, 1, 0) == 0)
            {
                // Cloning gives the UI thread its own bitmap. BeginInvoke queues the work without
                // waiting, so TakePhoto's dialogs never block the capture thread. Frames that
                // arrive meanwhile are ignored because frameState is already 1.
                Bitmap image = (Bitmap)e.Frame.Clone();
                MethodInvoker operation = new MethodInvoker(delegate { this.photoBox.Image = image; this.TakePhoto(); });
                this.BeginInvoke(operation);
            }
        }
        /// <summary>
        /// 功能按钮授权申请
        /// </summary>
        private void licenseMenuItem_Click(object sender, EventArgs e)
        {
            // Manual registration. Cancelling, or a dialog that reports failure, leaves reg_ok and
            // the menu unchanged.
            RegistrationForm f = new RegistrationForm();
            if (f.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            if (f.reg_okk)
            {
                this.licenseMenuItem.Enabled = false;
                this.reg_ok = true;
            }
        }
        /// <summary>
        /// 导入的花名册中的身份证号是否超过八成属于指定地区
        /// </summary>
        /// <returns></returns>
        private bool IsRegionLicensed()
        {
            // Counts rows with a non-empty ID (colons removed) and how many of them start with
            // either of two fixed six-character prefixes. The share must be strictly above 0.8: 9
            // of 10 passes, 8 of 10 does not.
            if (this.studentGrid.RowCount > 0)
            {
                int dex = 0;
                int nodex = 0;
                for (int fdex = 0; fdex < this.studentGrid.RowCount; fdex++)
                {
                    string cardno = this.studentGrid.Rows[fdex].Cells["xs_sfzh"].Value.ToString().Replace(":", "");
                    if (cardno != string.Empty)
                    {
                        nodex++;
                        if (cardno.Replace("\r", "").Substring(0, 6) == "370703")
                        {
                            dex++;
                        }
                        else if (cardno.Replace("\r", "").Substring(0, 6) == "370785")
                        {
                            dex++;
                        }
                    }
                }
                // When no row has an ID, both counts are 0 and 0f/0 is NaN. NaN compares false, so
                // the roster is treated as unlicensed.
                if ((float)dex / nodex > 0.8f)
                {
                    licenseMenuItem.Enabled = false;
                    licenseMenuItem.Text = "去授权";
                    return true;
                }
                licenseMenuItem.Enabled = true;
                licenseMenuItem.Text = "去授权";
            }
            return false;
        }

        /// <summary>
        /// 打开花名册
        /// </summary>
        private void importMenuItem_Click(object sender, EventArgs e)
        {

            if (this.rosterOpenDialog.ShowDialog() == DialogResult.OK)
            {
                rosterFilePath = this.rosterOpenDialog.FileName;
                //根据文件后缀选择读取EXCEL还是CSV
                if (Path.GetExtension(rosterFilePath).ToLower() == ".xls")
                {
                    string strConn = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + rosterFilePath + ";Extended Properties=Excel 8.0";
                    OleDbConnection dbconn = new OleDbConnection(strConn);
                    try
                    {
                        dbconn.Open();
                        // Lists the workbook's sheets. Column 2 of the schema rows is the table
                        // name, for example "代数系统必修花名册$", which may also appear in quotes.
                        DataTable dt = dbconn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                        bool ishm = false;
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            string name = dt.Rows[i][2].ToString().Trim();
                            if (name.IndexOf("FilterDatabase") == -1)
                            {
                                // Entries containing FilterDatabase are skipped; the rest are
                                // compared with the required sheet name after removing "$" and
                                // quotes.
                                if (dt.Rows[i][2].ToString().Trim().Replace("$", "").Replace("'", "") == "代数系统必修花名册")
                                {
                                    ishm = true;
                                }
                            }
                        }
                        if (!ishm)
                        {
                            MessageBox.Show("此Excel文件非规范模板数据，请选择正确的花名册!", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            // The sheet is read once as a check and read again for binding, so a
                            // read failure reported by ReadExcel leaves the grid unchanged.
                            if (ReadExcel(rosterFilePath, "代数系统必修花名册") != null)
                            {
                                //对DATAGRID进行初始化
                                this.studentGrid.DataSource = this.ReadExcel(rosterFilePath, "代数系统必修花名册").Tables["datas"];
                                // Widths for six columns: the five roster columns plus "zt". A
                                // sheet with fewer columns throws here, and the catch below
                                // reports it.
                                this.studentGrid.Columns[0].Width = 80;
                                this.studentGrid.Columns[1].Width = 70;
                                this.studentGrid.Columns[2].Width = 40;
                                this.studentGrid.Columns[3].Width = 60;
                                this.studentGrid.Columns[4].Width = 120;
                                this.studentGrid.Columns[5].Width = 40;

                                // Sorting is disabled so that row indexes stay in file order,
                                // which the row-limit rule and Previous/Next navigation rely on.
                                for (int findex = 0; findex < this.studentGrid.Columns.Count; findex++)
                                {
                                    this.studentGrid.Columns[findex].SortMode = DataGridViewColumnSortMode.NotSortable;
                                }
                                if (this.studentGrid.RowCount > 0)
                                {
                                    this.studentGrid.Rows[0].Selected = true;
                                }
                                // pendingCount must be zero before RefreshCollectStatus counts.
                                // The license is then re-checked, with the roster's ID share as a
                                // fallback.
                                this.pendingCount = 0;
                                this.RefreshCollectStatus();
                                this.reg_ok = this.IsRegistered();
                                //是否注册
                                if (!reg_ok)
                                {
                                    reg_ok = this.IsRegionLicensed();
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    dbconn.Close();
                }
                if (Path.GetExtension(rosterFilePath).ToLower() == ".csv")
                {
                    string[] colist = { "xs_dymc", "xs_xh", "xs_xm", "xs_xb", "xs_sfzh" };
                    DataTable dttemp = OpenCSV(rosterFilePath);
                    string dtstr = "";
                    bool missing = false;
                    // Joins the kept header names with commas so each required name can be
                    // searched for. OpenCSV has already dropped headers it does not recognise.
                    for (int i = 0; i < dttemp.Columns.Count; i++)
                    {
                        dtstr = dtstr + dttemp.Columns[i].ToString() + ",";
                    }
                    for (int i = 0; i < colist.Length; i++)
                    {
                        if (dtstr.IndexOf(colist[i]) == -1)
                        {

                            MessageBox.Show("导入的花名册中缺少列：" + colist[i] + "(必传列：" + colist[i] + ")。请从姓名、性别、学号、班级、身份证照片名称这几个列中选择相应的数据列后再导入的采集.CSV后缀的花名册。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            missing = true;
                        }
                    }
                    if (!missing)
                    {

                        // Fixes the display order. For a five-column file, the moves yield
                        // xs_dymc, xs_xm, xs_xb, xs_xh, xs_sfzh, so "zt" lands at index 5 and
                        // matches the widths set below.
                        dttemp.Columns["xs_dymc"].SetOrdinal(0);
                        dttemp.Columns["xs_xm"].SetOrdinal(1);
                        dttemp.Columns["xs_xb"].SetOrdinal(2);
                        dttemp.Columns["xs_sfzh"].SetOrdinal(4);
                        dttemp.Columns["xs_xh"].SetOrdinal(3);
                        //新建状态列并添加到datatable中
                        DataColumn dc = new DataColumn("zt");
                        dttemp.Columns.Add(dc);

                        for (int i = 0; i < dttemp.Rows.Count; i++)
                        {
                            DataRow dr = dttemp.Rows[i];
                            // Student numbers that arrive in scientific-notation form are
                            // rewritten before binding; see NormalizeStudentNo.
                            dr["xs_xh"] = NormalizeStudentNo(dr["xs_xh"].ToString());
                        }
                        // With no sort or filter on the view, ToTable yields a fresh table with
                        // the same rows and columns.
                        dttemp = dttemp.DefaultView.ToTable();
                        //对DATAGRID进行初始化
                        this.studentGrid.DataSource = dttemp;
                        this.studentGrid.Columns[0].Width = 80;
                        this.studentGrid.Columns[1].Width = 70;
                        this.studentGrid.Columns[2].Width = 40;
                        this.studentGrid.Columns[3].Width = 60;
                        this.studentGrid.Columns[4].Width = 120;
                        this.studentGrid.Columns[5].Width = 40;
                        if (this.studentGrid.RowCount > 0)
                        {
                            this.studentGrid.Rows[0].Selected = true;
                        }
                        for (int findex = 0; findex < this.studentGrid.Columns.Count; findex++)
                        {
                            this.studentGrid.Columns[findex].SortMode = DataGridViewColumnSortMode.NotSortable;
                        }
                        this.pendingCount = 0;
                        this.RefreshCollectStatus();
                        this.reg_ok = this.IsRegistered();
                        //是否注册
                        if (!reg_ok)
                        {
                            reg_ok = this.IsRegionLicensed();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 组合下拉菜单选择事件（换绑摄像头）
        /// </summary>
        private void cameraComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The placeholder text means no camera exists. Otherwise the running preview is
            // stopped before its device object is replaced.
            if (this.cameraComboBox.Text != "" && this.cameraComboBox.Text != "没有可用的摄像头")
            {
                //结束预览
                this.videoPlayer.SignalToStop();
                this.videoPlayer.WaitForStop();
                //重建摄像头并载入分辨率列表
                this.CreateVideoDevice();
            }
        }
        /// <summary>
        /// 帮助
        /// </summary>
        private void helpMenuItem_Click(object sender, EventArgs e)
        {
            // Shows fixed usage notes only; no state changes.
            MessageBox.Show("1、请检查摄像头连接状态；" + Environment.NewLine + "2、请勿将采集软件运行在QQ共享桌面上；" + Environment.NewLine + "3、如界面显示异常可调整分辨率重新启动界面。", "使用说明", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// 摄像头分辨率改变
        /// </summary>
        private void resolutionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1 occurs when LoadResolutions clears the list. The preview is stopped because
            // the resolution has to be set before videoPlayer starts.
            if (resolutionComboBox.SelectedIndex != -1)
            {
                //结束预览
                this.videoPlayer.SignalToStop();
                this.videoPlayer.WaitForStop();
                videoDevice.VideoResolution = this.videoDevice.VideoCapabilities[resolutionComboBox.SelectedIndex];
                string size = resolutionComboBox.Text.Replace("\n", "");
                double frameWidth = Convert.ToDouble(size.Split('x')[0]);
                double frameHeight = Convert.ToDouble(size.Split('x')[1]);
                // Keeps the 240-pixel height and sets the width to the frame's aspect. For
                // example, 1280x720 gives 240*1280/720 = 426.67, rounded to 427. Because photoBox
                // gets the same aspect, the band offsets in TakePhoto are about zero for camera
                // frames.
                videoPlayer.Width = Convert.ToInt32(videoPlayer.Height * frameWidth / frameHeight);

                photoBox.Width = Convert.ToInt32(photoBox.Height * frameWidth / frameHeight);

                videoPlayer.VideoSource = videoDevice;
                videoPlayer.Start();
            }
        }

        /// <summary>
        /// 读取CSV文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static DataTable OpenCSV(string filePath)
        {
            // Splits lines on plain commas, with no quote handling. Only columns whose header
            // appears within strxs are kept, in file order. strIndexes records the kept positions
            // as ",i," so that membership is exact: ",1," never matches inside ",11,". Example:
            // header "xs_xh,备注,xs_xm" keeps 0 and 2 and gives ",0,2,".
            Encoding encoding = GetEncoding(filePath);
            DataTable dt = new DataTable();
            FileStream fs = new FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            StreamReader sr = new StreamReader(fs, encoding);
            string strxs = "xs_xb,xs_xm,xs_xh,xs_sfzh,xs_dymc";
            string strIndexes = ",";
            string strLine = "";
            string[] tableHead = null;
            string[] aryLine = null;
            int columnCount = 0;
            bool IsFirst = true;
            //行的字段数少于表头时会抛出异常，文件也要关闭
            try
            {
                while ((strLine = sr.ReadLine()) != null)
                {

                    if (IsFirst == true)
                    {
                        tableHead = strLine.Split(',');
                        IsFirst = false;
                        columnCount = tableHead.Length;
                        //创建列
                        for (int i = 0; i < columnCount; i++)
                        {
                            if (strxs.IndexOf(tableHead[i]) != -1)
                            {
                                strIndexes = strIndexes + i.ToString() + ",";
                                DataColumn dc = new DataColumn(tableHead[i]);
                                dt.Columns.Add(dc);
                            }

                        }

                    }
                    else
                    {
                        aryLine = strLine.Split(',');
                        DataRow dr = dt.NewRow();
                        int colIndex = 0;
                        for (int j = 0; j < columnCount; j++)
                        {
                            if (strIndexes.IndexOf("," + j.ToString() + ",") != -1)
                            {
                                // Kept fields are written in order into the new row, with stray CR
                                // and LF removed.
                                dr[colIndex] = aryLine[j].Replace("\r", "").Replace("\n", "");
                                colIndex++;
                            }

                        }
                        dt.Rows.Add(dr);
                    }
                }
            }
            finally
            {
                sr.Close();
                fs.Close();
            }
            return dt;
        }
        /// <summary>
        /// 给定文件的路径，读取文件的二进制数据，判断文件的编码类型
        /// </summary>
        /// <param name="FILE_NAME">文件路径</param>
        /// <returns>文件的编码类型</returns>
        public static System.Text.Encoding GetEncoding(string FILE_NAME)
        {
            // Opens the file separately for detection, then closes it so OpenCSV can reopen it
            // from the start.
            FileStream fs = new FileStream(FILE_NAME, FileMode.Open, FileAccess.Read);
            Encoding r = GetEncoding(fs);
            fs.Close();
            return r;
        }
        /// <summary>
        /// 通过给定的文件流，判断文件的编码类型
        /// </summary>
        /// <param name="fs">文件流</param>
        /// <returns>文件的编码类型</returns>
        public static System.Text.Encoding GetEncoding(FileStream fs)
        {
            // Falls back to the system ANSI code page. The whole file is scanned by IsUTF8Bytes
            // first, so pure ASCII and an empty file both count as UTF-8. The UTF-16 branches also
            // require a specific third byte, so other UTF-16 files stay on the default.
            Encoding reVal = Encoding.Default;

            BinaryReader r = new BinaryReader(fs, System.Text.Encoding.Default);
            int i;
            // A length beyond the int range leaves i at 0, so nothing is read.
            int.TryParse(fs.Length.ToString(), out i);
            byte[] ss = r.ReadBytes(i);
            if (IsUTF8Bytes(ss) || (ss[0] == 0xEF && ss[1] == 0xBB && ss[2] == 0xBF))
            {
                reVal = Encoding.UTF8;
            }
            else if (ss[0] == 0xFE && ss[1] == 0xFF && ss[2] == 0x00)
            {
                reVal = Encoding.BigEndianUnicode;
            }
            else if (ss[0] == 0xFF && ss[1] == 0xFE && ss[2] == 0x41)
            {
                reVal = Encoding.Unicode;
            }
            r.Close();
            return reVal;
        }


        /// <summary>
        /// 判断是否是不带 BOM 的 UTF8 格式
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private static bool IsUTF8Bytes(byte[] data)
        {
            // Checks the UTF-8 structure. A lead byte's count of leading 1 bits gives its sequence
            // length and must be 2 to 6, and each following byte must look like 10xxxxxx. Example:
            // E4 B8 AD passes. GBK bytes D6 D0 fail, because D6 announces two bytes but D0 starts
            // with 11. A sequence cut off at the end of the data throws.
            int charByteCounter = 1; //计算当前正分析的字符应还有的字节数
            byte curByte; //当前分析的字节.
            for (int i = 0; i < data.Length; i++)
            {
                curByte = data[i];
                if (charByteCounter == 1)
                {
                    if (curByte >= 0x80)
                    {
                        //判断当前
                        while (((curByte <<= 1) & 0x80) != 0)
                        {
                            charByteCounter++;
                        }
                        //标记位首位若为非0 则至少以2个1开始 如:110XXXXX...........1111110X  
                        if (charByteCounter == 1 || charByteCounter > 6)
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    //若是UTF-8 此时第一位必须为1
                    if ((curByte & 0xC0) != 0x80)
                    {
                        return false;
                    }
                    charByteCounter--;
                }
            }
            if (charByteCounter > 1)
            {
                throw new Exception("非预期的byte格式");
            }
            return true;

        }
        /// <summary>
        /// 单独学号处理
        /// </summary>
        private string NormalizeStudentNo(string sno)
        {
            // Only values longer than 8 characters that contain "E" and "+" and no "." are
            // rewritten. For 9 characters, the result is characters 2–5, then the first two
            // characters mapped by MapCategoryCode, then "0", then the character at index 7. For
            // 10 characters, the "0" is dropped and characters 7–8 are used.
            string str = sno;
            if (sno.Length > 8 && sno.IndexOf("E") != -1 && sno.IndexOf("+") != -1 && sno.IndexOf(".") == -1)
            {
                if (str.Length == 9)
                {
                    str = sno.Substring(2, 4) + MapCategoryCode(sno.Substring(0, 2)) + "0" + sno.Substring(7, sno.Length - 8);
                }
                if (str.Length == 10)
                {
                    str = sno.Substring(2, 4) + MapCategoryCode(sno.Substring(0, 2)) + sno.Substring(7, sno.Length - 8);
                }
            }
            return str;
        }

        /// <summary>
        /// 学科门类代码转换
        /// </summary>
        private string MapCategoryCode(string mid)
        {
            // Maps "10", "20" and "30" to "01", "02" and "03". Any other input gives an empty
            // string, which shortens the number NormalizeStudentNo builds.
            string xmid = "";
            if (mid == "10")
            {
                xmid = "01";
            }
            if (mid == "20")
            {
                xmid = "02";
            }
            if (mid == "30")
            {
                xmid = "03";
            }
            return xmid;
        }
    }
}
