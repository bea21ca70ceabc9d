using System;
using System.Windows;

namespace VelleVan
{
    /// <summary>
    /// A process-wide bridge that forwards window and raw HID input to the native device layer.
    /// </summary>
    public sealed class SiCAPIHIDDeviceManager : IDisposable
    {
        /******************************* Private methods ************/
        private SiCAPIHIDDeviceManager()
        {
            m_bInited = false; 
        }

        /*
         * since we are creating a .net object, we must create a static function (getter) to obtain its handle and use it during our app execution
         */
        private static readonly SiCAPIHIDDeviceManager instance = new SiCAPIHIDDeviceManager();

        /// <summary>
        /// The single instance is created during type initialization and shared by every caller.
        /// </summary>
        public static SiCAPIHIDDeviceManager Instance               
        {
          get { return instance;}
        }

        /// <summary>
        /// This method is empty, so Dispose releases nothing.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        unsafe protected void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /******************************* Protected method declarations **/
        protected bool m_bInited;

        /******************************* Public methods **************/
        public bool IsInited()
        {
            // True once Connect has connected the native layer to a window.
            return m_bInited;
        }

        /// <summary>
        /// A zero handle returns false without calling the native layer. A non-zero handle is
        /// passed through as an HWND.
        /// </summary>
        unsafe public bool Connect(IntPtr hMainWindow)
        {
            bool result = false;
            
            if (hMainWindow != IntPtr.Zero)
            {
                result = Module1.ConnectHIDDeviceManager(Module1.GetHIDDeviceManager(), (HWND__*)hMainWindow.ToPointer());
                m_bInited = result;
            }           
            return result;
        }

        unsafe public bool IsDataEvaluationActive()
        {
            return Module1.IsHIDDataEvaluationActive(Module1.GetHIDDeviceManager());
        }

        /// <summary>
        /// The input code travels in the pointer value itself and is truncated to 32 bits. It is
        /// not dereferenced.
        /// </summary>
        unsafe public bool OnRawInput(IntPtr ptrInputCode, IntPtr ptrRawInput)
        {
            return Module1.OnHIDRawInput(Module1.GetHIDDeviceManager(), (uint)ptrInputCode.ToPointer(),
                (HRAWINPUT__*)ptrRawInput.ToPointer());
        }
    } //end of class SiCAPIHIDDeviceManager
}
