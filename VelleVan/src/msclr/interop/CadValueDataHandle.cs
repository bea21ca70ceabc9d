/*
 * Builds and owns the native copy of a CAD value for outgoing messages. The handle allocates a
 * zeroed SiSCADValueData, copies the numbers directly, the string through alloc_string and the
 * bool? through from_nullable. marshal_context adds the handle to its clean-up list, and Dispose
 * later frees the string and the record.
 */
using System;
using System.Xml.Serialization;

namespace msclr.interop
{
    internal partial class CadValueDataHandle
    : context_node_base, IDisposable
    {
        public unsafe CadValueDataHandle(SiSCADValueData** _to_object, VelleVan.Consts.SiSCADValueData _from_object)
        {
            this.context = new marshal_context();
            SiSCADValueData* ptr = (SiSCADValueData*)System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(SiSCADValueData)).ToPointer();
            *ptr = default(SiSCADValueData);
            ptr->uiDataTypes = _from_object.uiDataTypes;
            ptr->iVal = _from_object.iVal;
            ptr->sVal = marshal_context.alloc_string(_from_object.sVal);
            ptr->bVal = _from_object.bVal;
            // Uses the -1/0/1 encoding that the reader in marshal_context decodes with
            // to_nullable, so the two must stay in step.
            ptr->tsVal = marshal_context.from_nullable(_from_object.tsVal);
            ptr->dVal = _from_object.dVal;
            this.toPtr = ptr;
            *_to_object = ptr;
        }

        unsafe private void finally_do_delete()
        {
            // The value owns its string block, which goes before the value itself.
            SiSCADValueData* ptr = this.toPtr;
            if (ptr != null)
            {
                Module1.free(ptr->sVal);
                Module1.delete(ptr);
                this.toPtr = null;
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // The record goes first and the inner context second, in finally, so the context is
            // disposed even if the native free throws.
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
/// Native-layout record that the handle fills through a pointer; the Size of 32 bytes sets what
/// sizeof reports, and so what AllocHGlobal reserves.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 32)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SiSCADValueData
{
    public uint uiDataTypes;
    public int iVal;
    unsafe public ushort* sVal;
    public bool bVal;
    /// <summary>
    /// The three-state value: -1 for null
    /// </summary>
    public sbyte tsVal;
    public double dVal;

    /// <summary>
    /// A copy of one record into another goes through Module1.CopyCADValueData rather than a
    /// field-by-field copy.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    unsafe public static void CopyFrom(SiSCADValueData* target, SiSCADValueData* source)
    {
        Module1.CopyCADValueData(target, source);
    }
}
#endregion
