/*
 * Startup entry that turns on visual styles and uses a named mutex to detect a second launch from
 * the same folder.
 */
using System.Windows.Forms;
using System.Reflection;
using System.Threading;

namespace TorsaRen.Framework.Win32Ex
{
    public static class ProgramEx
    {
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            var entryAssembly = Assembly.GetEntryAssembly();

            // The name combines the assembly name and the startup folder, so copies started from
            // different folders get different names.
            var one = (entryAssembly.FullName + " " + Application.StartupPath).GetHashCode().ToString();
            using (var mutex = new Mutex(false, one, out bool createNew))
            {

                if (createNew == true)
                {
                }
                else
                {
                    // The message says the program cannot be started twice from the same folder.
                    MessageBox.Show("同一文件夹不能重复启动");
                }
            }
        }
    }
}
