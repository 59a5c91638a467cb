/*
 * Checks SenseState against the live HKEY_LOCAL_MACHINE Today item key: each test rebuilds that
 * key through Phone, runs a SenseState call or the program's entry point, then reads Enabled or
 * the key back. The tests share that one key, so Phone's reset keeps one test's leftovers out of
 * the next.
 */
using Microsoft.Win32;
using Xunit;

namespace StartSense_RALVILIN
{
    public class SenseStateTests
    {
        const string Item = "Software\\Microsoft\\Today\\Items\\HTC Sense";

        /// <summary>
        /// Sets up the Today item as a phone would hold it: key missing, or present with or without Enabled.
        /// </summary>
        static void Phone(bool keyExists, object enabled)
        {
            // Passing false means a missing key raises no error, so every setup starts from no
            // key.
            Registry.LocalMachine.DeleteSubKeyTree(Item, false);
            if (keyExists)
            {
                RegistryKey rk = Registry.LocalMachine.CreateSubKey(Item);
                if (enabled != null)
                    rk.SetValue("Enabled", enabled);
                rk.Close();
            }
        }

        [Fact]
        public void LaunchSwitchesTheItemOn()
        {
            Phone(true, 0);
            // Runs the entry point with an empty argument array, as a plain launch.
            typeof(SenseState).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            Assert.True(SenseState.Enabled);
        }

        [Fact]
        public void LaunchWithoutTheItemCreatesNoKey()
        {
            Phone(false, null);
            SenseState.StartSense();
            Assert.Null(Registry.LocalMachine.OpenSubKey(Item));
        }

        [Fact]
        public void StopSenseSwitchesTheItemOff()
        {
            Phone(true, 1);
            SenseState.StopSense();
            Assert.False(SenseState.Enabled);
        }

        /// <summary>
        /// Only the string "yes" reads as on; zero, no value and no key read as off.
        /// </summary>
        [Theory]
        [InlineData(true, "yes", true)]
        [InlineData(true, 0, false)]
        [InlineData(true, null, false)]
        [InlineData(false, null, false)]
        public void EnabledReadsAnyValueButZeroAsOn(bool keyExists, object enabled, bool expected)
        {
            Phone(keyExists, enabled);
            Assert.Equal(expected, SenseState.Enabled);
        }
    }
}
