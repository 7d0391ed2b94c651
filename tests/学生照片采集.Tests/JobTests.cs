using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AForge.Controls;
using AForge.Video.DirectShow;
using Xunit;

namespace 学生照片采集.Tests
{
    /// <summary>
    /// 每项任务（shared/JOBS.md）一个测试；任务3（XLS）与10（资源管理器）需要Windows
    /// </summary>
    public class JobTests : Ui
    {
        [Fact]
        public void 任务1_启动()
        {
            Start();
            Assert.Equal("学生照片采集", form.Text);
            Assert.StartsWith("欢迎贵校使用本采集软件！", Get<RichTextBox>("statusTextBox").Text);
            // Without camera: true no video device is expected, so the camera list shows this
            // placeholder.
            Assert.Equal("没有可用的摄像头", Get<ComboBox>("cameraComboBox").Text);
            ToolStripMenuItem license = Get<ToolStripMenuItem>("licenseMenuItem");
            Assert.Equal("去授权", license.Text);
            Assert.True(license.Enabled);
        }

        [Fact]
        public void 任务2_导入CSV花名册()
        {
            Start();
            //二班无身份证号的学生已有照片
            string done = Application.StartupPath + "\\学生照片\\高一2班\\\\高一2班-20230102-学生2.jpg";
            // An empty file is enough: the row is expected to read 已采集 just because a file exists
            // at the class-number-name path used for students without an ID number.
            File.WriteAllText(done, "");
            Assert.Empty(Import(Roster(Student(1), "20230102,学生2,女,高一2班,", "102023E5+,学生3,男,高一1班,110101200801010003")));
            DataGridView g = Grid;
            Assert.Equal(new[] { "xs_dymc", "xs_xm", "xs_xb", "xs_xh", "xs_sfzh", "zt" }, g.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
            Assert.Equal("学生1", Cell(g, 0, "xs_xm"));
            Assert.Equal("20230105", Cell(g, 2, "xs_xh"));
            Assert.Equal(new[] { "未采集", "已采集", "未采集" }, g.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["zt"].Value));
            // Three rows, one with an existing photo, give 2 uncollected and 1 collected.
            Assert.Equal(" 尚有2名学生未采集，已采集1人。", Get<Label>("countLabel").Text);
            Assert.False(Get<bool>("reg_ok"));
        }

        [Fact]
        public void 任务4_逐条浏览花名册()
        {
            Start();
            Import(Roster(Student(1), Student(2), Student(3), Student(4), Student(5)));
            DataGridView g = Grid;
            Assert.Contains("姓名：学生1，性别：男", Get<RichTextBox>("statusTextBox").Text);
            Assert.True(Get<Button>("startButton").Enabled && Get<Button>("compareButton").Enabled);
            //用鼠标点第二名学生的姓名格
            Rectangle cell = g.GetCellDisplayRectangle(1, 1, false);
            // Column 1 is xs_xm and row 1 the second student; the +5 offset lands inside the cell,
            // and OnMouseDown/OnMouseUp are invoked directly so the grid sees a click without real
            // input.
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 5, cell.Y + 5, 0);
            CallOn(g, "OnMouseDown", click);
            CallOn(g, "OnMouseUp", click);
            Assert.Contains("姓名：学生2，性别：女", Get<RichTextBox>("statusTextBox").Text);
            Button previous = Get<Button>("previousButton");
            Assert.True(previous.Enabled && Get<Button>("nextButton").Enabled);
            Get<Button>("nextButton").PerformClick();
            Assert.Equal(2, g.SelectedRows[0].Index);
            // Insert moves forward like Next (row 2 to 3) and Delete moves back like Previous (3
            // to 2), so the Previous click then lands on row 1.
            Call("Form1_KeyDown", form, new KeyEventArgs(Keys.Insert));
            Assert.Equal(3, g.SelectedRows[0].Index);
            Call("Form1_KeyDown", form, new KeyEventArgs(Keys.Delete));
            previous.PerformClick();
            Assert.Equal(1, g.SelectedRows[0].Index);
            // Setting the search text alone selects the matching row and no other.
            Get<TextBox>("searchTextBox").Text = "学生4";
            Assert.Equal(new[] { 3 }, g.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index));
            //选中行的行头画出序号
            using (Bitmap header = new Bitmap(40, 23))
            using (Graphics graphics = Graphics.FromImage(header))
            {
                graphics.Clear(Color.Black);
                Rectangle bounds = new Rectangle(0, 0, 40, 23);
                Call("studentGrid_RowPostPaint", g, new DataGridViewRowPostPaintEventArgs(g, graphics, bounds, bounds, 3, DataGridViewElementStates.Selected, "", new DataGridViewCellStyle(), false, false));
                // Only checks that some pixel differs from the black fill, not which number was
                // drawn.
                Assert.Contains(Enumerable.Range(0, 40 * 23), i => header.GetPixel(i % 40, i / 40).ToArgb() != Color.Black.ToArgb());
            }
            //查找选中首末行后按钮仍可用：下一条、上一条停在原行
            Get<TextBox>("searchTextBox").Text = "学生5";
            Get<Button>("nextButton").PerformClick();
            Assert.Equal(4, g.SelectedRows[0].Index);
            Get<TextBox>("searchTextBox").Text = "学生1";
            previous.PerformClick();
            Assert.Equal(0, g.SelectedRows[0].Index);
        }

        [Fact]
        public void 任务5_摄像头预览()
        {
            Start(camera: true);
            Assert.Equal("替身摄像头", Get<ComboBox>("cameraComboBox").Text);
            VideoCaptureDevice device = Get<VideoCaptureDevice>("videoDevice");
            ComboBox resolutions = Get<ComboBox>("resolutionComboBox");
            Assert.Equal(device.VideoCapabilities.Length, resolutions.Items.Count);
            // 640x480 is the second capability, so the form must choose it rather than keep the
            // list's first entry.
            Assert.Equal("640x480", resolutions.Text);
            VideoSourcePlayer player = Get<VideoSourcePlayer>("videoPlayer");
            // Integer 4:3 ratio, e.g. a player 240 pixels high must be 320 wide.
            Assert.Equal(player.Height * 4 / 3, player.Width);
            Assert.Same(device, player.VideoSource);
            Size size = Size.Empty;
            // The handler runs on the capture thread; WaitFor polls until the first frame's size
            // arrives, and 640x480 shows the chosen resolution reached the device.
            device.NewFrame += (s, e) => size = e.Frame.Size;
            WaitFor(() => size != Size.Empty);
            Assert.Equal(new Size(640, 480), size);
        }

        [Fact]
        public void 任务6_拍照保存()
        {
            Start(camera: true);
            Import(Roster(Student(1), Student(2), "20230103,学生3,男,高一1班,"));
            Button start = Get<Button>("startButton");
            string shown = null;
            //新帧在采集线程上到达，界面控件只能在界面线程上设置；连点两次只挂一个新帧处理
            Control.CheckForIllegalCrossThreadCalls = true;
            var dialogs = Answer(() =>
            {
                start.PerformClick();
                start.PerformClick();
                // Only delegates whose Target is the form are counted, so handlers added by the
                // player or by tests do not matter.
                Assert.Single(Get<AForge.Video.NewFrameEventHandler>(Get<VideoCaptureDevice>("videoDevice"), "NewFrame").GetInvocationList(), d => d.Target == form);
                // Saving the first student moves the selection to row 1, which marks the capture
                // as finished.
                WaitFor(() => Grid.SelectedRows.Count > 0 && Grid.SelectedRows[0].Index == 1);
            }, f => { shown = Shown(f); Ok(f); });
            // The capture opens one dialog, the photo window titled 照片已采集, whose labels and
            // 260x320 image Shown reports.
            Assert.Equal("照片已采集|", dialogs.Single());
            Assert.Equal("姓名：学生1,性别：男,{Width=260, Height=320}", shown);
            using (Image image = Image.FromFile(PhotoPath("学生照片", "高一1班", "20230101", "110101200801010001")))
            {
                Assert.Equal(new Size(260, 320), image.Size);
                //dpi：libgdiplus 不把分辨率写入JPEG，见 RuleTests 中 CropPhoto 的结果
                Assert.Equal(ImageFormat.Jpeg.Guid, image.RawFormat.Guid);
            }
            // A copy is also expected under 旧照, named with the student's name instead of the ID
            // number.
            Assert.True(File.Exists(PhotoPath("旧照", "高一1班", "20230101", "学生1")));
            Assert.Equal("已采集", Cell(Grid, 0, "zt"));
            Assert.Equal(" 尚有2名学生未采集，已采集1人。", Get<Label>("countLabel").Text);

            //最后一名（无身份证号）：以班级-学号-姓名命名，随后显示采集完毕
            Grid.ClearSelection();
            Grid.Rows[2].Selected = true;
            Label hint = Get<Label>("hintLabel");
            // Capturing the last row ends when hintLabel starts with 本频道; row 1 is still
            // uncollected, yet the status then reports completion and Start is disabled.
            Answer(() => { start.PerformClick(); WaitFor(() => hint.Text.StartsWith("本频道")); }, Ok);
            Assert.True(File.Exists(Application.StartupPath + "\\学生照片\\高一1班\\\\高一1班-20230103-学生3.jpg"));
            Assert.Equal("恭喜你！本通道学生照片已采集完毕。", Get<RichTextBox>("statusTextBox").Text);
            Assert.False(start.Enabled);
        }

        [Fact]
        public void 任务7_人证比对()
        {
            string picture = TempFile(".jpg");
            using (Bitmap b = new Bitmap(480, 640))
            {
                // A blank 480x640 picture, larger than the 260x320 output, so the saved size shows
                // a crop rather than a copy.
                b.Save(picture, ImageFormat.Jpeg);
            }
            Start();
            Import(Roster(Student(1)));
            Answer(() => Get<Button>("compareButton").PerformClick(), f =>
            {
                // The picker's file dialog gets a name before Choose is clicked; OK returns it to
                // Form1, and Ok answers the dialog that follows.
                Get<OpenFileDialog>(f, "imageOpenDialog").FileName = picture;
                Get<Button>(f, "chooseButton").PerformClick();
                Get<Button>(f, "okButton").PerformClick();
            }, Ok);
            // photoBox keeps the picked image at its own 480x640 size, while the saved file below
            // is 260x320.
            Assert.Equal(new Size(480, 640), Get<PictureBox>("photoBox").Image.Size);
            Assert.True(Get<RadioButton>("dpi508RadioButton").Enabled);
            Answer(() => Get<Button>("startButton").PerformClick(), Ok);
            using (Image image = Image.FromFile(PhotoPath("学生照片", "高一1班", "20230101", "110101200801010001")))
            {
                Assert.Equal(new Size(260, 320), image.Size);
            }
        }

        [Fact]
        public void 任务8_移动和调整红框()
        {
            Start();
            Func<Rectangle> crop = () => Get<Rectangle>("cropRect");
            Action<Keys> key = k => Call("ProcessCmdKey", new Message(), k);
            key(Keys.Right);
            key(Keys.Down);
            key(Keys.PageUp);
            Assert.Equal(new Rectangle(85, 27, 165, 203), crop());
            PictureBox box = Get<PictureBox>("photoBox");
            MouseEventArgs mouse = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
            Cursor.Position = box.PointToScreen(new Point(100, 100));
            // The events carry (0, 0), so the drag must come from Cursor.Position, set in screen
            // coordinates: moving from (100, 100) to (90, 95) shifts the box by (-10, -5), from
            // (85, 27) to (75, 22).
            Call("photoBox_MouseDown", box, mouse);
            Cursor.Position = box.PointToScreen(new Point(90, 95));
            Call("photoBox_MouseMove", box, mouse);
            Call("photoBox_MouseUp", box, mouse);
            Assert.Equal(new Point(75, 22), crop().Location);
            for (int i = 0; i < 100; i++)
            {
                key(Keys.Left);
                key(Keys.Down);
            }
            // A hundred Left and Down presses push the box to the edges: x stops at 0 and y at
            // box.Height - 203, so its bottom meets the picture box's bottom while the height
            // stays 203.
            Assert.Equal(new Point(0, box.Height - 203), crop().Location);
        }

        [Fact]
        public void 任务9_预览已采集照片()
        {
            Start();
            using (Bitmap b = new Bitmap(260, 320))
            {
                // The photo exists before import, so row 0 is already collected and the
                // double-click shows the saved file.
                b.Save(PhotoPath("学生照片", "高一1班", "20230101", "110101200801010001"), ImageFormat.Jpeg);
            }
            Import(Roster(Student(1)));
            string shown = null;
            var dialogs = Answer(() => Call("studentGrid_CellMouseDoubleClick", Grid, new DataGridViewCellMouseEventArgs(0, 0, 1, 1, new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0))),
                f => { shown = Shown(f); Ok(f); });
            Assert.Equal("已采集照片（在原路径打开删除照片可进行重新采集）|", dialogs.Single());
            Assert.Equal("姓名：学生1,性别：男,{Width=260, Height=320}", shown);
        }

        [Fact]
        public void 任务11_使用说明()
        {
            Start();
            var dialogs = Answer(() => Get<ToolStripMenuItem>("helpMenuItem").PerformClick(), Ok);
            Assert.StartsWith("使用说明|1、请检查摄像头连接状态；", dialogs.Single());
        }

        [Fact]
        public void 任务12_去授权拒绝错误注册码()
        {
            Start();
            string key = Convert.ToBase64String(new byte[128]);
            string code = null;
            var dialogs = Answer(() => Get<ToolStripMenuItem>("licenseMenuItem").PerformClick(), f =>
            {
                code = Get<TextBox>(f, "machineCodeTextBox").Text;
                Get<TextBox>(f, "keyTextBox").Text = key;
                Get<Button>(f, "registerButton").PerformClick();
            }, Ok);
            // Recomputed from Form1's own methods the same way RegistrationForm computes it.
            Assert.Equal((form.GetCpuID() + form.GetDiskVolumeSerialNumber()).GetHashCode().ToString(), code);
            // Two dialogs in order: the registration window itself, then the error box.
            Assert.Equal(new[] { "去授权|", "错误|注册码无效，请核对本机机器码后重新获取注册码。" }, dialogs);
            // The rejected key is still left in the Ininame file.
            Assert.Equal(key, File.ReadAllText(form.Ininame));
            Assert.False(Get<bool>("reg_ok"));
            // Form1's reg_ok stays false and the license menu stays enabled for another try.
            Assert.True(Get<ToolStripMenuItem>("licenseMenuItem").Enabled);
        }

        [Fact]
        public void 任务13_关闭窗口停止摄像头()
        {
            Start(camera: true);
            int frames = 0;
            // Interlocked, because the handler runs on the capture thread while the test thread
            // reads the count.
            Get<VideoCaptureDevice>("videoDevice").NewFrame += (s, e) => Interlocked.Increment(ref frames);
            WaitFor(() => frames > 0);
            form.Close();
            int closed = frames;
            Thread.Sleep(300);
            Assert.Equal(closed, frames);
        }
    }
}
