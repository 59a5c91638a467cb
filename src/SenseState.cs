/*
 * Switches a Today screen item on or off by writing its Enabled value under HKEY_LOCAL_MACHINE,
 * and reads that value back. After each write, the start and stop methods broadcast a
 * settings-change message through coredll to notify top-level windows. All three members swallow
 * every exception, so failures are silent; in that case Enabled reports false.
 */
using System;

using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace StartSense_RALVILIN
{
    class SenseState
    {
        public const int HWND_BROADCAST = 0xffff;
        public const int WM_WININICHANGE = 26;

        [DllImport("coredll.dll", EntryPoint = "SendMessage")]
        static extern int SendMessage(IntPtr hWnd, uint msg, int wParam, int lParam);
        [DllImport("coredll.dll", EntryPoint = "PostMessage")]
        static extern bool PostMessage(IntPtr hWnd, uint msg, int wParam, int lParam);

        /// <summary>
        /// This changes the registry entry with the new value.
        /// </summary>
        public static void StartSense()
        {
            try
            {
                RegistryKey rk = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Today\\Items\\HTC Sense", true);
                if (rk != null)
                {
                    // Written as the integer 1; Enabled treats any stored value other than 0 as
                    // on.
                    rk.SetValue("Enabled", 1);
                    rk.Close();
                }
                // Posted even when the key is missing; PostMessage queues the broadcast and
                // returns without waiting for the windows that receive it.
                PostMessage(new IntPtr(HWND_BROADCAST), WM_WININICHANGE, 0xf2, 0);
            }
            catch (Exception)
            {
            }
        }

        public static void StopSense()
        {
            try
            {
                // Opened writable; if the key is missing, the write is skipped but the broadcast
                // below still happens.
                RegistryKey rk = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Today\\Items\\HTC Sense", true);
                if (rk != null)
                {
                    rk.SetValue("Enabled", 0);
                    rk.Close();
                }
                PostMessage(new IntPtr(HWND_BROADCAST), WM_WININICHANGE, 0xf2, 0);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Check if HTCSense GUI is enabled...
        /// </summary>
        public static bool Enabled
        {
            get
            {
                // Stays false if the key is absent or reading it throws.
                bool b = false;
                try
                {
                    RegistryKey rk = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Today\\Items\\HTC Sense", false);
                    if (rk != null)
                    {
                        // Any value other than "0" counts as on; a missing Enabled value counts as off.
                        b = rk.GetValue("Enabled", 0).ToString() != "0";
                        rk.Close();
                    }
                }
                catch (Exception)
                {
                }
                return b;
            }
        }
    }
}
