// AForge.NET 的替代品（仅为本程序编写，不是 AForge.NET 本身）：AForge.Video.DirectShow 中 Form1 用到的成员。
// 其中的 VideoCaptureDevice 是替身摄像头：本机没有摄像头，它从环境变量 STANDIN_CAMERA_PICTURE 指定的图片生成视频帧。
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Threading;
using AForge.Video;

namespace AForge.Video.DirectShow
{
    /// <summary>
    /// 设备类别
    /// </summary>
    public static class FilterCategory
    {
        /// <summary>
        /// 视频输入设备
        /// </summary>
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11D0-BD3B-00A0C911CE86");
    }

    /// <summary>
    /// 设备信息
    /// </summary>
    public class FilterInfo
    {
        /// <summary>
        /// The name is passed in here; AForge.NET's FilterInfo is built from the moniker string
        /// alone and reads the name from the device.
        /// </summary>
        public FilterInfo(string name, string monikerString)
        {
            this.Name = name;
            this.MonikerString = monikerString;
        }

        /// <summary>
        /// 设备名称
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// 设备标识（替身摄像头为图片路径）
        /// </summary>
        public string MonikerString { get; private set; }
    }

    /// <summary>
    /// 某类别下的设备列表
    /// </summary>
    public class FilterInfoCollection : ReadOnlyCollection<FilterInfo>
    {
        /// <summary>
        /// 指定替身摄像头图片的环境变量
        /// </summary>
        public const string PictureSetting = "STANDIN_CAMERA_PICTURE";

        public FilterInfoCollection(Guid category)
            : base(FindDevices(category))
        {
        }

        //设置指向存在的图片时列出一个替身摄像头，否则没有设备
        private static IList<FilterInfo> FindDevices(Guid category)
        {
            List<FilterInfo> devices = new List<FilterInfo>();
            string picture = Environment.GetEnvironmentVariable(PictureSetting);
            // At most this one device is listed, and only for the video input category; AForge.NET
            // enumerates the DirectShow devices installed for the category.
            if (category == FilterCategory.VideoInputDevice && !string.IsNullOrEmpty(picture) && File.Exists(picture))
            {
                devices.Add(new FilterInfo("替身摄像头", Path.GetFullPath(picture)));
            }
            return devices;
        }
    }

    /// <summary>
    /// 摄像头支持的分辨率
    /// </summary>
    public class VideoCapabilities
    {
        public VideoCapabilities(Size frameSize)
        {
            this.FrameSize = frameSize;
        }

        /// <summary>
        /// 帧大小
        /// </summary>
        public Size FrameSize { get; private set; }
    }

    /// <summary>
    /// 替身摄像头：在自己的线程上以固定频率从图片生成所选分辨率的新帧
    /// </summary>
    public class VideoCaptureDevice
    {
        /// <summary>
        /// 两帧之间的毫秒数
        /// </summary>
        private const int FrameInterval = 100;

        private readonly Bitmap picture;
        /// <summary>
        /// The three sizes are fixed here, whereas AForge.NET reports the sizes the camera itself
        /// offers.
        /// </summary>
        private readonly VideoCapabilities[] capabilities =
        {
            new VideoCapabilities(new Size(320, 240)),
            new VideoCapabilities(new Size(640, 480)),
            new VideoCapabilities(new Size(1280, 720))
        };
        private Thread thread;
        private ManualResetEvent stopEvent;

        /// <summary>
        /// 新帧事件
        /// </summary>
        public event NewFrameEventHandler NewFrame;

        public VideoCaptureDevice(string deviceMoniker)
        {
            //读入内存，不占用图片文件
            using (Image image = Image.FromStream(new MemoryStream(File.ReadAllBytes(deviceMoniker))))
            {
                this.picture = new Bitmap(image);
            }
        }

        /// <summary>
        /// 支持的分辨率
        /// </summary>
        public VideoCapabilities[] VideoCapabilities
        {
            get { return this.capabilities; }
        }

        /// <summary>
        /// 选定的分辨率（未选时用第一种）
        /// </summary>
        public VideoCapabilities VideoResolution { get; set; }

        /// <summary>
        /// 开始采集
        /// </summary>
        public void Start()
        {
            if (this.thread != null)
            {
                return;
            }
            this.stopEvent = new ManualResetEvent(false);
            this.thread = new Thread(this.WorkerThread);
            this.thread.IsBackground = true;
            this.thread.Start();
        }

        /// <summary>
        /// 通知停止采集
        /// </summary>
        public void SignalToStop()
        {
            if (this.thread != null)
            {
                this.stopEvent.Set();
            }
        }

        /// <summary>
        /// 等待采集线程结束
        /// </summary>
        public void WaitForStop()
        {
            if (this.thread != null)
            {
                this.thread.Join();
                this.thread = null;
                this.stopEvent.Close();
            }
        }

        private void WorkerThread()
        {
            while (!this.stopEvent.WaitOne(FrameInterval))
            {
                Size size = (this.VideoResolution ?? this.capabilities[0]).FrameSize;
                using (Bitmap frame = new Bitmap(size.Width, size.Height))
                {
                    using (Graphics g = Graphics.FromImage(frame))
                    {
                        g.DrawImage(this.picture, 0, 0, size.Width, size.Height);
                    }
                    NewFrameEventHandler handler = this.NewFrame;
                    if (handler != null)
                    {
                        handler(this, new NewFrameEventArgs(frame));
                    }
                }
            }
        }
    }
}
