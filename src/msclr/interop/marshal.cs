/*
 * Provides disposable holders that tie unmanaged string buffers to managed objects, plus a context
 * that disposes a list of such holders together. marshal_context.Dispose walks _clean_up_list and
 * disposes each entry that implements IDisposable. context_node_wchar copies a string into
 * unmanaged UTF-16 memory, hands the pointer out through its constructor argument, and frees the
 * memory on Dispose or finalization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    internal class context_node_base
    {
        public static bool _Needs_Context = true;

        public context_node_base() {}
    }

    internal class marshal_context : IDisposable
    {
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        public marshal_context()
        {
        }

        void cleanUp()
        {
            // Entries that do not implement IDisposable are skipped, and all entries stay in the
            // list afterwards.
            foreach (object marshal_cleanup_object in this._clean_up_list)
            {
                IDisposable marshal_cleanup_information = marshal_cleanup_object as IDisposable;
                if (marshal_cleanup_information != null)
                {
                    marshal_cleanup_information.Dispose();
                }
            }
        }

        /// <summary>
        /// marshal_context has no finalizer, so cleanup happens only through Dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing) { if (disposing) { cleanUp(); } }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

        public class cleanup_node
        {
            public cleanup_node()
            {
            }
        }

        public class reference_node
        {
            public reference_node()
            {
            }
        }
    }

    internal class context_node_char : context_node_base, IDisposable
    {
        private unsafe sbyte* _ptr;

        ~context_node_char() { releaseBuffer(); }
        private unsafe void releaseBuffer() { NativeMethods.DeleteArray(_ptr); _ptr = null; }
        protected virtual unsafe void Dispose(bool disposing) { if (disposing) { NativeMethods.DeleteArray(_ptr); _ptr = null; } else { releaseBuffer(); } }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
    }

    internal class context_node_wchar : context_node_base, IDisposable
    {
        IntPtr _ip;

        public unsafe context_node_wchar(char** marshal_to, string marshal_from)
        {
            // The unmanaged copy is NUL-terminated UTF-16. The pointer written to marshal_to stays
            // valid only until this node is disposed or finalized.
            _ip = Marshal.StringToHGlobalUni(marshal_from);
            *marshal_to = (char*)_ip.ToPointer();
        }
        ~context_node_wchar() { OnFinalize(); }
        void OnFinalize()
        {
            // Zeroing _ip makes a second Dispose or the finalizer do nothing.
            if (_ip != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(_ip);
                _ip = IntPtr.Zero;
            }
        }
        protected virtual void Dispose(bool disposing) { if (disposing) { OnFinalize(); } else { OnFinalize(); } }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
    }
}
