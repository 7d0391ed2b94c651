// AForge.NET 的替代品（仅为本程序编写，不是 AForge.NET 本身）：AForge.Video 中 Form1 用到的新帧事件。
using System;
using System.Drawing;

namespace AForge.Video
{
    /// <summary>
    /// 新帧事件的委托
    /// </summary>
    public delegate void NewFrameEventHandler(object sender, NewFrameEventArgs eventArgs);

    /// <summary>
    /// 新帧事件参数
    /// </summary>
    public class NewFrameEventArgs : EventArgs
    {
        private readonly Bitmap frame;

        public NewFrameEventArgs(Bitmap frame)
        {
            this.frame = frame;
        }

        /// <summary>
        /// 新的视频帧（事件结束后即释放，需保留请克隆）
        /// </summary>
        public Bitmap Frame
        {
            get { return this.frame; }
        }
    }
}
