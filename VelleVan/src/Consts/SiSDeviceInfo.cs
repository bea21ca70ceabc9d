/*
 * Serializable list item summarizing a device with an unsigned serial number, name, interface
 * string, type, status icon, status and info text.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSDeviceInfo : SiSListItemInfoBase
    {
        public uint                 uiSerialNumber;
        public string               sName;
        public string               sInterface;
        public SiEDeviceType        eDeviceType;
        public SiEDeviceStatusIcon  eStatusIcon;
        public SiEDeviceStatus      eStatus;
        public string               sInfoText;
    }
}
