/*
 * Serializable list item tying a restoration element ID and tooth number to its restoration type
 * and design mode enums.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSBridgeElementInfo:SiSListItemInfoBase
    {
        public EInterfaceRestorationType            m_eRestorationType;
        public EInterfaceRestorationDesignMode      m_eDesignMode;
        public string                               m_sRestorationElementID;
        public int                                  m_nToothNumber;
    }
}
