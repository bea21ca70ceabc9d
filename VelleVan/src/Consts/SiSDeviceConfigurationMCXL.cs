/*
 * Serializable list item for one device: description, IP settings (automatic flag, address, mask,
 * gateway, port), seven option slots, type, serial number, status icon, status and info text.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSDeviceConfigurationMCXL : SiSListItemInfoBase
    {
        public string               m_sDescription;
        public bool?                m_isIpSettingsAutomatically;
        public string               m_sIpAdress;
        public string               m_sSubnetMask;
        public string               m_sDefaultGateway;
        public uint                 m_uiPort;
        /// <summary>
        /// These seven slots hold SiSItemInfoBase objects rather than bools, so each may carry any
        /// subclass, such as a SiSRangeInfo, or null.
        /// </summary>
        public SiSItemInfoBase      m_isManualBlockFixation;
        public SiSItemInfoBase      m_isTwoBursets;
        public SiSItemInfoBase      m_isBurSet1Enabled;
        public SiSItemInfoBase      m_isBurSet2Enabled;
        public SiSItemInfoBase      m_isScanner;
        public SiSItemInfoBase      m_isBarCodeReader;
        public SiSItemInfoBase      m_isLargeWaterTank;
        public SiEDeviceType        m_eMCXLType;
        public string               m_sSerialNumber;
        public SiEDeviceStatusIcon  m_eStatusIcon;
        public SiEDeviceStatus      m_eDeviceStatus;
        public string               m_sInfoText;


        /// <summary>
        /// Only the automatic-IP flag, the port and the type get values here; every option slot and
        /// string stays null.
        /// </summary>
        public SiSDeviceConfigurationMCXL()
        {
            m_isIpSettingsAutomatically = null;
            m_uiPort                    = 0;
            m_eMCXLType                 = SiEDeviceType.eDT_Ignore;
        }
    }
}
