using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace integradbaccess.util
{
    /// <summary>
    /// Suplanta a un usuario de Windows mientras dura el bloque using.
    /// </summary>
    public class Impersonator : IDisposable
    {
        private const int LOGON32_LOGON_INTERACTIVE = 2;
        private const int LOGON32_PROVIDER_DEFAULT = 0;

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword,
            int dwLogonType, int dwLogonProvider, out IntPtr phToken);

        [DllImport("kernel32.dll")]
        private static extern bool CloseHandle(IntPtr handle);

        private WindowsImpersonationContext context;

        /// <exception cref="Win32Exception">Si el usuario no puede iniciar sesión.</exception>
        public Impersonator(string userName, string domainName, string password)
        {
            IntPtr token;
            if (!LogonUser(userName, domainName, password, LOGON32_LOGON_INTERACTIVE, LOGON32_PROVIDER_DEFAULT, out token))
                throw new Win32Exception(Marshal.GetLastWin32Error());
            try
            {
                context = new WindowsIdentity(token).Impersonate();
            }
            finally
            {
                CloseHandle(token);
            }
        }

        public void Dispose()
        {
            if (context != null)
                context.Undo();
            context = null;
        }
    }
}
