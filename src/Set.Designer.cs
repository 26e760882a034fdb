using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Wallpaper_Engine_Viewer
{
    public partial class Set
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.Windows.Forms.CheckBox cbxShowAll;
        private System.Windows.Forms.CheckBox cbxShowType;
        private System.Windows.Forms.CheckBox cbxShowFileName;
        private System.Windows.Forms.Button btnClose;
        private FolderBrowserDialog folderBrowserDialog1;
        private Label labPath;
        private Button btnSetPath;
        private CheckBox cbxDarkMode;

        private System.ComponentModel.IContainer components = null;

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
            this.cbxShowAll = new System.Windows.Forms.CheckBox();
            this.cbxShowType = new System.Windows.Forms.CheckBox();
            this.cbxShowFileName = new System.Windows.Forms.CheckBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.labPath = new System.Windows.Forms.Label();
            this.btnSetPath = new System.Windows.Forms.Button();
            this.cbxDarkMode = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // cbxShowAll
            // 
            this.cbxShowAll.AutoSize = true;
            this.cbxShowAll.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbxShowAll.Location = new System.Drawing.Point(12, 65);
            this.cbxShowAll.Name = "cbxShowAll";
            this.cbxShowAll.Size = new System.Drawing.Size(280, 24);
            this.cbxShowAll.TabIndex = 0;
            this.cbxShowAll.Text = "显示隐藏项目（勾选后显示隐藏的项目）";
            this.cbxShowAll.UseVisualStyleBackColor = true;
            this.cbxShowAll.CheckedChanged += new System.EventHandler(this.cbxShowAll_CheckedChanged);
            // 
            // cbxShowType
            // 
            this.cbxShowType.AutoSize = true;
            this.cbxShowType.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbxShowType.Location = new System.Drawing.Point(12, 125);
            this.cbxShowType.Name = "cbxShowType";
            this.cbxShowType.Size = new System.Drawing.Size(370, 24);
            this.cbxShowType.TabIndex = 1;
            this.cbxShowType.Text = "显示壁纸类型（勾选后在标题前展示[网页]、[视频]等）";
            this.cbxShowType.UseVisualStyleBackColor = true;
            this.cbxShowType.Visible = false;
            this.cbxShowType.CheckedChanged += new System.EventHandler(this.cbxShowType_CheckedChanged);
            // 
            // cbxShowFileName
            // 
            this.cbxShowFileName.AutoSize = true;
            this.cbxShowFileName.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbxShowFileName.Location = new System.Drawing.Point(12, 155);
            this.cbxShowFileName.Name = "cbxShowFileName";
            this.cbxShowFileName.Size = new System.Drawing.Size(434, 24);
            this.cbxShowFileName.TabIndex = 2;
            this.cbxShowFileName.Text = "显示文件名称（勾选后显示壁纸的文件名称，默认显示壁纸标题）";
            this.cbxShowFileName.UseVisualStyleBackColor = true;
            this.cbxShowFileName.Visible = false;
            this.cbxShowFileName.CheckedChanged += new System.EventHandler(this.cbxShowFileName_CheckedChanged);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.White;
            this.btnClose.BackgroundImage = global::Wallpaper_Engine_Viewer.Properties.Resources.close;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnClose.ForeColor = System.Drawing.Color.Transparent;
            this.btnClose.Location = new System.Drawing.Point(419, 6);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(32, 32);
            this.btnClose.TabIndex = 3;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.Description = "请选择SteamLibrary目录";
            this.folderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.MyComputer;
            this.folderBrowserDialog1.ShowNewFolderButton = false;
            // 
            // labPath
            // 
            this.labPath.AutoSize = true;
            this.labPath.Location = new System.Drawing.Point(162, 22);
            this.labPath.Name = "labPath";
            this.labPath.Size = new System.Drawing.Size(106, 17);
            this.labPath.TabIndex = 4;
            this.labPath.Text = "D:/SteamLibrary/";
            // 
            // btnSetPath
            // 
            this.btnSetPath.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetPath.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSetPath.Location = new System.Drawing.Point(12, 11);
            this.btnSetPath.Name = "btnSetPath";
            this.btnSetPath.Size = new System.Drawing.Size(144, 39);
            this.btnSetPath.TabIndex = 5;
            this.btnSetPath.Text = "选择SteamLibrary目录";
            this.btnSetPath.UseVisualStyleBackColor = true;
            this.btnSetPath.Click += new System.EventHandler(this.btnSetPath_Click);
            // 
            // cbxDarkMode
            // 
            this.cbxDarkMode.AutoSize = true;
            this.cbxDarkMode.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbxDarkMode.Location = new System.Drawing.Point(12, 95);
            this.cbxDarkMode.Name = "cbxDarkMode";
            this.cbxDarkMode.Size = new System.Drawing.Size(84, 24);
            this.cbxDarkMode.TabIndex = 6;
            this.cbxDarkMode.Text = "深色模式";
            this.cbxDarkMode.UseVisualStyleBackColor = true;
            this.cbxDarkMode.CheckedChanged += new System.EventHandler(this.cbxDarkMode_CheckedChanged);
            // 
            // Set
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(458, 128);
            this.Controls.Add(this.cbxDarkMode);
            this.Controls.Add(this.btnSetPath);
            this.Controls.Add(this.labPath);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.cbxShowFileName);
            this.Controls.Add(this.cbxShowType);
            this.Controls.Add(this.cbxShowAll);
            this.Name = "Set";
            this.Text = "Set";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
