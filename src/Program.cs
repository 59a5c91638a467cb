/*
 * Turns the Today item on at launch by calling SenseState.StartSense.
 */
using Microsoft.Win32;


namespace StartSense_RALVILIN
{
    class Program
    {
        static void Main(string[] args)
        {
            SenseState.StartSense();
        }
    }
}
