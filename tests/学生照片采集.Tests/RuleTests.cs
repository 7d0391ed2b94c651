/*
 * Tests the roster, encoding, student-number, licensing, cropping and save rules of `Form1`.
 * Static helpers are called straight through `CallOn` with a type. Whole flows run through the
 * base class: `Start` opens the window, `Import` loads a roster, and `Answer` runs an action and
 * replies to each dialog that appears. Each test asserts on the dialog texts returned, on private
 * fields and controls read by name, and on files written under the startup path.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace 学生照片采集.Tests
{
    /// <summary>
    /// 各项任务所依赖的规则、分支与出错路径
    /// </summary>
    public class RuleTests : Ui
    {
        [Fact]
        public void OpenCSV只取xs列并按文件顺序()
        {
            DataTable t = (DataTable)CallOn(typeof(Form1), "OpenCSV", Roster(Student(1)));
            // The roster header written by `Roster` has a `bz` column between name and sex; the
            // expected list drops it and keeps the other columns in file order.
            Assert.Equal(new[] { "xs_xh", "xs_xm", "xs_xb", "xs_dymc", "xs_sfzh" }, t.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new object[] { "20230101", "学生1", "男", "高一1班", "110101200801010001" }, t.Rows[0].ItemArray);
        }

        [Fact]
        public void GetEncoding识别UTF8与默认编码()
        {
            string file = TempFile(".csv");
            // Each call overwrites the same temp file, so the three detections below are
            // independent of each other.
            Func<byte[], Encoding> detect = bytes => { File.WriteAllBytes(file, bytes); return (Encoding)CallOn(typeof(Form1), "GetEncoding", file); };
            byte[] utf8 = Encoding.UTF8.GetBytes("xs_xm\r\n张三");
            // `Assert.Same` checks the exact `Encoding.UTF8` instance, both without and with the
            // byte order mark.
            Assert.Same(Encoding.UTF8, detect(utf8));
            Assert.Same(Encoding.UTF8, detect(Encoding.UTF8.GetPreamble().Concat(utf8).ToArray()));
            //GBK编码的“张三”
            Assert.Same(Encoding.Default, detect(new byte[] { 0xD5, 0xC5, 0xC8, 0xFD }));
        }

        [Fact]
        public void 学号E加形式按长度转换()
        {
            // Only instance methods are called here, so the form is constructed but never shown;
            // `Dispose` still closes it.
            form = new Form1();
            Assert.Equal("20230105", Call("NormalizeStudentNo", "102023E5+"));
            Assert.Equal("20230212", Call("NormalizeStudentNo", "202023E12+"));
            // A value in ordinary scientific notation is returned unchanged; only the trailing
            // "E…+" forms are rewritten.
            Assert.Equal("1.02023E+11", Call("NormalizeStudentNo", "1.02023E+11"));
            Assert.Equal("", Call("MapCategoryCode", "40"));
        }

        [Fact]
        public void 花名册身份证号超过八成属于授权地区才授权()
        {
            Start();
            ToolStripMenuItem license = Get<ToolStripMenuItem>("licenseMenuItem");
            // Four numbers start with the authorised prefixes, one does not and one is empty, so 4
            // of 5 counted numbers match.
            string[] rows = { "20230101,甲,男,1班,370703200801010001", "20230102,乙,男,1班,370785200801010002", "20230103,丙,男,1班,370703200801010003",
                "20230104,丁,男,1班,370785200801010004", "20230105,戊,男,1班,110101200801010005", "20230106,己,男,1班," };
            //4/5 = 80%（空号不计）
            Import(Roster(rows));
            // Exactly 80% is not enough: the flag stays false and the license menu stays enabled.
            Assert.False(Get<bool>("reg_ok"));
            Assert.True(license.Enabled);
            //5/6 > 80%
            Import(Roster(rows.Concat(new[] { "20230107,庚,男,1班,370703200801010007" }).ToArray()));
            // Adding a seventh student with a matching number gives 5 of 6, about 83%, which
            // licenses the program and disables the menu.
            Assert.True(Get<bool>("reg_ok"));
            Assert.False(license.Enabled);
        }

        [Fact]
        public void CropPhoto起点越界为空_越界宽高截断()
        {
            using (Bitmap b = new Bitmap(100, 80))
            {
                using (Graphics g = Graphics.FromImage(b))
                {
                    g.Clear(Color.Blue);
                }
                // A start x equal to the width (100) or a start y equal to the height (80) lies
                // outside the bitmap and yields null instead of an image.
                Assert.Null(CallOn(typeof(Form1), "CropPhoto", b, 100, 0, 10, 10, 26, 32, 254f));
                Assert.Null(CallOn(typeof(Form1), "CropPhoto", b, 0, 80, 10, 10, 26, 32, 254f));
                //截断为10x10的蓝色区域：未截断时右下部分为黑色
                using (Bitmap crop = (Bitmap)CallOn(typeof(Form1), "CropPhoto", b, 90, 70, 50, 50, 26, 32, 254f))
                {
                    // A 50x50 request from (90,70) is cut to the 10x10 blue corner, scaled to the
                    // requested 26x32 and stamped with 254 dpi.
                    Assert.Equal(new Size(26, 32), crop.Size);
                    Assert.Equal(254f, crop.HorizontalResolution);
                    Assert.Equal(Color.Blue.ToArgb(), crop.GetPixel(20, 24).ToArgb());
                }
            }
        }

        [Fact]
        public void 选508dpi保存520x640()
        {
            Start();
            Import(Roster(Student(1)));
            // Checking the radio button updates `photo_dpi` through its event, which the next
            // assert confirms.
            Get<RadioButton>("dpi508RadioButton").Checked = true;
            Assert.Equal(508f, form.photo_dpi);
            Get<PictureBox>("photoBox").Image = new Bitmap(640, 480);
            // The single confirmation after saving is accepted; the photo lands at the path built
            // by `PhotoPath`.
            Answer(() => Call("TakePhoto"), Ok);
            using (Image image = Image.FromFile(PhotoPath("学生照片", "高一1班", "20230101", "110101200801010001")))
            {
                Assert.Equal(new Size(520, 640), image.Size);
            }
        }

        [Fact]
        public void 配置文件长度不符不算授权()
        {
            // The configuration file is written before `Start`, so it exists when the form is
            // constructed.
            File.WriteAllText(Application.StartupPath + "\\学生照片采集配置.txt", "ABCD");
            Start();
            Assert.False(Get<bool>("reg_ok"));
            Assert.Equal("去授权", Get<ToolStripMenuItem>("licenseMenuItem").Text);
        }

        [Fact]
        public void 保存照片前的检查()
        {
            string old = PhotoPath("学生照片", "高一1班", "20230103", "110101200801010003");
            File.WriteAllText(old, "旧照片");
            Start();
            // Row 0 has an empty class field, row 1 a six-digit student number, and row 2 is the
            // student whose photo already exists.
            Import(Roster("20230101,学生1,男,,110101200801010001", "202301,学生2,女,高一1班,110101200801010002", Student(3)));
            PictureBox box = Get<PictureBox>("photoBox");
            // Selects exactly one row, loads a fresh image, saves, and requires exactly one dialog
            // (`Single` throws otherwise).
            Func<int, Action<Form>, string> save = (row, answer) =>
            {
                Grid.ClearSelection();
                Grid.Rows[row].Selected = true;
                box.Image = new Bitmap(640, 480);
                return Answer(() => Call("TakePhoto"), answer).Single();
            };
            Assert.Equal("错误|学号为空，无法保存照片！请关闭界面检查问题。", save(0, Ok));
            Assert.StartsWith("错误|不符合学号规则", save(1, Ok));
            // Answering No to the overwrite prompt keeps the old file and clears the picture box.
            Assert.Equal("提示|照片已存在，要覆盖原始照片吗？", save(2, Result(DialogResult.No)));
            Assert.Equal("旧照片", File.ReadAllText(old));
            Assert.Null(box.Image);
            // The existing photo counts as collected, so one of the three is done and two remain.
            Assert.Equal(" 尚有2名学生未采集，已采集1人。", Get<Label>("countLabel").Text);
            //没有摄像头
            Assert.StartsWith("错误！|摄像头不可用！", Answer(() => Get<Button>("startButton").PerformClick(), Ok).Single());
        }

        [Fact]
        public void 花名册缺列时报出列名()
        {
            string csv = TempFile(".csv");
            // The header lacks `xs_sfzh`, so the import stops with an error naming it and the grid
            // stays unbound.
            File.WriteAllText(csv, "xs_xh,xs_xm,xs_xb,xs_dymc\r\n20230101,学生1,男,高一1班\r\n");
            Start();
            Assert.StartsWith("错误|导入的花名册中缺少列：xs_sfzh(", Import(csv, Ok).Single());
            Assert.Null(Grid.DataSource);
        }

        [Fact]
        public void 未授权时选第六名学生弹出注册窗口()
        {
            Start();
            Import(Roster(Enumerable.Range(1, 6).Select(n => Student(n)).ToArray()));
            // Clicking row 0 selects the first student; each Next click then moves one student on.
            Call("studentGrid_CellClick", Grid, new DataGridViewCellEventArgs(0, 0));
            Button next = Get<Button>("nextButton");
            // Four clicks reach student 5 without any dialog, so the first five students need no
            // license.
            Assert.Empty(Answer(() => { for (int i = 0; i < 4; i++) next.PerformClick(); }));
            Assert.Contains("学生5", Get<RichTextBox>("statusTextBox").Text);
            // The fifth click opens the registration window, which has no message text; cancelling
            // it leaves student 6 unshown.
            Assert.Equal("去授权|", Answer(() => next.PerformClick(), Result(DialogResult.Cancel)).Single());
            Assert.DoesNotContain("学生6", Get<RichTextBox>("statusTextBox").Text);
        }
    }
}
