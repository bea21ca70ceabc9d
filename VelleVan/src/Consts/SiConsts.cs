/*
 * Two serializable records for device-change notifications: one describes a request to register
 * for changes of a device identified by a GUID string, the other carries a reported change event
 * together with its notification handle and the two raw message parameters.
 */
using System;
using System.Xml.Serialization;

namespace VelleVan.Consts
{
    #region DataObjects
    [Serializable]
    public class SiSDeviceChangeData
    {
        public EDeviceChangeAction eAction;
        public string sDeviceGUID;
        public IntPtr hDevNotify;

        /// <summary>
        /// Defaults make a fresh object a register request with an empty GUID string and a zero
        /// notification handle.
        /// </summary>
        public SiSDeviceChangeData()
        {
            eAction = EDeviceChangeAction.eDCA_Register;
            sDeviceGUID = "";
            hDevNotify = IntPtr.Zero;
        }
    }

    [Serializable]
    public class SiSDeviceChangedEventData
    {
        public EDeviceChangeEvent eEvent;
        public string sDeviceGUID;
        public IntPtr hDevNotify;
        public IntPtr wParam;
        public IntPtr lParam;

        public SiSDeviceChangedEventData()
        {
            eEvent = EDeviceChangeEvent.eDCE_Changed;
            sDeviceGUID = "";
            hDevNotify = IntPtr.Zero;
            wParam = IntPtr.Zero;
            lParam = IntPtr.Zero;
        }
    }
    #endregion
}
