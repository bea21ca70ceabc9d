using System;
using System.Xml.Serialization;

namespace msclr.interop
{
    internal partial class CadValueDataHandle
    : context_node_base, IDisposable
    {
        /// <summary>
        /// Releases the native CAD value first. The marshal context is disposed in finally, so it
        /// is freed even if the release throws.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try { this.finally_do_delete(); }
                finally { this.context.Dispose(); }
            }
            else
            {
                this.finally_do_delete();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        unsafe private SiSCADValueData* toPtr;
        private readonly marshal_context context;
    }
}//msclr.interop

#region SiSCADValueData
/// <summary>
/// A native layout of 32 bytes. The managed definition must keep this size to match the native
/// struct.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 32)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SiSCADValueData
{
    private long data;

    /// <summary>
    /// Copying goes through a native routine, so any members the native type owns are copied as
    /// native code defines.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    unsafe public static void CopyFrom(SiSCADValueData* target, SiSCADValueData* source)
    {
        Module1.dbv(target, source);
    }
}
#endregion
