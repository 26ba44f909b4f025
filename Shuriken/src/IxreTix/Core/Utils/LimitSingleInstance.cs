/*
 * Detects whether another process already holds a named mutex. The constructor creates or opens
 * the mutex with initial ownership and keeps the Win32 error code, and IsAnotherInstanceRunning
 * compares that code with ERROR_ALREADY_EXISTS. The finalizer releases and closes the handle, so
 * the object must stay reachable for as long as the name should stay claimed.
 */
using System;
using System.Runtime.InteropServices;

namespace Shuriken.Core.Utils
{
    public class LimitSingleInstance
    {
        public const int ERROR_ALREADY_EXISTS = 183;

        private int m_LastWin32Error;
        private IntPtr m_hMutex = IntPtr.Zero;

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern IntPtr CreateMutex(IntPtr lpMutexAttributes, bool bInitialOwner, string lpName);

        /// <summary>
        /// http://msdn.microsoft.com/en-us/library/ms684266.aspx
        /// 
        /// </summary>
        /// <param name="hMutex"></param>
        /// <returns></returns>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool ReleaseMutex(IntPtr hMutex);

        [DllImport("kernel32.dll", EntryPoint = "SetLastError", SetLastError = false)]
        static extern void SetLastError(uint dwErrCode);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool CloseHandle(IntPtr hObject);

        public LimitSingleInstance(string MutexName)
        {
            // Clear previous last error 
            SetLastError(0);

            m_hMutex = CreateMutex(IntPtr.Zero, true, MutexName);
            // The error is read right after CreateMutex, before any other call can overwrite it;
            // for an existing mutex the call still returns a handle but sets 183.
            m_LastWin32Error = Marshal.GetLastWin32Error();
        }

        ~LimitSingleInstance()
        {
            if (m_hMutex != IntPtr.Zero)
            {
                // Clear previous last error 
                SetLastError(0);

                ReleaseMutex(m_hMutex);
                CloseHandle(m_hMutex);
                m_hMutex = IntPtr.Zero;
                m_LastWin32Error = Marshal.GetLastWin32Error();

            }
        }


        public bool IsAnotherInstanceRunning()
        {
            return (ERROR_ALREADY_EXISTS == m_LastWin32Error);
        }

    }
}
