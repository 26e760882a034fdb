/*
 * Shows an about dialog with the running assembly's product version, an image from resources, a
 * link that opens a web page and a close button. Holding the mouse button down on the image drags
 * the window, using the move helpers inherited from BasePage.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Wallpaper_Engine_Viewer
{
    public class About : BasePage
    {
        private Button btnClose;
        private Label labVer;
        private LinkLabel linklab;
        private Label labDeveloper;
        private System.Windows.Forms.PictureBox picWXZSM;
        private System.ComponentModel.IContainer components = null;

        public About()
        {
            InitializeComponent();

            //windows普通窗体 获取程序集版本和信息
            Assembly ass = Assembly.GetExecutingAssembly();      //使用Assembly类的GetExecutingAssembly方法获取程序集相关信息
            // The version is read from the version resource of the file at the assembly's
            // location. A product version of 1.2.0, for example, is shown as "v1.2.0" and replaces
            // the designer text "1.0.0".
            FileVersionInfo info = FileVersionInfo.GetVersionInfo(ass.Location); //定义版本对象

            labVer.Text = "v" + info.ProductVersion;
            picWXZSM.Image = Properties.Resources.wx;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        private void linklab_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("https://developer.example");
        }

        private void picWXZSM_MouseDown(object sender, MouseEventArgs e)
        {
            BasePage.ReleaseCapture();
            // ReleaseCapture ends the mouse capture the picture box takes on button press. Sending
            // WM_SYSCOMMAND with SC_MOVE + HTCAPTION (0xF012) then lets Windows run its own move
            // loop, so the window follows the mouse as if its caption were dragged.
            SendMessage(this.Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
        }


        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnClose = new System.Windows.Forms.Button();
            this.labVer = new System.Windows.Forms.Label();
            this.linklab = new System.Windows.Forms.LinkLabel();
            this.labDeveloper = new System.Windows.Forms.Label();
            this.picWXZSM = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picWXZSM)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.White;
            this.btnClose.BackgroundImage = global::Wallpaper_Engine_Viewer.Properties.Resources.close;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnClose.ForeColor = System.Drawing.Color.Transparent;
            this.btnClose.Location = new System.Drawing.Point(292, 6);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(32, 32);
            this.btnClose.TabIndex = 0;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // labVer
            // 
            this.labVer.AutoSize = true;
            this.labVer.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labVer.Location = new System.Drawing.Point(186, 64);
            this.labVer.Name = "labVer";
            this.labVer.Size = new System.Drawing.Size(35, 17);
            this.labVer.TabIndex = 1;
            this.labVer.Text = "1.0.0";
            // 
            // linklab
            // 
            this.linklab.AutoSize = true;
            this.linklab.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linklab.Location = new System.Drawing.Point(186, 118);
            this.linklab.Name = "linklab";
            this.linklab.Size = new System.Drawing.Size(56, 17);
            this.linklab.TabIndex = 3;
            this.linklab.TabStop = true;
            this.linklab.Text = "吾爱破解";
            this.linklab.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linklab_LinkClicked);
            // 
            // labDeveloper
            // 
            this.labDeveloper.AutoSize = true;
            this.labDeveloper.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labDeveloper.Location = new System.Drawing.Point(186, 91);
            this.labDeveloper.Name = "labDeveloper";
            this.labDeveloper.Size = new System.Drawing.Size(46, 17);
            this.labDeveloper.TabIndex = 7;
            this.labDeveloper.Text = "devname";
            // 
            // picWXZSM
            // 
            this.picWXZSM.Location = new System.Drawing.Point(12, 12);
            this.picWXZSM.Name = "picWXZSM";
            this.picWXZSM.Size = new System.Drawing.Size(168, 165);
            this.picWXZSM.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picWXZSM.TabIndex = 8;
            this.picWXZSM.TabStop = false;
            this.picWXZSM.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picWXZSM_MouseDown);
            // 
            // About
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(331, 189);
            this.Controls.Add(this.labDeveloper);
            this.Controls.Add(this.linklab);
            this.Controls.Add(this.labVer);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.picWXZSM);
            this.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.Name = "About";
            this.Text = "关于";
            ((System.ComponentModel.ISupportInitialize)(this.picWXZSM)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
