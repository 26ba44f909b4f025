/*
 * Detects a second running copy through a named Win32 mutex. The constructor creates or opens the
 * mutex and records the error code from that call, and IsAnotherInstanceRunning is true when that
 * code says the name already existed. The handle is held until the finalizer releases and closes
 * it, so the object has to stay reachable for the check to cover the whole run.
 */
using System;
using System.Runtime.InteropServices;


namespace Shuriken.Core.Utils
{ 
    /// <summary>
    /// limits application to single instance
    /// </summary>
    public class LimitSingleInstance
    {
        #region Interop
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern IntPtr CreateMutex(IntPtr lpMutexAttributes, bool bInitialOwner,
           string lpName);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool ReleaseMutex(IntPtr hMutex);

        [DllImport("kernel32.dll")]
        static extern void SetLastError(UInt32 dwErrCode);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool CloseHandle(IntPtr hObject);
        #endregion

        #region Constants
        /// <summary>
        /// Win32 error code that CreateMutex sets when a mutex with that name already exists.
        /// </summary>
        public const int ERROR_ALREADY_EXISTS = 183;
        #endregion

        int m_LastWin32Error;
        IntPtr m_hMutex;

        /// <summary>
        /// create the named mutex
        /// </summary>
        public LimitSingleInstance(string MutexName)
        {
            // Clears the thread's last error so the value read afterwards comes from CreateMutex
            // alone.
            SetLastError(0);
            m_hMutex = CreateMutex(IntPtr.Zero, true, MutexName);
            // Read right away because any later call could overwrite the thread's last error.
            m_LastWin32Error = Marshal.GetLastWin32Error();
        }

        /// <summary>
        /// release if we created it.
        /// </summary>
        ~LimitSingleInstance()
        {
            // Runs only when a handle was obtained; zeroing it afterwards marks it as closed.
            if (m_hMutex != IntPtr.Zero)
            {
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
