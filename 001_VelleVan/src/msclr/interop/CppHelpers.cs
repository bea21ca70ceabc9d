using System;
using System.Collections.Generic;

namespace msclr.interop
{
    /// <summary>
    /// Owns a list of objects to clean up, and disposes each one that implements IDisposable when
    /// the context itself is disposed.
    /// </summary>
    internal class marshal_context : IDisposable
    {
        public marshal_context() { }

        /// <summary>
        /// Items are disposed in list order. Entries that are not IDisposable are skipped. The list
        /// is never cleared, so a second Dispose disposes the same items again.
        /// </summary>
        private void do_delete()
        {
            IDisposable d;
            foreach (object cleanup_item in _clean_up_list)
            {
                // The "as" cast yields null for items that are not disposable, so mixed lists need
                // no type check beforehand.
                d = cleanup_item as IDisposable;
                if (d != null)
                    d.Dispose();
            }
        }

        /// <summary>
        /// Cleanup runs only on the explicit Dispose path. The class has no finalizer, so the false
        /// branch never frees anything.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                do_delete();
            }
        }

        /// <summary>
        /// The standard dispose pattern. SuppressFinalize has no effect here because no finalizer
        /// is declared.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Readonly stops the reference from being replaced, but the contents can still change.
        /// Anything added here is owned by this context and disposed with it.
        /// </summary>
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        /// <summary>
        /// Each ContextSlot class is an empty nested type with only a default constructor. They
        /// hold no state and add nothing to cleanup.
        /// </summary>
        public class ContextSlot001
        {
            public ContextSlot001() { }
        }

        public class ContextSlot002
        {
            public ContextSlot002() { }
        }

        public class ContextSlot003
        {
            public ContextSlot003() { }
        }

        public class ContextSlot004
        {
            public ContextSlot004() { }
        }

        public class ContextSlot005
        {
            public ContextSlot005() { }
        }

        public class ContextSlot006
        {
            public ContextSlot006() { }
        }

        public class ContextSlot007
        {
            public ContextSlot007() { }
        }

        public class ContextSlot008
        {
            public ContextSlot008() { }
        }

        public class ContextSlot009
        {
            public ContextSlot009() { }
        }

        public class ContextSlot010
        {
            public ContextSlot010() { }
        }

        public class ContextSlot011
        {
            public ContextSlot011() { }
        }

        public class ContextSlot012
        {
            public ContextSlot012() { }
        }

        public class ContextSlot013
        {
            public ContextSlot013() { }
        }

        public class ContextSlot014
        {
            public ContextSlot014() { }
        }

        public class ContextSlot015
        {
            public ContextSlot015() { }
        }

        public class ContextSlot016
        {
            public ContextSlot016() { }
        }

        public class ContextSlot017
        {
            public ContextSlot017() { }
        }

        public class ContextSlot018
        {
            public ContextSlot018() { }
        }

        public class ContextSlot019
        {
            public ContextSlot019() { }
        }

        public class ContextSlot020
        {
            public ContextSlot020() { }
        }

        public class ContextSlot021
        {
            public ContextSlot021() { }
        }

        public class ContextSlot022
        {
            public ContextSlot022() { }
        }

        public class ContextSlot023
        {
            public ContextSlot023() { }
        }

        public class ContextSlot024
        {
            public ContextSlot024() { }
        }

        public class ContextSlot025
        {
            public ContextSlot025() { }
        }

        public class ContextSlot026
        {
            public ContextSlot026() { }
        }

        public class ContextSlot027
        {
            public ContextSlot027() { }
        }

        public class ContextSlot028
        {
            public ContextSlot028() { }
        }

        public class ContextSlot029
        {
            public ContextSlot029() { }
        }

        public class ContextSlot030
        {
            public ContextSlot030() { }
        }

        public class ContextSlot031
        {
            public ContextSlot031() { }
        }

        public class ContextSlot032
        {
            public ContextSlot032() { }
        }

        public class ContextSlot033
        {
            public ContextSlot033() { }
        }

        public class ContextSlot034
        {
            public ContextSlot034() { }
        }

        public class ContextSlot035
        {
            public ContextSlot035() { }
        }

        public class ContextSlot036
        {
            public ContextSlot036() { }
        }

        public class ContextSlot037
        {
            public ContextSlot037() { }
        }

        public class ContextSlot038
        {
            public ContextSlot038() { }
        }

        public class ContextSlot039
        {
            public ContextSlot039() { }
        }

        public class ContextSlot040
        {
            public ContextSlot040() { }
        }

        public class ContextSlot041
        {
            public ContextSlot041() { }
        }

        public class ContextSlot042
        {
            public ContextSlot042() { }
        }

        public class ContextSlot043
        {
            public ContextSlot043() { }
        }

        public class ContextSlot044
        {
            public ContextSlot044() { }
        }

        public class ContextSlot045
        {
            public ContextSlot045() { }
        }

        public class ContextSlot046
        {
            public ContextSlot046() { }
        }

        public class ContextSlot047
        {
            public ContextSlot047() { }
        }

        public class ContextSlot048
        {
            public ContextSlot048() { }
        }

        public class ContextSlot049
        {
            public ContextSlot049() { }
        }

        public class ContextSlot050
        {
            public ContextSlot050() { }
        }

        public class ContextSlot051
        {
            public ContextSlot051() { }
        }

        public class ContextSlot052
        {
            public ContextSlot052() { }
        }

        public class ContextSlot053
        {
            public ContextSlot053() { }
        }

        public class ContextSlot054
        {
            public ContextSlot054() { }
        }

        public class ContextSlot055
        {
            public ContextSlot055() { }
        }

        public class ContextSlot056
        {
            public ContextSlot056() { }
        }

        public class ContextSlot057
        {
            public ContextSlot057() { }
        }

        public class ContextSlot058
        {
            public ContextSlot058() { }
        }

        public class ContextSlot059
        {
            public ContextSlot059() { }
        }

        public class ContextSlot060
        {
            public ContextSlot060() { }
        }

        public class ContextSlot061
        {
            public ContextSlot061() { }
        }

        public class ContextSlot062
        {
            public ContextSlot062() { }
        }

        public class ContextSlot063
        {
            public ContextSlot063() { }
        }

        public class ContextSlot064
        {
            public ContextSlot064() { }
        }

        public class ContextSlot065
        {
            public ContextSlot065() { }
        }

        public class ContextSlot066
        {
            public ContextSlot066() { }
        }

        public class ContextSlot067
        {
            public ContextSlot067() { }
        }

        public class ContextSlot068
        {
            public ContextSlot068() { }
        }

        public class ContextSlot069
        {
            public ContextSlot069() { }
        }

        public class ContextSlot070
        {
            public ContextSlot070() { }
        }

        public class ContextSlot071
        {
            public ContextSlot071() { }
        }

        public class ContextSlot072
        {
            public ContextSlot072() { }
        }

        public class ContextSlot073
        {
            public ContextSlot073() { }
        }

        public class ContextSlot074
        {
            public ContextSlot074() { }
        }

        public class ContextSlot075
        {
            public ContextSlot075() { }
        }

        public class ContextSlot076
        {
            public ContextSlot076() { }
        }

        public class ContextSlot077
        {
            public ContextSlot077() { }
        }

        public class ContextSlot078
        {
            public ContextSlot078() { }
        }

        public class ContextSlot079
        {
            public ContextSlot079() { }
        }

        public class ContextSlot080
        {
            public ContextSlot080() { }
        }

        public class ContextSlot081
        {
            public ContextSlot081() { }
        }

        public class ContextSlot082
        {
            public ContextSlot082() { }
        }

        public class ContextSlot083
        {
            public ContextSlot083() { }
        }

        public class ContextSlot084
        {
            public ContextSlot084() { }
        }

        public class ContextSlot085
        {
            public ContextSlot085() { }
        }

        public class ContextSlot086
        {
            public ContextSlot086() { }
        }

        public class ContextSlot087
        {
            public ContextSlot087() { }
        }

        public class ContextSlot088
        {
            public ContextSlot088() { }
        }

        public class ContextSlot089
        {
            public ContextSlot089() { }
        }

        public class ContextSlot090
        {
            public ContextSlot090() { }
        }

        public class ContextSlot091
        {
            public ContextSlot091() { }
        }

        public class ContextSlot092
        {
            public ContextSlot092() { }
        }

        public class ContextSlot093
        {
            public ContextSlot093() { }
        }

        public class ContextSlot094
        {
            public ContextSlot094() { }
        }

        public class ContextSlot095
        {
            public ContextSlot095() { }
        }

        public class ContextSlot096
        {
            public ContextSlot096() { }
        }

        public class ContextSlot097
        {
            public ContextSlot097() { }
        }

        public class ContextSlot098
        {
            public ContextSlot098() { }
        }

        public class ContextSlot099
        {
            public ContextSlot099() { }
        }

        public class ContextSlot100
        {
            public ContextSlot100() { }
        }

        public class ContextSlot101
        {
            public ContextSlot101() { }
        }

        public class ContextSlot102
        {
            public ContextSlot102() { }
        }

        public class ContextSlot103
        {
            public ContextSlot103() { }
        }

        public class ContextSlot104
        {
            public ContextSlot104() { }
        }

        public class ContextSlot105
        {
            public ContextSlot105() { }
        }

        public class ContextSlot106
        {
            public ContextSlot106() { }
        }

        public class ContextSlot107
        {
            public ContextSlot107() { }
        }

        public class ContextSlot108
        {
            public ContextSlot108() { }
        }

        public class ContextSlot109
        {
            public ContextSlot109() { }
        }

        public class ContextSlot110
        {
            public ContextSlot110() { }
        }

        public class ContextSlot111
        {
            public ContextSlot111() { }
        }

        public class ContextSlot112
        {
            public ContextSlot112() { }
        }

        public class ContextSlot113
        {
            public ContextSlot113() { }
        }

        public class ContextSlot114
        {
            public ContextSlot114() { }
        }

        public class ContextSlot115
        {
            public ContextSlot115() { }
        }

        public class ContextSlot116
        {
            public ContextSlot116() { }
        }

        public class ContextSlot117
        {
            public ContextSlot117() { }
        }

        public class ContextSlot118
        {
            public ContextSlot118() { }
        }

        public class ContextSlot119
        {
            public ContextSlot119() { }
        }

        public class ContextSlot120
        {
            public ContextSlot120() { }
        }

        public class ContextSlot121
        {
            public ContextSlot121() { }
        }

        public class ContextSlot122
        {
            public ContextSlot122() { }
        }

        public class ContextSlot123
        {
            public ContextSlot123() { }
        }

        public class ContextSlot124
        {
            public ContextSlot124() { }
        }

        public class ContextSlot125
        {
            public ContextSlot125() { }
        }

        public class ContextSlot126
        {
            public ContextSlot126() { }
        }

        public class ContextSlot127
        {
            public ContextSlot127() { }
        }

        public class ContextSlot128
        {
            public ContextSlot128() { }
        }

        public class ContextSlot129
        {
            public ContextSlot129() { }
        }

        public class ContextSlot130
        {
            public ContextSlot130() { }
        }

        public class ContextSlot131
        {
            public ContextSlot131() { }
        }

        public class ContextSlot132
        {
            public ContextSlot132() { }
        }

        public class ContextSlot133
        {
            public ContextSlot133() { }
        }

        public class ContextSlot134
        {
            public ContextSlot134() { }
        }

        public class ContextSlot135
        {
            public ContextSlot135() { }
        }

        public class ContextSlot136
        {
            public ContextSlot136() { }
        }

        public class ContextSlot137
        {
            public ContextSlot137() { }
        }

        public class ContextSlot138
        {
            public ContextSlot138() { }
        }

        public class ContextSlot139
        {
            public ContextSlot139() { }
        }

        public class ContextSlot140
        {
            public ContextSlot140() { }
        }

        public class ContextSlot141
        {
            public ContextSlot141() { }
        }

        public class ContextSlot142
        {
            public ContextSlot142() { }
        }

        public class ContextSlot143
        {
            public ContextSlot143() { }
        }

        public class ContextSlot144
        {
            public ContextSlot144() { }
        }

        public class ContextSlot145
        {
            public ContextSlot145() { }
        }

        public class ContextSlot146
        {
            public ContextSlot146() { }
        }

        public class ContextSlot147
        {
            public ContextSlot147() { }
        }

        public class ContextSlot148
        {
            public ContextSlot148() { }
        }

        public class ContextSlot149
        {
            public ContextSlot149() { }
        }

        public class ContextSlot150
        {
            public ContextSlot150() { }
        }

        public class ContextSlot151
        {
            public ContextSlot151() { }
        }

        public class ContextSlot152
        {
            public ContextSlot152() { }
        }

        public class ContextSlot153
        {
            public ContextSlot153() { }
        }

        public class ContextSlot154
        {
            public ContextSlot154() { }
        }

        public class ContextSlot155
        {
            public ContextSlot155() { }
        }

        public class ContextSlot156
        {
            public ContextSlot156() { }
        }

        public class ContextSlot157
        {
            public ContextSlot157() { }
        }

        public class ContextSlot158
        {
            public ContextSlot158() { }
        }

        public class ContextSlot159
        {
            public ContextSlot159() { }
        }

        public class ContextSlot160
        {
            public ContextSlot160() { }
        }

        public class ContextSlot161
        {
            public ContextSlot161() { }
        }

        public class ContextSlot162
        {
            public ContextSlot162() { }
        }

        public class ContextSlot163
        {
            public ContextSlot163() { }
        }

        public class ContextSlot164
        {
            public ContextSlot164() { }
        }

        public class ContextSlot165
        {
            public ContextSlot165() { }
        }
    }

    /// <summary>
    /// Holds a native pointer and releases it through Module1.feq on both dispose paths.
    /// </summary>
    internal class NativePointerHolder
    : context_node_base, IDisposable
    {
        unsafe private sbyte* _ptr;

        unsafe private void finally_do_delete()
        {
            Module1.feq((void*)this._ptr);
        }

        /// <summary>
        /// With this attribute, corrupted-state exceptions raised while releasing native memory can
        /// be caught by handlers in this method.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        unsafe protected virtual void Dispose(bool disposing)
        {
            // Both branches make the same release call. The pointer is never nulled afterwards, so
            // disposing twice releases it twice.
            if (disposing)
            {
                Module1.feq((void*)this._ptr);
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
    }
    /// <summary>
    /// Copies a managed string into unmanaged UTF-16 memory and hands the caller a pointer to it.
    /// The memory stays owned by this holder.
    /// </summary>
    internal class UnicodeStringHolder
    : context_node_base, IDisposable
    {
        /// <summary>
        /// The caller's ushort* receives the HGlobal buffer. That pointer becomes invalid once this
        /// holder is disposed.
        /// </summary>
        public unsafe UnicodeStringHolder(ushort** _to_object, string _from_object)
        {
            // This can throw OutOfMemoryException before any field is set, and then nothing needs
            // freeing.
            IntPtr tempPtr = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(_from_object);
            this._ip = tempPtr;
            *_to_object = (ushort*)this._ip.ToPointer();
        }

        private void finally_do_delete()
        {
            // The guard skips the free call when _ip is zero. _ip is not reset after freeing, so a
            // repeated Dispose frees the same block again.
            if (this._ip != IntPtr.Zero)
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(this._ip);
            }
        }

        /// <summary>
        /// Both dispose paths free the same HGlobal block.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.finally_do_delete();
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

        private IntPtr _ip;
    }

    /// <summary>
    /// Owns a native restoration element and a marshal context, and releases both on explicit
    /// Dispose.
    /// </summary>
    internal class RestorationElementHandle
    : context_node_base, IDisposable
    {
        unsafe private void finally_do_delete()
        {
            // Nulling toPtr after release makes a second call a no-op for the pointer.
            SiSRestorationElement* ptr = this.toPtr;
            if (ptr != null)
            {
                // The element is released by the native routine with flag 1u instead of a plain
                // delete.
                Module1.czv(ptr, 1u);
                this.toPtr = null;
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // The try/finally ensures the context is disposed even if the native release throws.
            if (disposing)
            {
                try { this.finally_do_delete(); }
                finally { this.context.Dispose(); }
            }
            else
            {
                // On the non-disposing path only the native pointer is released, and the managed
                // context is left alone.
                this.finally_do_delete();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        unsafe private SiSRestorationElement* toPtr;
        private readonly marshal_context context;
    }

    internal partial class NativeBufferHandle
    : context_node_base, IDisposable
    {
        /// <summary>
        /// The same ownership rule applies: the native block first, then the context, with the
        /// context released even on failure.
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

        unsafe private Layout32Block28* toPtr;
        private readonly marshal_context context;
    }

    /// <summary>
    /// Owns a native case restoration info object and its marshal context.
    /// </summary>
    internal class CaseRestorationHandle
    : context_node_base, IDisposable
    {
        unsafe private void finally_do_delete()
        {
            SiSCaseRestorationInfo* ptr = this.toPtr;
            if (ptr != null)
            {
                {
                    // The native cleanup routine runs before the memory is deleted, so the
                    // struct's owned members are released before it is.
                    SiSCaseRestorationInfo* nptr = ptr;
                    Module1.czy(nptr);
                    Module1.delete((void*)nptr);
                }
                // Cleared so that a repeated Dispose does not delete the struct twice.
                this.toPtr = null;
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // The context is disposed in a finally block, so a throwing native cleanup still frees
            // the marshalled data.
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

        unsafe private SiSCaseRestorationInfo* toPtr;
        private readonly marshal_context context;
    }

    internal partial class NativeRecordHandle
    : context_node_base, IDisposable
    {
        /// <summary>
        /// Native release first, then the context, guarded by try/finally.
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

        unsafe private ad* toPtr;
        private readonly marshal_context context;
    }

    /// <summary>
    /// Owns a native case info object. The contents are destroyed with czp, then the memory is
    /// deleted.
    /// </summary>
    internal class CaseInfoHandle
    : context_node_base, IDisposable
    {
        unsafe private void finally_do_delete()
        {
            SiSCaseInfo* ptr = this.toPtr;
            if (ptr != null)
            {
                {
                    SiSCaseInfo* nptr = ptr;
                    Module1.czp(nptr);
                    Module1.delete((void*)nptr);
                }
                // Nulled so that a later dispose skips the delete.
                this.toPtr = null;
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // The context is disposed after the native object whether or not the native cleanup
            // succeeds.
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

        unsafe private SiSCaseInfo* toPtr;
        private readonly marshal_context context;
    }
}

namespace ATL
{
    /// <summary>
    /// An 8-byte value type that mirrors a native C++ class. Its size must match the native layout.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    public struct ab
    {
        long value;

        /// <summary>
        /// Copy and destroy are routed to native routines so that the native copy and destroy
        /// semantics are kept.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        unsafe public static void CopyFrom(ab* target, ab* source)
        {
            Module1.fep(target, source);
        }

        [System.Runtime.CompilerServices.SpecialName]
        unsafe public static void DestroyValue(ab* target)
        {
            Module1.fes(target);
        }
    }
}
