/*
 * Two serializable types: a list item holding lists of interface, COM port and baud rate items
 * plus a port, and a separate class with one value of each setting.
 */
using System;
using System.Collections.Generic;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSAddDeviceInfo:SiSListItemInfoBase        
    {
        /// <summary>
        /// The three lists stay null until assigned; the constructor sets only the port.
        /// </summary>
        public List<SiSInterfaceDescItem> m_InterfacesList;
        public List<SiSComPortDescItem> m_ComPortsList;
        public List<SiSBaudRateDescItem> m_BaudRatesList;
        public uint m_uiNetworkPort;

        public SiSAddDeviceInfo()
        {
            m_uiNetworkPort = 0;
        }
    }

    /// <summary>
    /// Not a list item; its constructor starts both strings at the "##ignore##" marker, the
    /// interface at eI_Ignore and both numbers at 0.
    /// </summary>
    [Serializable]
    public class SiSAddDeviceInfoResponse
    {
        public SiEInterfaces    m_eInterface;
        public string           m_sSerialPort;
        public uint             m_uiSerialBaudrate;
        public string           m_sNetworkHost;
        public uint             m_uiNetworkPort;

        public SiSAddDeviceInfoResponse()
        {
            m_eInterface = SiEInterfaces.eI_Ignore;
            m_sSerialPort = "##ignore##";
            m_uiSerialBaudrate = 0;
            m_sNetworkHost = "##ignore##";
            m_uiNetworkPort = 0;
        }
    }
}
