/*
 * Serializable list item holding one drag-drop effect; its constructor sets nothing.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSDragDropResponseInfo:SiSListItemInfoBase        
    {
        public SiEDragDropEffect         m_eDragDropEffect;

        public SiSDragDropResponseInfo()
        {
        }
    }
}
