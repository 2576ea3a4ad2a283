using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Microsoft.WelcomeCenter
{
    public sealed class NativeResourceManager : IDisposable
    {
        /// <summary>
        /// IDs of strings defined by string table
        /// </summary>
        private enum ResID : int
        {
            /// <summary>
            /// String IDs follow this base; back through enabledPlugin take consecutive values
            /// after title.
            /// </summary>
            WCResBase = 0x5000,

            title = 0x5001,
            back,
            view,
            error,
            errorWizard,
            disabledPlugin,
            enabledPlugin,
        
        }

        private static class SafeNativeMethods
        {
            internal const uint DONT_RESOLVE_DLL_REFERENCES = 0x00000001;
            internal const uint LOAD_LIBRARY_AS_DATAFILE = 0x00000002;

            [DllImport("coredll.dll", SetLastError = true)]
            internal static extern IntPtr LoadLibraryExW(string lpLibFileName, IntPtr hFile, uint dwFlags);

            [DllImport("coredll.dll", SetLastError = true)]
            internal static extern int FreeLibrary(IntPtr hLibModule);

            [DllImport("coredll.dll", SetLastError = true)]
            internal static extern IntPtr LoadStringW(IntPtr hInstance, uint uID, StringBuilder lpBuffer, IntPtr cchBufferMax);
        }

        // Wrapped string manager for our native resources
        private IntPtr libraryHandle;

        private string title, view, back, error, errorWizard, disabledPlugin, enabledPlugin;
        
        public string DisabledPlugin { get { return disabledPlugin; } }
        
        public string EnabledPlugin { get { return enabledPlugin; } }
        
        public string Title { get { return title; } }

        public string View
        {
            get { return view; }
        }

        public string Back
        {
            get { return back; }
        }

        public string Error
        {
            get { return error; }
        }

        public string ErrorWizard
        {
            get { return errorWizard; }
        }

        public NativeResourceManager(string libraryName)
        {
            // Load the library for reading only. This is necessary when the resource was
            // built using LINK rather than RCC command-line tools.
            this.libraryHandle = SafeNativeMethods.LoadLibraryExW(libraryName, IntPtr.Zero, SafeNativeMethods.LOAD_LIBRARY_AS_DATAFILE);
            if (IntPtr.Zero == this.libraryHandle)
                throw new FileNotFoundException();

            LoadAllString();
        }

        /// <summary>
        /// Backstop finalizer
        /// </summary>
        ~NativeResourceManager()
        {
            Dispose(false);
        }

        /// <summary>
        /// Loads a string from the selected library
        /// </summary>
        /// <param name="id">ID of string to load</param>
        /// <returns>String corresponding to selected ID; null if not found</returns>
        public string GetString(int id)
        {
            // Null-string load safer than using memory buffer. We only call this from
            // predefined controls and APIs so we're certain we won't blow our buffer this way.

            IntPtr ptrLenUnicode = SafeNativeMethods.LoadStringW(this.libraryHandle, (uint)id, null, IntPtr.Zero);
            if (IntPtr.Zero == ptrLenUnicode)
                return null;

            // Load string returns us a pointer to the string AND the length. The length is
            // returned as a WORD as the first WORD before the actual start of the string
            // (which is returned for us).

            // Advancing a word before the pointer returned... The Int64 causes the
            // proper sign-extension if necessary (needed for higher address resources).
            IntPtr ptrWord = new IntPtr(ptrLenUnicode.ToInt64() - Marshal.SizeOf(typeof(UInt16)));

            // Now with the appropriate length we can marshal a string out of this. The
            // length /includes/ a null terminator so we decrement by 1.
            string value = Marshal.PtrToStringUni(ptrLenUnicode, (UInt16)Marshal.ReadInt16(ptrWord) - 1);

            // The handle field is the only native pointer in this wrapper object, it'd be nice if
            // we never accidentally collect the handle before we have stopped using it.
            GC.KeepAlive(this);
            return value;
        }

        /// <summary>
        /// Loaded once in the constructor; any string that is missing stays null.
        /// </summary>
        public void LoadAllString()
        {
            this.title = GetString((int)ResID.title);
            this.view = GetString((int)ResID.view);
            this.back = GetString((int)ResID.back);
            this.error = GetString((int)ResID.error);
            this.errorWizard = GetString((int)ResID.errorWizard);
            this.disabledPlugin = GetString((int)ResID.disabledPlugin);
            this.enabledPlugin = GetString((int)ResID.enabledPlugin);
        }

        private void Dispose(bool disposing)
        {
            // Zeroing the handle makes a second Dispose or the finalizer a no-op.
            if (IntPtr.Zero != this.libraryHandle)
            {
                SafeNativeMethods.FreeLibrary(this.libraryHandle);
                GC.KeepAlive(this);
                this.libraryHandle = IntPtr.Zero;
            }
        }

        /// <summary>
        /// The native resource manager will disallow marshaller finalization. We also shouldn't
        /// expose the public Close -- this doesn't represent a "handle" per se, but we
        /// are following the idioms to our best ability.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // The library is already freed, so the finalizer has nothing left to do.
            GC.SuppressFinalize(this);
        }
    }
}
