// AForge.NET 的替代品（仅为本程序编写，不是 AForge.NET 本身）：AForge.Controls 中 Form1 用到的视频播放控件。
using System.Drawing;
using System.Windows.Forms;
using AForge.Video;
using AForge.Video.DirectShow;

namespace AForge.Controls
{
    /// <summary>
    /// 视频播放控件：随视频源的新帧实时显示画面
    /// </summary>
    public class VideoSourcePlayer : Control
    {
        private readonly object frameLock = new object();
        /// <summary>
        /// The source is typed as VideoCaptureDevice here, whereas AForge.NET's VideoSourcePlayer
        /// accepts any IVideoSource.
        /// </summary>
        private VideoCaptureDevice videoSource;
        private Bitmap currentFrame;

        public VideoSourcePlayer()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            this.BackColor = Color.Black;
        }

        /// <summary>
        /// 视频源
        /// </summary>
        public VideoCaptureDevice VideoSource
        {
            get { return this.videoSource; }
            set
            {
                if (this.videoSource != null)
                {
                    this.videoSource.NewFrame -= this.videoSource_NewFrame;
                }
                this.videoSource = value;
                if (this.videoSource != null)
                {
                    this.videoSource.NewFrame += this.videoSource_NewFrame;
                }
            }
        }

        /// <summary>
        /// 开始播放
        /// </summary>
        public void Start()
        {
            if (this.videoSource != null)
            {
                this.videoSource.Start();
            }
        }

        /// <summary>
        /// 通知视频源停止
        /// </summary>
        public void SignalToStop()
        {
            if (this.videoSource != null)
            {
                this.videoSource.SignalToStop();
            }
        }

        /// <summary>
        /// 等待视频源停止
        /// </summary>
        public void WaitForStop()
        {
            if (this.videoSource != null)
            {
                this.videoSource.WaitForStop();
            }
        }

        //采集线程上到达的新帧：保存副本并通知界面线程重绘
        private void videoSource_NewFrame(object sender, NewFrameEventArgs eventArgs)
        {
            lock (this.frameLock)
            {
                if (this.currentFrame != null)
                {
                    this.currentFrame.Dispose();
                }
                this.currentFrame = (Bitmap)eventArgs.Frame.Clone();
            }
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(delegate { this.Invalidate(true); }));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            lock (this.frameLock)
            {
                if (this.currentFrame != null)
                {
                    e.Graphics.DrawImage(this.currentFrame, this.ClientRectangle);
                }
            }
            base.OnPaint(e);
        }
    }
}
