/*
 * Base form that adds a drop-shadow class style to its window and exposes user32 imports and
 * message constants, which subclasses combine to move the window from any control.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Wallpaper_Engine_Viewer
{
    public class BasePage : Form
    {
        /// <summary>
        /// 无边框窗口阴影
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                const int CS_DROPSHADOW = 0x20000;
                CreateParams cp = base.CreateParams;
                // OR-ing keeps the class styles the base Form already set. CreateParams is read
                // when the window handle is created, so the shadow only applies to windows created
                // after that.
                cp.ClassStyle |= CS_DROPSHADOW;
                return cp;
            }
        }

        //无边框窗口可拖拽消息
        public const int WM_SYSCOMMAND = 0x0112;
        public const int SC_MOVE = 0xF010;
        public const int HTCAPTION = 0x0002;

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        /// <summary>
        /// 窗口接收消息
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="msg"></param>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hwnd, UInt32 msg, UInt32 wParam, UInt32 lParam);
    }
}
