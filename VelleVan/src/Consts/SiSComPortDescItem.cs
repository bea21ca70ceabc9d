using System;

namespace VelleVan.Consts
{
    /// <summary>
    /// Descripts a selectable com port sent to GUI
    /// </summary>
    [Serializable]
    public class SiSComPortDescItem:SiSListItemInfoBase        
    {
        /// <summary>
        /// Port name as shown to the user.
        /// </summary>
        public string m_sComPort;
    }
}
