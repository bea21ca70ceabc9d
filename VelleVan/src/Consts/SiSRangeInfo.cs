/*
 * Serializable range with bounds, current and initial value, step sizes, precision and unit, plus
 * two checks on it.
 */
using System;
using System.Runtime.InteropServices;

namespace VelleVan.Consts
{
    [Serializable]
    [SiCGuiModel("SiCommonGUI.Controls.SiCSliderModel, SiCommonGUI")]
    public class SiSRangeInfo : SiSItemInfoBase
    {
        public SiERangeManipulation m_eRangeManipulation;

        public double m_dMaximum;
        public double m_dMinimum;
        public double m_dValue;
        public double m_dSmallChange;
        public double m_dLargeChange;
        public double m_dInitValue;
        public int m_iPrecision;
        public string m_sUnit;

        public double m_dSlidebarSlideFactor;

        /// <summary>
        /// Returns false only when minimum, maximum and value are all exactly 0, as in a new
        /// instance; minimum 0, maximum 0 and value 5 gives true. U1 returns the bool as one byte
        /// across interop.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public bool IsValid()
        {

            if (m_dMinimum == m_dMaximum && m_dMinimum == m_dValue && m_dMinimum == 0)
            {
                return false;
            }

            return true;
        }

        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public bool IsPrecisionIgnore()
        {
            return m_iPrecision == -1;
        }
    }
}
