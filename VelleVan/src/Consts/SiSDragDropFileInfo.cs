/*
 * Serializable list item with a drag-drop action, a target and a list of file strings.
 */
using System;
using System.Collections.Generic;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSDragDropFileInfo : SiSListItemInfoBase
    {
        public SiEDragDropAction         m_eDragDropAction;
        public SiEDragDropTarget         m_eDragDropTarget;
        public List<string>             m_sFileList;
    }
}
