/*
 * Base for the UI tests. It starts `Form1` the way the program does, reaches private fields and
 * methods by reflection, and answers modal dialogs from a timer while an action runs. Each test
 * instance deletes the photo folders and configuration file when it is created and again in
 * `Dispose`. `Dispose` also closes the form, clears the camera environment variable and deletes
 * the temp files the test asked for. `Start` must come before any helper that reads `form`.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace 学生照片采集.Tests
{
    /// <summary>
    /// 测试基类：像 Program 一样启动主窗体，像用户一样操作并回答对话框；测试前后清除程序写下的照片与配置
    /// </summary>
    public abstract class Ui : IDisposable
    {
        /// <summary>
        /// Lets every reflective lookup reach private and static members as well as public ones.
        /// </summary>
        private const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        protected static readonly string Sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.jpg");
        protected Form1 form;
        /// <summary>
        /// Paths handed out by `TempFile`, deleted in `Dispose`.
        /// </summary>
        private readonly List<string> tempFiles = new List<string>();

        static Ui()
        {
            //界面线程上的异常让测试失败，而不是弹出异常窗口挂住
            Application.ThreadException += (s, e) => { throw new InvalidOperationException("界面线程异常", e.Exception); };
        }

        protected Ui()
        {
            // xUnit creates a new instance per test, so each test starts without photos or
            // configuration left by the previous one.
            Clean();
        }

        public void Dispose()
        {
            if (form != null && !form.IsDisposed)
            {
                form.Close();
                form.Dispose();
            }
            // Null removes the variable, so a later `Start` without a camera is not affected.
            Environment.SetEnvironmentVariable("STANDIN_CAMERA_PICTURE", null);
            Control.CheckForIllegalCrossThreadCalls = false;
            tempFiles.ForEach(File.Delete);
            Clean();
        }

        //程序的照片目录与配置文件（Mono下反斜杠是文件名的一部分，故按前缀删除）
        private static void Clean()
        {
            foreach (string name in new[] { "\\学生照片", "\\旧照", "\\学生照片采集配置.txt" })
            {
                string p = Application.StartupPath + name;
                // Matches by prefix, so any entry whose full name begins with the path is removed,
                // including names where the backslash is part of the file name.
                foreach (string e in Directory.GetFileSystemEntries(Path.GetDirectoryName(p)).Where(e => e.StartsWith(p)))
                {
                    if (Directory.Exists(e)) Directory.Delete(e, true); else File.Delete(e);
                }
            }
        }

        /// <summary>
        /// 启动主窗体；camera 为真时替身摄像头指向样例图片
        /// </summary>
        protected Form1 Start(bool camera = false)
        {
            // The variable is set before the form is constructed, so it is already in place when
            // the form starts.
            Environment.SetEnvironmentVariable("STANDIN_CAMERA_PICTURE", camera ? Sample : null);
            form = new Form1();
            form.Show();
            // Processes pending messages so the form's startup handlers have run before the test
            // continues.
            Application.DoEvents();
            return form;
        }

        protected T Get<T>(string name)
        {
            return Get<T>(form, name);
        }

        protected static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, All).GetValue(o);
        }

        protected object Call(string name, params object[] args)
        {
            return CallOn(form, name, args);
        }

        //按名称和实参类型调用私有方法
        protected static object CallOn(object o, string name, params object[] args)
        {
            // Passing a `Type` selects static methods; the call then uses a null target.
            Type t = o as Type ?? o.GetType();
            // Takes the first method with this name and argument count whose parameters all accept
            // the arguments; a null argument matches any parameter, and a by-ref parameter is
            // compared by its element type.
            MethodInfo m = t.GetMethods(All).First(x => x.Name == name && x.GetParameters().Length == args.Length
                && x.GetParameters().Zip(args, (p, a) => a == null || (p.ParameterType.GetElementType() ?? p.ParameterType).IsInstanceOfType(a)).All(ok => ok));
            try
            {
                return m.Invoke(o is Type ? null : o, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the inner exception, so tests see the method's own exception type
                // rather than the reflection wrapper.
                throw e.InnerException;
            }
        }

        protected DataGridView Grid
        {
            get { return Get<DataGridView>("studentGrid"); }
        }

        /// <summary>
        /// 等到条件成立，期间处理界面消息
        /// </summary>
        protected static void WaitFor(Func<bool> done, int ms = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!done())
            {
                // Fails the test once the deadline passes; until then it keeps pumping messages
                // every 10 ms.
                Assert.True(DateTime.Now < end, "等待超时");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// 执行操作；期间依次出现的对话框交给 answers 中的下一个应答（多出的以取消关闭）；返回各对话框的“标题|正文”
        /// </summary>
        protected static List<string> Answer(Action act, params Action<Form>[] answers)
        {
            List<string> seen = new List<string>();
            // Counts, for each dialog, how many timer ticks it has been visible, so each dialog is
            // answered once.
            Dictionary<Form, int> ticks = new Dictionary<Form, int>();
            int next = 0;
            // A Windows Forms timer ticks on the UI thread, including inside the message loop of a
            // modal dialog opened by `act`.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    // Forgets hidden forms, so a form that is shown again is counted from zero.
                    foreach (Form f in ticks.Keys.Where(f => !f.Visible).ToList())
                    {
                        ticks.Remove(f);
                    }
                    // Skips the main form, forms without a handle, and file dialogs whose
                    // directory listing has not finished.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.IsHandleCreated && !(f is Form1) && Listed(f)).ToList())
                    {
                        int n;
                        ticks.TryGetValue(f, out n);
                        ticks[f] = ++n;
                        //出现后隔两拍再作答，等窗口就绪
                        if (n != 3)
                        {
                            continue;
                        }
                        FieldInfo text = f.GetType().GetField("msgbox_text", All);
                        // Forms without a `msgbox_text` field are recorded with empty text, as in
                        // "去授权|".
                        seen.Add(f.Text + "|" + (text == null ? "" : text.GetValue(f)));
                        // Once the given answers run out, every further dialog is cancelled.
                        Action<Form> answer = next < answers.Length ? answers[next++] : Result(DialogResult.Cancel);
                        // `BeginInvoke` makes the answer run after the tick handler returns
                        // instead of from inside it.
                        f.BeginInvoke(new MethodInvoker(() => answer(f)));
                    }
                };
                timer.Start();
                // Runs synchronously; the timer is disposed as soon as `act` returns, so later
                // dialogs go unanswered.
                act();
            }
            return seen;
        }

        //Mono的文件对话框在后台线程列出目录，列完之前点“打开”会与之互相等待
        private static bool Listed(Control c)
        {
            // Searches the control tree depth-first; a tree without a file view counts as ready.
            foreach (Control child in c.Controls)
            {
                if (child.GetType().Name == "MWFFileView")
                {
                    Thread worker = Get<Thread>(Get<object>(child, "vfs"), "worker");
                    // Ready when the `vfs` worker thread is missing or has ended.
                    return worker == null || !worker.IsAlive;
                }
                if (!Listed(child))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Relies on the dialog having an accept button.
        /// </summary>
        protected static readonly Action<Form> Ok = f => f.AcceptButton.PerformClick();

        protected static Action<Form> Result(DialogResult r)
        {
            // Setting `DialogResult` closes a modal form with that result.
            return f => f.DialogResult = r;
        }

        /// <summary>
        /// 写一份CSV花名册（表头含一个非xs_列），每行为“学号,姓名,性别,班级,身份证号”
        /// </summary>
        protected string Roster(params string[] rows)
        {
            string path = TempFile(".csv");
            StringBuilder sb = new StringBuilder("xs_xh,xs_xm,bz,xs_xb,xs_dymc,xs_sfzh\r\n");
            foreach (string r in rows)
            {
                string[] c = r.Split(',');
                // Each row needs five comma-separated fields; a trailing comma gives an empty ID
                // number. "备注" fills the `bz` column.
                sb.Append(c[0] + "," + c[1] + ",备注," + c[2] + "," + c[3] + "," + c[4] + "\r\n");
            }
            // The `true` argument writes a UTF-8 byte order mark.
            File.WriteAllText(path, sb.ToString(), new UTF8Encoding(true));
            return path;
        }

        /// <summary>
        /// 测试结束时删除的临时文件名
        /// </summary>
        protected string TempFile(string extension)
        {
            // A GUID name keeps the files of different tests apart.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
            tempFiles.Add(path);
            return path;
        }

        /// <summary>
        /// 学生 n 号（身份证号不在授权地区）
        /// </summary>
        protected static string Student(int n, string cls = "高一1班")
        {
            // For n = 3 this gives student number "20230103", a male student and ID
            // "110101200801010003"; the number has eight digits only for n below 10.
            return "2023010" + n + ",学生" + n + "," + (n % 2 == 0 ? "女" : "男") + "," + cls + ",11010120080101" + n.ToString("0000");
        }

        /// <summary>
        /// 经“导入班级照片名单”打开花名册，返回出现的对话框
        /// </summary>
        protected List<string> Import(string csv, params Action<Form>[] answers)
        {
            // The file name is set first, so accepting the open dialog loads this roster.
            Get<OpenFileDialog>("rosterOpenDialog").FileName = csv;
            // The leading `Ok` accepts the open-file dialog; `Skip(1)` drops that dialog from the
            // result, leaving only the dialogs the import itself raised.
            return Answer(() => Get<ToolStripMenuItem>("importMenuItem").PerformClick(), new[] { Ok }.Concat(answers).ToArray()).Skip(1).ToList();
        }

        /// <summary>
        /// 学生照片的保存路径（班级\学号前4位\学号\身份证号.jpg）
        /// </summary>
        protected static string PhotoPath(string root, string cls, string xh, string name)
        {
            // For example, ("学生照片", "高一1班", "20230101", "110101200801010001") gives
            // `StartupPath\学生照片\高一1班\2023\20230101\110101200801010001.jpg`; the student number
            // needs at least four characters.
            return Application.StartupPath + "\\" + root + "\\" + cls + "\\" + xh.Substring(0, 4) + "\\" + xh + "\\" + name + ".jpg";
        }

        /// <summary>
        /// 照片窗口显示的姓名、性别和照片大小
        /// </summary>
        protected static string Shown(Form f)
        {
            // Needs an image in the photo box, otherwise reading its size throws.
            return Get<Label>(f, "nameLabel").Text + "," + Get<Label>(f, "sexLabel").Text + "," + Get<PictureBox>(f, "photoBox").Image.Size;
        }

        protected static string Cell(DataGridView g, int row, string col)
        {
            // The cell needs a non-null value.
            return g.Rows[row].Cells[col].Value.ToString();
        }
    }
}
