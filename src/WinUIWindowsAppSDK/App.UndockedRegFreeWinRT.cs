/*
 * Declares a P/Invoke binding to the Windows App Runtime export that ensures the runtime is
 * loaded.
 */
namespace Microsoft.Windows.Foundation.UndockedRegFreeWinRTCS
{
    internal static class NativeMethods
    {
        [System.Runtime.InteropServices.DllImport("Microsoft.WindowsAppRuntime.dll", EntryPoint = "WindowsAppRuntime_EnsureIsLoaded", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = false)]
        internal static extern int WindowsAppRuntime_EnsureIsLoaded();
    }
}
