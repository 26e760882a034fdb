/*
 * Settings page that shows the UserData held by the Main form and writes each change straight back
 * to it. The constructor loads the saved values into the controls. Each checkbox handler then sets
 * one property, saves the whole object through SetUserData and asks the main form to rebuild its
 * image list. The dark mode handler restyles the main form instead of rebuilding the list. The
 * firstShow flag keeps list reloads from running while the constructor is still assigning the
 * first values.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Wallpaper_Engine_Viewer.Properties;
using Wallpaper_Engine_Viewer.Utils;

namespace Wallpaper_Engine_Viewer
{
    public partial class Set : BasePage
    {
        public Main mainForm;
        public UserData userData;
        public bool firstShow = true;
        public Set(Form form)
        {
            InitializeComponent();
            // The form passed in is expected to be a Main; the as cast yields null for any other
            // form, and the next line would then throw.
            mainForm = form as Main;
            userData = mainForm.userData;
            // Assigning Checked raises CheckedChanged when the value differs from the unchecked
            // default, so handlers run and save here, but UpdateMainForm skips the reload because
            // firstShow is still true.
            cbxShowAll.Checked = userData.ShowAll;
            cbxShowType.Checked = userData.ShowType;
            cbxShowFileName.Checked = userData.ShowFileName;
            cbxDarkMode.Checked = userData.DarkMode;
            firstShow = false;
            labPath.Text = userData.SteamLibraryPath;
        }

        private void cbxShowAll_CheckedChanged(object sender, EventArgs e)
        {
            userData.ShowAll = cbxShowAll.Checked;
            userData.SetUserData(userData);
            UpdateMainForm();
        }

        private void cbxShowType_CheckedChanged(object sender, EventArgs e)
        {
            userData.ShowType = cbxShowType.Checked;
            userData.SetUserData(userData);
            UpdateMainForm();
        }

        private void cbxShowFileName_CheckedChanged(object sender, EventArgs e)
        {
            userData.ShowFileName = cbxShowFileName.Checked;
            userData.SetUserData(userData);
            UpdateMainForm();
        }

        private void UpdateMainForm()
        {
            if (!firstShow)
            {
                mainForm.LoadImageList();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnSetPath_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                string path = folderBrowserDialog1.SelectedPath;
                labPath.Text = path;
                // A path is saved only when the Main.appContentPath folder exists under it;
                // otherwise the message is shown and nothing is saved, though the label already
                // shows the chosen path.
                string folder = Path.Combine(path, Main.appContentPath);
                if (!Directory.Exists(folder))
                {
                    MessageBox.Show("请确认SteamLibrary目录正确，且壁纸引擎已正确安装", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    userData.SteamLibraryPath = path;
                    userData.SetUserData(userData);
                    UpdateMainForm();
                }
            }
        }

        private void cbxDarkMode_CheckedChanged(object sender, EventArgs e)
        {
            userData.DarkMode = cbxDarkMode.Checked;
            userData.SetUserData(userData);
            mainForm.DarkMode(cbxDarkMode.Checked);
        }
    }
}
