/*
 * Key type built from a target enum, a kind enum and a numeric or string target ID, handed to the
 * generic base through its constructor or through Init.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiCSelectionListKey: SiCGuiElementKey<SiESelectionTarget,SiESelectionTargetKind>
    {

        /// <summary>
        /// Only this overload takes a uint ID, and it passes it straight to the base constructor.
        /// </summary>
        public SiCSelectionListKey(SiESelectionTarget eTarget, SiESelectionTargetKind eTargetKind, uint uiTargetID)
            : base(eTarget, eTargetKind, uiTargetID)
        { }

        public SiCSelectionListKey() {}

        /// <summary>
        /// The enums reach Init as ints, and kind 0 and an empty ID fill the parts not given.
        /// </summary>
        public SiCSelectionListKey(SiESelectionTarget eTarget)
        {
            Init((int)eTarget, 0, "");
        }

        public SiCSelectionListKey(SiESelectionTarget eTarget, SiESelectionTargetKind eTargetKind)
        {
            Init((int)eTarget, (int)eTargetKind, "");
        }

        public SiCSelectionListKey(SiESelectionTarget eTarget, SiESelectionTargetKind eTargetKind, string sTargetID)
        {
            Init((int)eTarget, (int)eTargetKind, sTargetID);
        }
    }
}
