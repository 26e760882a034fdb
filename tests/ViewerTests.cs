/*
 * Tests the viewer's WinForms gallery, thumbnail context menu, status bar, settings and about
 * dialogs, the FolderEntity and UserData helpers, and a standalone launch of the built exe, all
 * against a throwaway Steam library in the temp folder. The constructor builds the library folders
 * and points XDG_CONFIG_HOME at a temp config folder. Tests that need the main window call
 * StartMain, which writes config.json before creating Main. Dispose closes the form and deletes
 * the whole temp tree. Parallel runs are disabled because the tests share a process-wide
 * environment variable and the application's open forms.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Wallpaper_Engine_Viewer.Utils;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Wallpaper_Engine_Viewer.Tests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so every test gets its own root folder and its
    /// own Main.
    /// </summary>
    public class ViewerTests : IDisposable
    {
        /// <summary>
        /// The GUID in "N" format (32 hex digits, no dashes) keeps each instance's temp tree
        /// separate from other runs.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "wev-test-" + Guid.NewGuid().ToString("N"));
        private readonly string content;
        private readonly string configFile;
        private Main main;

        // 临时的 SteamLibrary：网页、视频、隐藏的情景壁纸各一个，另有一个没有 project.json 的目录；
        // Mono 的 ApplicationData 指向 XDG_CONFIG_HOME，这里把它指到临时目录
        public ViewerTests()
        {
            // Thumbnails are named by their full folder path under this directory, which is why
            // Thumbnail combines it with a folder name.
            content = Path.Combine(root, "lib", Main.appContentPath);
            AddWallpaper("web", "网页壁纸", "web");
            AddWallpaper("video", "视频壁纸", "video");
            AddWallpaper("hidden", "隐藏壁纸", "scene");
            // An empty .nomedia file is enough to mark the folder as hidden.
            File.Create(Path.Combine(content, "hidden", ".nomedia")).Close();
            // This folder has no project.json, so the gallery test expects it to produce no
            // thumbnail.
            Directory.CreateDirectory(Path.Combine(content, "empty"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(root, "config"));
            configFile = Path.Combine(root, "config", "Wallpaper Engine Viewer", "config.json");
        }

        /// <summary>
        /// Each wallpaper gets a blank 16x16 PNG preview and a project.json holding the given title
        /// and type.
        /// </summary>
        private void AddWallpaper(string name, string title, string type)
        {
            string dir = Path.Combine(content, name);
            Directory.CreateDirectory(dir);
            using (var bitmap = new Bitmap(16, 16))
            {
                bitmap.Save(Path.Combine(dir, "preview.png"), ImageFormat.Png);
            }
            File.WriteAllText(Path.Combine(dir, "project.json"),
                new JObject { ["title"] = title, ["type"] = type, ["file"] = "index.html", ["preview"] = "preview.png" }.ToString());
        }

        /// <summary>
        /// Points SteamLibraryPath at the temp library and starts with DarkMode on.
        /// </summary>
        private void WriteConfig(bool showAll)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(configFile));
            File.WriteAllText(configFile, new JObject { ["SteamLibraryPath"] = Path.Combine(root, "lib"), ["ShowAll"] = showAll, ["DarkMode"] = true }.ToString());
        }

        private void StartMain(bool showAll = false)
        {
            WriteConfig(showAll);
            main = new Main();
            main.Show();
        }

        private PictureBox Thumbnail(string name)
        {
            // The cast returns null rather than throwing when no control has that name.
            return (PictureBox)main.Controls["imgPanel"].Controls[Path.Combine(content, name)];
        }

        // 与真实右键一样向缩略图发送 WM_CONTEXTMENU，由控件打开它的右键菜单
        private static void RightClick(Control control)
        {
            Point point = control.PointToScreen(new Point(5, 5));
            // 0x007B is WM_CONTEXTMENU. LParam packs the screen x into the low 16 bits and y into
            // the high 16 bits, so (100, 200) gives 100 | 200 << 16 = 13107300.
            var message = Message.Create(control.Handle, 0x007B, control.Handle, (IntPtr)(point.X | point.Y << 16));
            // WndProc is protected, so it can only be reached through reflection.
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { message });
        }

        private JObject Config()
        {
            return JObject.Parse(File.ReadAllText(configFile));
        }

        public void Dispose()
        {
            // main is null in tests that never call StartMain.
            main?.Dispose();
            // The recursive delete removes the library and the config folder together.
            Directory.Delete(root, true);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void GalleryShowsOneThumbnailPerWallpaperAndHidesNomediaUnlessShowAll(bool showAll)
        {
            Directory.CreateDirectory(Path.Combine(content, "bare"));
            // This project.json has no preview, file or type, so it checks that the gallery still
            // builds a visible thumbnail from a minimal file.
            File.WriteAllText(Path.Combine(content, "bare", "project.json"), "{ \"title\": \"没有预览、文件和类型\" }");
            // 出错时 LoadImageList 弹出模态的“程序异常”对话框：到时把它关掉，由断言报告
            using (var timer = new Timer { Interval = 3000, Enabled = true })
            {
                // The timer ticks on the UI thread while a modal dialog pumps messages, so it can
                // close any modal form that would otherwise block StartMain. The timer is disposed
                // once StartMain returns.
                timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToList().ForEach(form => form.Close());
                StartMain(showAll);
            }

            // The four thumbnails are web, video, hidden and bare. The empty folder is skipped
            // because it has no project.json.
            Assert.Equal(4, main.Controls["imgPanel"].Controls.Count);
            Assert.True(Thumbnail("bare").Visible);
            PictureBox web = Thumbnail("web");
            Assert.Equal(Path.Combine(content, "web", "preview.png"), web.ImageLocation);
            Assert.NotNull(web.Image);
            Assert.True(web.Visible);
            // Only the folder with .nomedia depends on ShowAll.
            Assert.Equal(showAll, Thumbnail("hidden").Visible);
        }

        [Fact]
        public void StatusBarShowsTypeAndTitleWhileMouseIsOverThumbnail()
        {
            StartMain();
            var toolLabel = ((StatusStrip)main.Controls["statusStrip"]).Items["toolLabel"];
            // Local helper that looks up the protected On* methods so the mouse events can be
            // raised directly.
            MethodInfo raise(string name) => typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance);

            raise("OnMouseEnter").Invoke(Thumbnail("video"), new object[] { EventArgs.Empty });
            // The video type is shown as 视频, followed by the title and the double-click hint.
            Assert.Equal("[视频]视频壁纸 - 双击打开", toolLabel.Text);
            raise("OnMouseLeave").Invoke(Thumbnail("video"), new object[] { EventArgs.Empty });
            Assert.Equal("", toolLabel.Text);
        }

        [Fact]
        public void ContextMenuHidesAndUnhidesWallpaper()
        {
            StartMain();
            PictureBox web = Thumbnail("web");
            string nomedia = Path.Combine(content, "web", ".nomedia");

            RightClick(web);
            Assert.Equal("隐藏", web.ContextMenuStrip.Items["hideItem"].Text);
            web.ContextMenuStrip.Items["hideItem"].PerformClick();
            // The menu opened by RightClick stays open after PerformClick, so it is closed before
            // the next right-click.
            web.ContextMenuStrip.Close();
            Assert.True(File.Exists(nomedia));
            Assert.False(web.Visible);

            RightClick(web);
            // The item's text reflects the current .nomedia state each time the menu opens.
            Assert.Equal("取消隐藏", web.ContextMenuStrip.Items["hideItem"].Text);
            web.ContextMenuStrip.Items["hideItem"].PerformClick();
            web.ContextMenuStrip.Close();
            Assert.False(File.Exists(nomedia));
            Assert.True(web.Visible);
        }

        [Fact]
        public void SettingsSaveShowAllAndDarkModeAndApplyThemToMainWindow()
        {
            StartMain();
            using (var set = new Set(main))
            {
                ((CheckBox)set.Controls["cbxShowAll"]).Checked = true;
                Assert.True((bool)Config()["ShowAll"]);
                Assert.True(Thumbnail("hidden").Visible);

                ((CheckBox)set.Controls["cbxDarkMode"]).Checked = false;
                Assert.False((bool)Config()["DarkMode"]);
                // With dark mode off, the main window falls back to the system window color.
                Assert.Equal(SystemColors.Window, main.BackColor);
            }
        }

        [Fact]
        public void AboutShowsVersionAndPicture()
        {
            using (var about = new About())
            {
                Assert.Equal("v1.0.0", about.Controls["labVer"].Text);
                Assert.NotNull(((PictureBox)about.Controls["picWXZSM"]).Image);
            }
        }

        [Fact]
        public void ProgramStartsWithNewtonsoftJsonOnlyInsideTheExe()
        {
            WriteConfig(false);
            string app = Path.Combine(root, "app");
            Directory.CreateDirectory(app);
            string here = AppDomain.CurrentDomain.BaseDirectory;
            // Only the exe and the System.*.dll files are copied, not Newtonsoft.Json.dll, so the
            // program can start only if it carries the JSON library itself.
            foreach (var file in Directory.GetFiles(here, "Wallpaper Engine Viewer.exe").Concat(Directory.GetFiles(here, "System.*.dll")))
            {
                File.Copy(file, Path.Combine(app, Path.GetFileName(file)));
            }
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(app, "Wallpaper Engine Viewer.exe") + "\"") { UseShellExecute = false, RedirectStandardError = true };
            using (var process = Process.Start(start))
            {
                // Success means the process is still running after 5 seconds. An early exit fails
                // the test and reports stderr as the message.
                bool exited = process.WaitForExit(5000);
                if (!exited)
                {
                    process.Kill();
                }
                Assert.False(exited, process.StandardError.ReadToEnd());
            }
        }

        [Theory]
        [InlineData("web", "网页")]
        [InlineData("video", "视频")]
        [InlineData("scene", "情景")]
        [InlineData("preset", "未知")]
        public void FolderEntityNamesWallpaperTypes(string type, string name)
        {
            // Unknown type codes such as preset map to 未知.
            Assert.Equal(name, new FolderEntity { FileType = type }.FileType);
        }

        [Fact]
        public void FolderEntityReadsProjectJsonAndNomedia()
        {
            var web = new FolderEntity { FolderPath = Path.Combine(content, "web") };
            Assert.Equal("网页壁纸", (string)web.GetJSON["title"]);
            Assert.True(web.IsShow);
            Assert.False(new FolderEntity { FolderPath = Path.Combine(content, "hidden") }.IsShow);
            // A folder without project.json gives a null GetJSON.
            Assert.Null(new FolderEntity { FolderPath = Path.Combine(content, "empty") }.GetJSON);

            // Truncated JSON is also expected to give null rather than throw.
            File.WriteAllText(Path.Combine(content, "empty", "project.json"), "{ \"title\": ");
            Assert.Null(new FolderEntity { FolderPath = Path.Combine(content, "empty") }.GetJSON);
        }

        [Fact]
        public void UserDataWritesDefaultsOnFirstRunAndReadsBackWhatWasSaved()
        {
            // No config file exists yet, because the constructor only set the environment
            // variable. The first read is expected to write defaults: DarkMode on, ShowAll off,
            // empty library path.
            UserData userData = new UserData().GetUserData();
            Assert.True(File.Exists(configFile));
            Assert.True(userData.DarkMode);
            Assert.False(userData.ShowAll);
            Assert.Equal("", userData.SteamLibraryPath);

            userData.ShowAll = true;
            userData.SteamLibraryPath = root;
            userData.SetUserData(userData);
            // A fresh instance reads the saved values back from disk rather than from memory.
            UserData read = new UserData().GetUserData();
            Assert.True(read.ShowAll);
            Assert.Equal(root, read.SteamLibraryPath);
        }
    }
}
