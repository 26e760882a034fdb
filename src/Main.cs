/*
 * Lists Wallpaper Engine workshop items as thumbnails. The constructor loads user data, applies
 * colors, searches for a SteamLibrary folder when none is stored, and then calls LoadImageList.
 * LoadImageList reads every item folder under the content path, builds a FolderEntity from its
 * JSON, and adds or updates one PictureBox per folder, named after the folder path. Opening the
 * shared context menu stores the clicked item's FolderEntity in CurrentInfo, which the open,
 * open-folder and hide handlers read. Hiding writes or deletes a ".nomedia" file in the item
 * folder and then reloads the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Wallpaper_Engine_Viewer.Utils;

namespace Wallpaper_Engine_Viewer
{
    public class Main : System.Windows.Forms.Form
    {
        /// <summary>
        /// 壁纸引擎小部件目录
        /// </summary>
        public const string appContentPath = @"Steamapps/Workshop/content/431960";

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem openDir;
        private System.Windows.Forms.ToolStripMenuItem openFile;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem FormAbout;
        private System.Windows.Forms.ToolStripMenuItem FormSetting;
        private System.Windows.Forms.ToolStripMenuItem hideItem;
        private System.Windows.Forms.FlowLayoutPanel imgPanel;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolLabel;

        /// <summary>
        /// The initial instance only serves to call GetUserData. The constructor and every
        /// LoadImageList call replace it with the returned data.
        /// </summary>
        public UserData userData = new UserData();

        /// <summary>
        /// Set by contextMenuStrip_Opening from the right-clicked thumbnail. It stays null until
        /// the menu first opens, so the menu item handlers depend on that event having run.
        /// </summary>
        public FolderEntity CurrentInfo { get; set; }

        private System.ComponentModel.IContainer components = null;

        public Main()
        {
            // Must run first, because DarkMode and LoadImageList use the controls created here.
            InitializeComponent();
            // 图标
            Icon = Properties.Resources.icon_64;

            //加载用户数据
            userData = userData.GetUserData();


            //深色模式
            DarkMode(userData.DarkMode);

            //判断是否找到SteamLibrary目录 没有找到则主动搜索C-Z磁盘是否存在SteamLibrary目录
            if (string.IsNullOrWhiteSpace(userData.SteamLibraryPath))
            {
                // The search runs only when no path is stored. A found path is saved through
                // SetUserData, so later starts skip it.
                var SteamPath = FindSteamPath();
                //未找到
                if (string.IsNullOrWhiteSpace(SteamPath))
                {
                    MessageBox.Show("未找到SteamLibrary目录，请在设置中手动选择目录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("搜索到SteamLibrary目录:" + SteamPath + "\n\r若目录不正确，请在设置中手动选择目录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    userData.SteamLibraryPath = SteamPath;
                    userData.SetUserData(userData);

                    var appPath = Path.Combine(SteamPath, appContentPath);
                    if (!Directory.Exists(appPath))
                    {
                        MessageBox.Show("请确认SteamLibrary目录正确，且壁纸引擎已正确安装", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Returning skips the initial LoadImageList. When the search fails
                        // instead, LoadImageList still runs with the empty path, and Path.Combine
                        // then yields just the relative content path.
                        return;
                    }
                }
            }
            //加载图片
            LoadImageList();

        }


        /// <summary>
        /// 搜索Steamapps所在路径
        /// </summary>
        private string FindSteamPath()
        {
            string[] AZ = { "C", "D", "E", "F", "G", "H", "I", "J", "K", "L",
                "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
            string steamPath = string.Empty;
            // Drives are tried from C to Z and the first existing "X:/SteamLibrary/" wins. If only
            // E: and G: have one, "E:/SteamLibrary/" is returned. When none exists, string.Empty
            // is returned.
            foreach (var item in AZ)
            {
                var SteamLibrary = $"{item}:/SteamLibrary/";
                if (Directory.Exists(SteamLibrary))
                {
                    steamPath = SteamLibrary;
                    return steamPath;
                }
            }
            return steamPath;
        }
        /// <summary>
        ///  加载所有壁纸信息
        /// </summary>
        public void LoadImageList()
        {

            try
            {
                // The data is read again on every call because the settings dialog may have
                // changed the library path or ShowAll since the last load.
                userData = userData.GetUserData();//重新获取 因为settings会更改用户数据

                StringBuilder stringBuilder = new StringBuilder();
                // A stored "D:/SteamLibrary/" gives
                // "D:/SteamLibrary/Steamapps/Workshop/content/431960".
                string contentPath = Path.Combine(userData.SteamLibraryPath, appContentPath);

                if (!Directory.Exists(contentPath))
                {
                    stringBuilder.AppendLine($"目录不存在：");
                    stringBuilder.AppendLine(contentPath);
                    MessageBox.Show(stringBuilder.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    var FolderDic = new Dictionary<string, FolderEntity>();

                    //获取所有文件夹集合
                    string[] directories = Directory.GetDirectories(contentPath);
                    foreach (var directory in directories)
                    {
                        string[] projectFiles = Directory.GetFiles(directory);//project.json 预览动画 预览图

                        //取project.json文件生成Folder对象并生成壁纸名字显示在picturebox的toolstrip
                        FolderEntity folder = new FolderEntity { FolderPath = directory };

                        //窗体标题目录名 壁纸名字 作者等
                        var jsonObj = folder.GetJSON;
                        // A folder whose JSON is null gets no thumbnail.
                        if (jsonObj == null) continue;

                        // A missing "preview" or "file" key becomes "", so Path.Combine returns
                        // the folder itself. File.Exists is then false, and double-click opens the
                        // folder instead.
                        folder.ImgPath = Path.Combine(directory, jsonObj["preview"]?.ToString() ?? "");
                        folder.FilePath = Path.Combine(directory, jsonObj["file"]?.ToString() ?? "");//动态壁纸文件
                        folder.FileType = jsonObj["type"]?.ToString();//类型
                        FolderDic.Add(directory, folder);
                    }


                    //创建 picutureBox 可设置属性：壁纸名字。。。
                    foreach (var item in FolderDic)
                    {
                        PictureBox pictureBox;
                        // Thumbnails are found by Name, which is the folder path. A repeat call
                        // therefore only updates visibility and adds no duplicate. ShowAll
                        // overrides IsShow.
                        if (imgPanel.Controls.ContainsKey(item.Key))
                        {
                            PictureBox p = (imgPanel.Controls[item.Key]) as PictureBox;
                            if (!userData.ShowAll)
                            {
                                p.Visible = item.Value.IsShow;
                            }
                            else
                            {
                                p.Visible = true;
                            }
                        }
                        else
                        {
                            // Tag carries the FolderEntity that the context menu reads. With
                            // WaitOnLoad the image loads synchronously on the UI thread while this
                            // loop runs.
                            pictureBox = new PictureBox()
                            {
                                Name = item.Key,
                                ImageLocation = item.Value.ImgPath,
                                Width = 128,
                                Height = 128,
                                SizeMode = PictureBoxSizeMode.Zoom,
                                Tag = item.Value,
                                BorderStyle = BorderStyle.FixedSingle,
                                WaitOnLoad = true,
                                Visible = userData.ShowAll || item.Value.IsShow
                            };
                            pictureBox.ContextMenuStrip = contextMenuStrip;
                            // Each handler captures the item of its own loop iteration, so every
                            // thumbnail reports and opens its own folder. The status text reads
                            // "[type]title - 双击打开".
                            pictureBox.MouseEnter += (object sender, EventArgs e) =>
                            {
                                toolLabel.Text = $"[{item.Value.FileType}]{item.Value.GetJSON["title"]} - 双击打开";
                            };
                            pictureBox.MouseLeave += (object sender, EventArgs e) =>
                            {
                                toolLabel.Text = "";
                            };
                            //双击使用文件打开 文件不存在则打开目录
                            pictureBox.MouseDoubleClick += (object sender, MouseEventArgs e) =>
                            {
                                // If the wallpaper file is missing, the item folder is opened in
                                // the shell instead.
                                if (!File.Exists(item.Value.FilePath))
                                {
                                    Process.Start(item.Value.FolderPath);
                                }
                                else
                                {
                                    Process.Start(item.Value.FilePath);
                                }
                            };
                            imgPanel.Controls.Add(pictureBox);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from a single folder, stops the rest of the load
                // and is shown in full. Thumbnails added before it stay in the panel.
                MessageBox.Show(ex.ToString(), "程序异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }



        private void openFile_Click(object sender, EventArgs e)
        {
            // Same fallback as double-click, applied to the item whose menu was opened.
            if (!File.Exists(CurrentInfo.FilePath))
            {
                Process.Start(CurrentInfo.FolderPath);
            }
            else
            {
                Process.Start(CurrentInfo.FilePath);
            }
        }
        private void openDir_Click(object sender, EventArgs e)
        {
            // If FilePath fell back to the item folder because "file" was missing, this yields the
            // folder's parent. When the directory does not exist, nothing happens.
            var dir = Path.GetDirectoryName(CurrentInfo.FilePath);
            if (Directory.Exists(dir))
            {
                Process.Start(dir);
            }
        }

        private void FormAbout_Click(object sender, EventArgs e)
        {
            About form = new About();
            // Opened modally, so the main window waits until the dialog closes.
            form.ShowDialog();
        }

        private void FormSetting_Click_Click(object sender, EventArgs e)
        {
            Set set = new Set(this);
            // This form is passed to the settings dialog, which is shown modally.
            set.ShowDialog();
        }

        private void hideItem_Click(object sender, EventArgs e)
        {
            // The item is marked as hidden by a ".nomedia" marker file in its folder.
            var nomediaPath = Path.Combine(CurrentInfo.FolderPath, ".nomedia");

            var pic = imgPanel.Controls[CurrentInfo.FolderPath] as PictureBox;
            // The mode comes from the text that contextMenuStrip_Opening set. "取消隐藏" means the
            // item is currently hidden, so it is shown again.
            if (contextMenuStrip.Items["hideItem"].Text.Equals("取消隐藏"))
            {
                File.Delete(nomediaPath);
                pic.Visible = true;
            }
            else
            {
                // Close releases the handle that File.Create opens, so the file is not held open
                // and a later File.Delete can remove it.
                File.Create(nomediaPath).Close();
                // With ShowAll on, a newly hidden item stays visible.
                if (!userData.ShowAll)
                {
                    pic.Visible = false;
                }
            }
            // The reload recomputes visibility for every existing thumbnail from freshly built
            // entities.
            LoadImageList();
        }

        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            var selectItem = sender as ContextMenuStrip;
            // SourceControl is the right-clicked PictureBox, and its Tag holds the FolderEntity
            // assigned in LoadImageList.
            CurrentInfo = selectItem.SourceControl.Tag as FolderEntity;
            if (!CurrentInfo.IsShow)
            {
                hideItem.Text = "取消隐藏";
            }
            else
            {
                hideItem.Text = "隐藏";
            }
        }

        /// <summary>
        /// 深色模式
        /// </summary>
        /// <param name="isDarkMode"></param>
        public void DarkMode(bool isDarkMode)
        {
            // Only the form, the panel and the strips are recolored. The thumbnails keep their own
            // settings.
            if (isDarkMode)
            {
                imgPanel.BackColor = SystemColors.Desktop;
                statusStrip.BackColor = SystemColors.Desktop;
                contextMenuStrip.BackColor = SystemColors.Desktop;
                menuStrip.BackColor = SystemColors.Desktop;
                statusStrip.ForeColor = Color.White;
                contextMenuStrip.ForeColor = Color.White;
                menuStrip.ForeColor = Color.White;
                this.BackColor = SystemColors.Desktop;
            }
            else
            {
                imgPanel.BackColor = SystemColors.Window;
                statusStrip.BackColor = SystemColors.Window;
                contextMenuStrip.BackColor = SystemColors.Window;
                menuStrip.BackColor = SystemColors.Window;
                statusStrip.ForeColor = Color.Black;
                contextMenuStrip.ForeColor = Color.Black;
                menuStrip.ForeColor = Color.Black;

                this.BackColor = SystemColors.Window;
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components owns contextMenuStrip, because the menu was created with this container,
            // so it is disposed here.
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
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openFile = new System.Windows.Forms.ToolStripMenuItem();
            this.openDir = new System.Windows.Forms.ToolStripMenuItem();
            this.hideItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.FormSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.FormAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.imgPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.contextMenuStrip.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F);
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openFile,
            this.openDir,
            this.hideItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.ShowImageMargin = false;
            this.contextMenuStrip.Size = new System.Drawing.Size(114, 76);
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
            // 
            // openFile
            // 
            this.openFile.Name = "openFile";
            this.openFile.Size = new System.Drawing.Size(113, 24);
            this.openFile.Text = "打开文件";
            this.openFile.Click += new System.EventHandler(this.openFile_Click);
            // 
            // openDir
            // 
            this.openDir.Name = "openDir";
            this.openDir.Size = new System.Drawing.Size(113, 24);
            this.openDir.Text = "打开目录";
            this.openDir.Click += new System.EventHandler(this.openDir_Click);
            // 
            // hideItem
            // 
            this.hideItem.Name = "hideItem";
            this.hideItem.Size = new System.Drawing.Size(113, 24);
            this.hideItem.Text = "隐藏";
            this.hideItem.Click += new System.EventHandler(this.hideItem_Click);
            // 
            // menuStrip
            // 
            this.menuStrip.BackColor = System.Drawing.SystemColors.Window;
            this.menuStrip.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F);
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FormSetting,
            this.FormAbout});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(831, 28);
            this.menuStrip.TabIndex = 1;
            this.menuStrip.Text = "menuStrip1";
            // 
            // FormSetting
            // 
            this.FormSetting.Name = "FormSetting";
            this.FormSetting.Size = new System.Drawing.Size(73, 24);
            this.FormSetting.Text = "设置(&O)";
            this.FormSetting.Click += new System.EventHandler(this.FormSetting_Click_Click);
            // 
            // FormAbout
            // 
            this.FormAbout.Name = "FormAbout";
            this.FormAbout.Size = new System.Drawing.Size(72, 24);
            this.FormAbout.Text = "关于(&A)";
            this.FormAbout.Click += new System.EventHandler(this.FormAbout_Click);
            // 
            // imgPanel
            // 
            this.imgPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.imgPanel.AutoScroll = true;
            this.imgPanel.BackColor = System.Drawing.SystemColors.Window;
            this.imgPanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.imgPanel.Location = new System.Drawing.Point(0, 28);
            this.imgPanel.Name = "imgPanel";
            this.imgPanel.Padding = new System.Windows.Forms.Padding(5, 1, 5, 0);
            this.imgPanel.Size = new System.Drawing.Size(831, 403);
            this.imgPanel.TabIndex = 2;
            // 
            // statusStrip
            // 
            this.statusStrip.BackColor = System.Drawing.SystemColors.Window;
            this.statusStrip.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F);
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 434);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(831, 22);
            this.statusStrip.TabIndex = 3;
            // 
            // toolLabel
            // 
            this.toolLabel.BackColor = System.Drawing.Color.Transparent;
            this.toolLabel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolLabel.Name = "toolLabel";
            this.toolLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(831, 456);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.imgPanel);
            this.Controls.Add(this.menuStrip);
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Wallpaper Engine 查看器";
            this.contextMenuStrip.ResumeLayout(false);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
