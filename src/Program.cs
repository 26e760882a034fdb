/*
 * Registers an assembly resolver before any form exists, then runs the Main window's message loop.
 * The resolver supplies Newtonsoft.Json from bytes in the resources, so the DLL need not be on
 * disk.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace Wallpaper_Engine_Viewer
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {

            // The resolver is registered before Main is constructed, so it is already in place if
            // the runtime fails to find Newtonsoft.Json while that form runs.
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Main());
        }


        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            //加载指定DLL
            //sender: 出现异常的应用程序域, args.Name: 导致异常的程序集名
            string assemblyName = new AssemblyName(args.Name).Name;
            Assembly assembly = null;

            switch (assemblyName)
            {
                // For SunnyUI and any other name the resolver returns null, so the normal load
                // failure stands.
                case "SunnyUI":
                    break;

                case "Newtonsoft.Json":
                    assembly = Assembly.Load(Properties.Resources.Newtonsoft_Json);
                    break;

                default:
                    break;
            }


            return assembly;


        }
    }
}
