using System;

namespace VelleVan.Consts
{
    /// <summary>
    /// Key of a GUI element by target, kind and target ID; keys with the same three are equal.
    /// </summary>
    [Serializable]
    public class SiCGuiElementKey<TTarget, TTargetKind>
    {
        protected int m_iTarget;
        protected int m_iTargetKind;
        protected string m_sTargetID;

        public SiCGuiElementKey() { }

        /// <summary>
        /// The uint ID is kept as its text, so it equals the same ID given as a string.
        /// </summary>
        public SiCGuiElementKey(TTarget eTarget, TTargetKind eTargetKind, uint uiTargetID)
        {
            Init(Convert.ToInt32(eTarget), Convert.ToInt32(eTargetKind), uiTargetID.ToString());
        }

        protected void Init(int iTarget, int iTargetKind, string sTargetID)
        {
            m_iTarget = iTarget;
            m_iTargetKind = iTargetKind;
            m_sTargetID = sTargetID;
        }

        public override bool Equals(object obj)
        {
            SiCGuiElementKey<TTarget, TTargetKind> other = obj as SiCGuiElementKey<TTarget, TTargetKind>;
            return other != null && other.m_iTarget == m_iTarget && other.m_iTargetKind == m_iTargetKind
                && string.Equals(other.m_sTargetID, m_sTargetID);
        }

        public override int GetHashCode()
        {
            return (m_iTarget * 397) ^ (m_iTargetKind * 31) ^ (m_sTargetID ?? "").GetHashCode();
        }
    }
}
