/*
 * Converts message data between the managed Consts classes and native records, in both directions.
 * Managed-to-native conversion runs through a marshal_context instance: each marshal_as overload
 * builds a handle that allocates and fills the native record, and the handle is appended to the
 * context's clean-up list, so the native copy lives until the context is disposed. Handles for
 * records that hold lists give each element its own node in a private inner context, forming a
 * tree that one outer Dispose tears down. Native-to-managed conversion uses static marshal_as
 * overloads that build fresh managed objects and keep no reference to native memory.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Consts = VelleVan.Consts;

namespace msclr.interop
{
    /// <summary>
    /// Base of the nodes a marshal_context cleans up.
    /// </summary>
    internal abstract class context_node_base
    {
    }

    /// <summary>
    /// Scope object for outgoing conversions: callers create it in a using block, marshal, pass the
    /// pointers on, and let Dispose release every handle it collected. Pointers it returns are
    /// valid only until then.
    /// </summary>
    internal class marshal_context : IDisposable
    {
        public marshal_context() { }

        /// <summary>
        /// Disposes the collected nodes in the order they were added, and entries that are not
        /// IDisposable are passed over. With nested handles this cascades, because each handle's
        /// Dispose also disposes its own inner context.
        /// </summary>
        private void do_delete()
        {
            IDisposable d;
            foreach (object cleanup_item in _clean_up_list)
            {
                d = cleanup_item as IDisposable;
                if (d != null)
                    d.Dispose();
            }
        }

        /// <summary>
        /// Only the explicit path releases anything; with disposing false nothing is touched, so
        /// native copies are freed only when Dispose is called.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                do_delete();
            }
        }

        /// <summary>
        /// The using blocks in the Post methods rely on this call to release every native copy made
        /// for that call.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        // Managed to native: each object gets a node that owns the native copy until this context
        // is disposed. Null maps to null.
        public unsafe ushort* marshal_as(string _from_object)
        {
            // p stays null for a null string, so no node is added. Otherwise UnicodeStringHolder
            // writes its block's address into p through &p before the holder is stored.
            ushort* p = null;
            if (_from_object != null)
                _clean_up_list.AddLast(new UnicodeStringHolder(&p, _from_object));
            return p;
        }

        public unsafe SiSCaseInfo* marshal_as(Consts.SiSCaseInfo _from_object)
        {
            // Case info builds a three-level tree: CaseInfoHandle marshals each restoration into
            // its own inner context, and each CaseRestorationHandle does the same for its
            // elements.
            SiSCaseInfo* p = null;
            if (_from_object != null)
                _clean_up_list.AddLast(new CaseInfoHandle(&p, _from_object));
            return p;
        }

        public unsafe SiSCaseRestorationInfo* marshal_as(Consts.SiSCaseRestorationInfo _from_object)
        {
            // Restorations marshalled directly are owned by this context, while those inside a
            // case info belong to the CaseInfoHandle's inner context.
            SiSCaseRestorationInfo* p = null;
            if (_from_object != null)
                _clean_up_list.AddLast(new CaseRestorationHandle(&p, _from_object));
            return p;
        }

        public unsafe SiSRestorationElement* marshal_as(Consts.SiSRestorationElement _from_object)
        {
            // Elements marshalled here get a node in this context, while those reached through a
            // restoration list are owned by that restoration handle's inner context.
            SiSRestorationElement* p = null;
            if (_from_object != null)
                _clean_up_list.AddLast(new RestorationElementHandle(&p, _from_object));
            return p;
        }

        public unsafe SiSStackOrderInfo* marshal_as(Consts.SiSStackOrderInfo _from_object)
        {
            // The result is the record SiCAPIMessageGUIStackShowDetailsLevel2.Post hands to the
            // native side, with every field and the CAM file list filled.
            SiSStackOrderInfo* p = null;
            if (_from_object != null)
                _clean_up_list.AddLast(new StackOrderInfoHandle(&p, _from_object));
            return p;
        }

        public unsafe SiSMessageGUIShortcutActionData* marshal_as(Consts.SiSMessageGUIShortcutActionData _from_object)
        {
            // Only the action value is carried, so the native record holds no owned pointers.
            SiSMessageGUIShortcutActionData* p = null;
            if (_from_object != null)
                _clean_up_list.AddLast(new ShortcutActionDataHandle(&p, _from_object));
            return p;
        }

        public unsafe SiSCADValueData* marshal_as(Consts.SiSCADValueData _from_object)
        {
            // Used by SiCAPIMessageGUICADSetValueLevel3.Post for the value part of a set-value
            // message, so a null ValueData reaches the native side as a null pointer.
            SiSCADValueData* p = null;
            if (_from_object != null)
                _clean_up_list.AddLast(new CadValueDataHandle(&p, _from_object));
            return p;
        }

        // Native to managed: a new managed object built from the record. Null maps to null.
        public static unsafe string marshal_as(ushort* _from_object)
        {
            // Reads UTF-16 units up to the first zero terminator. The native block is only read,
            // never freed, so its ownership stays with the sender.
            return _from_object == null ? null : new string((char*)_from_object);
        }

        public static unsafe Consts.SiSCaseInfo marshal_as(SiSCaseInfo* _from_object)
        {
            if (_from_object == null)
                return null;
            // Enum fields are plain int casts, so a native value outside an enum's names survives
            // as a numeric enum value instead of failing.
            Consts.SiSCaseInfo to = new Consts.SiSCaseInfo();
            to.m_sCasename = marshal_as(_from_object->m_sCasename);
            to.m_sCaseID = marshal_as(_from_object->m_sCaseID);
            to.m_sGUID_UpperJaw = marshal_as(_from_object->m_sGUID_UpperJaw);
            to.m_sGUID_LowerJaw = marshal_as(_from_object->m_sGUID_LowerJaw);
            to.m_sTime = marshal_as(_from_object->m_sTime);
            to.m_bPayed = _from_object->m_bPayed;
            to.m_eTab = (Consts.SiETabName)_from_object->m_eTab;
            to.m_eProductType = (Consts.SiEProductType)_from_object->m_eProductType;
            to.m_ProductVersion = marshal_as(_from_object->m_ProductVersion);
            to.m_AcquireDevice = _from_object->m_AcquireDevice;
            to.m_eLoadPermission = (Consts.SiECaseLoadPermission)_from_object->m_eLoadPermission;
            // The restoration array is read only up to its count: a negative count gives a null
            // list and 0 an empty one, matching what from_list writes for null and empty lists.
            to.m_aRestorationList = to_list((void**)_from_object->m_aRestorationList, _from_object->m_aRestorationListCount,
                p => marshal_as((SiSCaseRestorationInfo*)p.ToPointer()));
            return to;
        }

        public static unsafe Consts.SiSCaseRestorationInfo marshal_as(SiSCaseRestorationInfo* _from_object)
        {
            if (_from_object == null)
                return null;
            // Strings come through the string overload, so each is a fresh managed copy.
            Consts.SiSCaseRestorationInfo to = new Consts.SiSCaseRestorationInfo();
            to.m_sBlockCompanyName = marshal_as(_from_object->m_sBlockCompanyName);
            to.m_sBlockColorName = marshal_as(_from_object->m_sBlockColorName);
            to.m_sMaterialName = marshal_as(_from_object->m_sMaterialName);
            to.m_sDeviceName = marshal_as(_from_object->m_sDeviceName);
            // Each element pointer goes through the SiSRestorationElement overload, which returns
            // null for a null entry, so null slots become null list items.
            to.m_aRestorationElementList = to_list((void**)_from_object->m_aRestorationElementList, _from_object->m_aRestorationElementListCount,
                p => marshal_as((SiSRestorationElement*)p.ToPointer()));
            return to;
        }

        public static unsafe Consts.SiSRestorationElement marshal_as(SiSRestorationElement* _from_object)
        {
            if (_from_object == null)
                return null;
            // The tooth number and the three ids are copied as plain numbers, and a neighbour
            // string is null when its native pointer is null.
            Consts.SiSRestorationElement to = new Consts.SiSRestorationElement();
            to.m_sId = marshal_as(_from_object->m_sId);
            to.m_eType = (Consts.EInterfaceRestorationType)_from_object->m_eType;
            to.m_eDesignMode = (Consts.EInterfaceRestorationDesignMode)_from_object->m_eDesignMode;
            to.m_eJaw = (Consts.EInterfaceJaw)_from_object->m_eJaw;
            to.m_uiToothNumber = _from_object->m_uiToothNumber;
            to.m_iTiBaseCompanyID = _from_object->m_iTiBaseCompanyID;
            to.m_iTiBaseID = _from_object->m_iTiBaseID;
            to.m_iTiScanID = _from_object->m_iTiScanID;
            to.m_sNeigborPositive = marshal_as(_from_object->m_sNeigborPositive);
            to.m_sNeigborNegative = marshal_as(_from_object->m_sNeigborNegative);
            to.m_eScanbodyType = (Consts.EScanbodyType)_from_object->m_eScanbodyType;
            return to;
        }

        public static unsafe Consts.SiSStackOrderInfo marshal_as(SiSStackOrderInfo* _from_object)
        {
            if (_from_object == null)
                return null;
            // Mirror of StackOrderInfoHandle: every field the handle writes is read back here, so
            // a round trip keeps strings, numbers, enums, the three-state flag and the CAM file
            // list.
            Consts.SiSStackOrderInfo to = new Consts.SiSStackOrderInfo();
            to.m_sStackOrderID = marshal_as(_from_object->m_sStackOrderID);
            to.m_sDescription = marshal_as(_from_object->m_sDescription);
            to.m_sDate = marshal_as(_from_object->m_sDate);
            to.m_eStatus = (Consts.SiEStackStatus)_from_object->m_eStatus;
            to.m_sMaterialCompany = marshal_as(_from_object->m_sMaterialCompany);
            to.m_iMaterialCompanyID = _from_object->m_iMaterialCompanyID;
            to.m_sMaterialName = marshal_as(_from_object->m_sMaterialName);
            to.m_iMaterialID = _from_object->m_iMaterialID;
            to.m_sMaterialType = marshal_as(_from_object->m_sMaterialType);
            to.m_iMaterialTypeID = _from_object->m_iMaterialTypeID;
            to.m_sBlockName = marshal_as(_from_object->m_sBlockName);
            to.m_iBlockID = _from_object->m_iBlockID;
            to.m_sTechnican = marshal_as(_from_object->m_sTechnican);
            to.m_sDeviceName = marshal_as(_from_object->m_sDeviceName);
            to.m_sGUIDStackThumbnail = marshal_as(_from_object->m_sGUIDStackThumbnail);
            to.m_dRequiredBlockLength = _from_object->m_dRequiredBlockLength;
            to.m_dResidualBlockLength = _from_object->m_dResidualBlockLength;
            to.m_bShowBlockLength = _from_object->m_bShowBlockLength;
            to.m_sBlockLengthUnit = marshal_as(_from_object->m_sBlockLengthUnit);
            // A stored -1 gives null, 0 gives false and 1 gives true.
            to.m_isOnStackEditCard = to_nullable(_from_object->m_isOnStackEditCard);
            // A CAM file count of -1 yields null and 0 an empty list; a count of 2 reads array[0]
            // and array[1] as strings.
            to.m_sCAMFiles = to_list((void**)_from_object->m_sCAMFiles, _from_object->m_sCAMFilesCount, p => marshal_as((ushort*)p.ToPointer()));
            to.m_bUserInputValid = _from_object->m_bUserInputValid;
            to.m_eDisplayType = (Consts.SiEStackDisplayType)_from_object->m_eDisplayType;
            return to;
        }

        public static unsafe Consts.SiSMessageGUIShortcutActionData marshal_as(SiSMessageGUIShortcutActionData* _from_object)
        {
            if (_from_object == null)
                return null;
            Consts.SiSMessageGUIShortcutActionData to = new Consts.SiSMessageGUIShortcutActionData();
            // Cast back from the same int that ShortcutActionDataHandle stored.
            to.m_eAction = (Consts.EWorkflowMessageMapLevel1)_from_object->m_eAction;
            return to;
        }

        public static unsafe Consts.SiSCADValueData marshal_as(SiSCADValueData* _from_object)
        {
            if (_from_object == null)
                return null;
            // Mirror of CadValueDataHandle for incoming values; the string is copied, so the
            // native block stays owned by the sender.
            Consts.SiSCADValueData to = new Consts.SiSCADValueData();
            to.uiDataTypes = _from_object->uiDataTypes;
            to.iVal = _from_object->iVal;
            to.sVal = marshal_as(_from_object->sVal);
            to.bVal = _from_object->bVal;
            to.tsVal = to_nullable(_from_object->tsVal);
            to.dVal = _from_object->dVal;
            return to;
        }

        public static unsafe Consts.SiSUserNotificationData marshal_as(SiSUserNotificationData* _from_object)
        {
            if (_from_object == null)
                return null;
            // Notification data is only read here: each enum is a raw cast, and the text goes
            // through the string overload.
            Consts.SiSUserNotificationData to = new Consts.SiSUserNotificationData();
            to.m_eType = (Consts.EUserNotificationType)_from_object->m_eType;
            to.m_eAction = (Consts.EUserNotificationAction)_from_object->m_eAction;
            to.m_eFlags = (Consts.EUserNotificationFlags)_from_object->m_eFlags;
            to.m_eTargetArea = (Consts.EUserNotificationTargetArea)_from_object->m_eTargetArea;
            to.m_eSubsystem = (Consts.EUserNotificationSubsystem)_from_object->m_eSubsystem;
            to.m_eSoundType = (Consts.ESoundType)_from_object->m_eSoundType;
            to.m_sText = marshal_as(_from_object->m_sText);
            to.m_eResult = (Consts.EUserNotificationResult)_from_object->m_eResult;
            return to;
        }

        public static unsafe Consts.SiSSystemInformationManagerData marshal_as(SiSSystemInformationManagerData* _from_object)
        {
            if (_from_object == null)
                return null;
            // Key and value are copied as independent strings, and a null pointer on either side
            // gives a null string.
            Consts.SiSSystemInformationManagerData to = new Consts.SiSSystemInformationManagerData();
            to.m_sKey = marshal_as(_from_object->m_sKey);
            to.m_sValue = marshal_as(_from_object->m_sValue);
            return to;
        }

        /// <summary>
        /// A string block owned by the record it is written into
        /// </summary>
        internal static unsafe ushort* alloc_string(string s)
        {
            // StringToHGlobalUni copies the string as null-terminated UTF-16, and a null string
            // yields a zero pointer. The block is not added to any context's clean-up list.
            return (ushort*)Marshal.StringToHGlobalUni(s).ToPointer();
        }

        /// <summary>
        /// bool? as sbyte: -1 for null
        /// </summary>
        internal static sbyte from_nullable(bool? b)
        {
            // true becomes 1, false 0 and no value -1, which keeps three states in one signed
            // byte.
            return b.HasValue ? (sbyte)(b.Value ? 1 : 0) : (sbyte)-1;
        }

        internal static bool? to_nullable(sbyte b)
        {
            // Any negative byte decodes as null and any other nonzero byte as true, so 2 reads as
            // true and -5 as null.
            return b < 0 ? (bool?)null : b != 0;
        }

        /// <summary>
        /// A pointer array owned by the record, filled with elements built in this context; a null
        /// list gives a null array and count -1.
        /// </summary>
        internal unsafe void** from_list<T>(List<T> list, Func<T, IntPtr> element, out int count)
        {
            // The count is written before the null check, so the out parameter is always set; -1
            // marks a null list and is what to_list turns back into null.
            count = list == null ? -1 : list.Count;
            if (list == null)
                return null;
            // At least one slot is allocated, so an empty list still yields a non-null array with
            // count 0. With 8-byte pointers, 3 items take 24 bytes and 0 items take 8.
            void** array = (void**)Marshal.AllocHGlobal(Math.Max(count, 1) * sizeof(void*)).ToPointer();
            for (int i = 0; i < count; ++i)
                array[i] = element(list[i]).ToPointer();
            return array;
        }

        internal static unsafe List<T> to_list<T>(void** array, int count, Func<IntPtr, T> element)
        {
            // A negative count means a null list. For count 0 the array is never read, so a null
            // array pointer is accepted then.
            if (count < 0)
                return null;
            // Capacity is preset to the count, and every slot up to it is read, so the native
            // array must hold that many entries.
            List<T> list = new List<T>(count);
            for (int i = 0; i < count; ++i)
                list.Add(element((IntPtr)array[i]));
            return list;
        }

        public class ContextSlot001
        {
            public ContextSlot001() { }
        }

        public class ContextSlot002
        {
            public ContextSlot002() { }
        }

        public class ContextSlot003
        {
            public ContextSlot003() { }
        }

        public class ContextSlot004
        {
            public ContextSlot004() { }
        }

        public class ContextSlot005
        {
            public ContextSlot005() { }
        }

        public class ContextSlot006
        {
            public ContextSlot006() { }
        }

        public class ContextSlot007
        {
            public ContextSlot007() { }
        }

        public class ContextSlot008
        {
            public ContextSlot008() { }
        }

        public class ContextSlot009
        {
            public ContextSlot009() { }
        }

        public class ContextSlot010
        {
            public ContextSlot010() { }
        }

        public class ContextSlot011
        {
            public ContextSlot011() { }
        }

        public class ContextSlot012
        {
            public ContextSlot012() { }
        }

        public class ContextSlot013
        {
            public ContextSlot013() { }
        }

        public class ContextSlot014
        {
            public ContextSlot014() { }
        }

        public class ContextSlot015
        {
            public ContextSlot015() { }
        }

        public class ContextSlot016
        {
            public ContextSlot016() { }
        }

        public class ContextSlot017
        {
            public ContextSlot017() { }
        }

        public class ContextSlot018
        {
            public ContextSlot018() { }
        }

        public class ContextSlot019
        {
            public ContextSlot019() { }
        }

        public class ContextSlot020
        {
            public ContextSlot020() { }
        }

        public class ContextSlot021
        {
            public ContextSlot021() { }
        }

        public class ContextSlot022
        {
            public ContextSlot022() { }
        }

        public class ContextSlot023
        {
            public ContextSlot023() { }
        }

        public class ContextSlot024
        {
            public ContextSlot024() { }
        }

        public class ContextSlot025
        {
            public ContextSlot025() { }
        }

        public class ContextSlot026
        {
            public ContextSlot026() { }
        }

        public class ContextSlot027
        {
            public ContextSlot027() { }
        }

        public class ContextSlot028
        {
            public ContextSlot028() { }
        }

        public class ContextSlot029
        {
            public ContextSlot029() { }
        }

        public class ContextSlot030
        {
            public ContextSlot030() { }
        }

        public class ContextSlot031
        {
            public ContextSlot031() { }
        }

        public class ContextSlot032
        {
            public ContextSlot032() { }
        }

        public class ContextSlot033
        {
            public ContextSlot033() { }
        }

        public class ContextSlot034
        {
            public ContextSlot034() { }
        }

        public class ContextSlot035
        {
            public ContextSlot035() { }
        }

        public class ContextSlot036
        {
            public ContextSlot036() { }
        }

        public class ContextSlot037
        {
            public ContextSlot037() { }
        }

        public class ContextSlot038
        {
            public ContextSlot038() { }
        }

        public class ContextSlot039
        {
            public ContextSlot039() { }
        }

        public class ContextSlot040
        {
            public ContextSlot040() { }
        }

        public class ContextSlot041
        {
            public ContextSlot041() { }
        }

        public class ContextSlot042
        {
            public ContextSlot042() { }
        }

        public class ContextSlot043
        {
            public ContextSlot043() { }
        }

        public class ContextSlot044
        {
            public ContextSlot044() { }
        }

        public class ContextSlot045
        {
            public ContextSlot045() { }
        }

        public class ContextSlot046
        {
            public ContextSlot046() { }
        }

        public class ContextSlot047
        {
            public ContextSlot047() { }
        }

        public class ContextSlot048
        {
            public ContextSlot048() { }
        }

        public class ContextSlot049
        {
            public ContextSlot049() { }
        }

        public class ContextSlot050
        {
            public ContextSlot050() { }
        }

        public class ContextSlot051
        {
            public ContextSlot051() { }
        }

        public class ContextSlot052
        {
            public ContextSlot052() { }
        }

        public class ContextSlot053
        {
            public ContextSlot053() { }
        }

        public class ContextSlot054
        {
            public ContextSlot054() { }
        }

        public class ContextSlot055
        {
            public ContextSlot055() { }
        }

        public class ContextSlot056
        {
            public ContextSlot056() { }
        }

        public class ContextSlot057
        {
            public ContextSlot057() { }
        }

        public class ContextSlot058
        {
            public ContextSlot058() { }
        }

        public class ContextSlot059
        {
            public ContextSlot059() { }
        }

        public class ContextSlot060
        {
            public ContextSlot060() { }
        }

        public class ContextSlot061
        {
            public ContextSlot061() { }
        }

        public class ContextSlot062
        {
            public ContextSlot062() { }
        }

        public class ContextSlot063
        {
            public ContextSlot063() { }
        }

        public class ContextSlot064
        {
            public ContextSlot064() { }
        }

        public class ContextSlot065
        {
            public ContextSlot065() { }
        }

        public class ContextSlot066
        {
            public ContextSlot066() { }
        }

        public class ContextSlot067
        {
            public ContextSlot067() { }
        }

        public class ContextSlot068
        {
            public ContextSlot068() { }
        }

        public class ContextSlot069
        {
            public ContextSlot069() { }
        }

        public class ContextSlot070
        {
            public ContextSlot070() { }
        }

        public class ContextSlot071
        {
            public ContextSlot071() { }
        }

        public class ContextSlot072
        {
            public ContextSlot072() { }
        }

        public class ContextSlot073
        {
            public ContextSlot073() { }
        }

        public class ContextSlot074
        {
            public ContextSlot074() { }
        }

        public class ContextSlot075
        {
            public ContextSlot075() { }
        }

        public class ContextSlot076
        {
            public ContextSlot076() { }
        }

        public class ContextSlot077
        {
            public ContextSlot077() { }
        }

        public class ContextSlot078
        {
            public ContextSlot078() { }
        }

        public class ContextSlot079
        {
            public ContextSlot079() { }
        }

        public class ContextSlot080
        {
            public ContextSlot080() { }
        }

        public class ContextSlot081
        {
            public ContextSlot081() { }
        }

        public class ContextSlot082
        {
            public ContextSlot082() { }
        }

        public class ContextSlot083
        {
            public ContextSlot083() { }
        }

        public class ContextSlot084
        {
            public ContextSlot084() { }
        }

        public class ContextSlot085
        {
            public ContextSlot085() { }
        }

        public class ContextSlot086
        {
            public ContextSlot086() { }
        }

        public class ContextSlot087
        {
            public ContextSlot087() { }
        }

        public class ContextSlot088
        {
            public ContextSlot088() { }
        }

        public class ContextSlot089
        {
            public ContextSlot089() { }
        }

        public class ContextSlot090
        {
            public ContextSlot090() { }
        }

        public class ContextSlot091
        {
            public ContextSlot091() { }
        }

        public class ContextSlot092
        {
            public ContextSlot092() { }
        }

        public class ContextSlot093
        {
            public ContextSlot093() { }
        }

        public class ContextSlot094
        {
            public ContextSlot094() { }
        }

        public class ContextSlot095
        {
            public ContextSlot095() { }
        }

        public class ContextSlot096
        {
            public ContextSlot096() { }
        }

        public class ContextSlot097
        {
            public ContextSlot097() { }
        }

        public class ContextSlot098
        {
            public ContextSlot098() { }
        }

        public class ContextSlot099
        {
            public ContextSlot099() { }
        }

        public class ContextSlot100
        {
            public ContextSlot100() { }
        }

        public class ContextSlot101
        {
            public ContextSlot101() { }
        }

        public class ContextSlot102
        {
            public ContextSlot102() { }
        }

        public class ContextSlot103
        {
            public ContextSlot103() { }
        }

        public class ContextSlot104
        {
            public ContextSlot104() { }
        }

        public class ContextSlot105
        {
            public ContextSlot105() { }
        }

        public class ContextSlot106
        {
            public ContextSlot106() { }
        }

        public class ContextSlot107
        {
            public ContextSlot107() { }
        }

        public class ContextSlot108
        {
            public ContextSlot108() { }
        }

        public class ContextSlot109
        {
            public ContextSlot109() { }
        }

        public class ContextSlot110
        {
            public ContextSlot110() { }
        }

        public class ContextSlot111
        {
            public ContextSlot111() { }
        }

        public class ContextSlot112
        {
            public ContextSlot112() { }
        }

        public class ContextSlot113
        {
            public ContextSlot113() { }
        }

        public class ContextSlot114
        {
            public ContextSlot114() { }
        }

        public class ContextSlot115
        {
            public ContextSlot115() { }
        }

        public class ContextSlot116
        {
            public ContextSlot116() { }
        }

        public class ContextSlot117
        {
            public ContextSlot117() { }
        }

        public class ContextSlot118
        {
            public ContextSlot118() { }
        }

        public class ContextSlot119
        {
            public ContextSlot119() { }
        }

        public class ContextSlot120
        {
            public ContextSlot120() { }
        }

        public class ContextSlot121
        {
            public ContextSlot121() { }
        }

        public class ContextSlot122
        {
            public ContextSlot122() { }
        }

        public class ContextSlot123
        {
            public ContextSlot123() { }
        }

        public class ContextSlot124
        {
            public ContextSlot124() { }
        }

        public class ContextSlot125
        {
            public ContextSlot125() { }
        }

        public class ContextSlot126
        {
            public ContextSlot126() { }
        }

        public class ContextSlot127
        {
            public ContextSlot127() { }
        }

        public class ContextSlot128
        {
            public ContextSlot128() { }
        }

        public class ContextSlot129
        {
            public ContextSlot129() { }
        }

        public class ContextSlot130
        {
            public ContextSlot130() { }
        }

        public class ContextSlot131
        {
            public ContextSlot131() { }
        }

        public class ContextSlot132
        {
            public ContextSlot132() { }
        }

        public class ContextSlot133
        {
            public ContextSlot133() { }
        }

        public class ContextSlot134
        {
            public ContextSlot134() { }
        }

        public class ContextSlot135
        {
            public ContextSlot135() { }
        }

        public class ContextSlot136
        {
            public ContextSlot136() { }
        }

        public class ContextSlot137
        {
            public ContextSlot137() { }
        }

        public class ContextSlot138
        {
            public ContextSlot138() { }
        }

        public class ContextSlot139
        {
            public ContextSlot139() { }
        }

        public class ContextSlot140
        {
            public ContextSlot140() { }
        }

        public class ContextSlot141
        {
            public ContextSlot141() { }
        }

        public class ContextSlot142
        {
            public ContextSlot142() { }
        }

        public class ContextSlot143
        {
            public ContextSlot143() { }
        }

        public class ContextSlot144
        {
            public ContextSlot144() { }
        }

        public class ContextSlot145
        {
            public ContextSlot145() { }
        }

        public class ContextSlot146
        {
            public ContextSlot146() { }
        }

        public class ContextSlot147
        {
            public ContextSlot147() { }
        }

        public class ContextSlot148
        {
            public ContextSlot148() { }
        }

        public class ContextSlot149
        {
            public ContextSlot149() { }
        }

        public class ContextSlot150
        {
            public ContextSlot150() { }
        }

        public class ContextSlot151
        {
            public ContextSlot151() { }
        }

        public class ContextSlot152
        {
            public ContextSlot152() { }
        }

        public class ContextSlot153
        {
            public ContextSlot153() { }
        }

        public class ContextSlot154
        {
            public ContextSlot154() { }
        }

        public class ContextSlot155
        {
            public ContextSlot155() { }
        }

        public class ContextSlot156
        {
            public ContextSlot156() { }
        }

        public class ContextSlot157
        {
            public ContextSlot157() { }
        }

        public class ContextSlot158
        {
            public ContextSlot158() { }
        }

        public class ContextSlot159
        {
            public ContextSlot159() { }
        }

        public class ContextSlot160
        {
            public ContextSlot160() { }
        }

        public class ContextSlot161
        {
            public ContextSlot161() { }
        }

        public class ContextSlot162
        {
            public ContextSlot162() { }
        }

        public class ContextSlot163
        {
            public ContextSlot163() { }
        }

        public class ContextSlot164
        {
            public ContextSlot164() { }
        }

        public class ContextSlot165
        {
            public ContextSlot165() { }
        }
    }

    /// <summary>
    /// Holds a native pointer and releases it through Module1.free on both dispose paths.
    /// </summary>
    internal class NativePointerHolder
    : context_node_base, IDisposable
    {
        unsafe private sbyte* _ptr;

        unsafe private void finally_do_delete()
        {
            Module1.free(this._ptr);
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        unsafe protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Module1.free(this._ptr);
            }
            else
            {
                this.finally_do_delete();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// Node behind marshal_as(string) that owns one UTF-16 HGlobal copy of a string. Both dispose
    /// paths free the block, since it is plain unmanaged memory with no managed object to reach.
    /// </summary>
    internal class UnicodeStringHolder
    : context_node_base, IDisposable
    {
        public unsafe UnicodeStringHolder(ushort** _to_object, string _from_object)
        {
            // The address is written back through _to_object so marshal_as can return it, and the
            // holder keeps _ip to free the same block.
            this._ip = Marshal.StringToHGlobalUni(_from_object);
            *_to_object = (ushort*)this._ip.ToPointer();
        }

        private void finally_do_delete()
        {
            // A zero _ip is skipped, so freeing is attempted only for a real block.
            if (this._ip != IntPtr.Zero)
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(this._ip);
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.finally_do_delete();
            }
            else
            {
                this.finally_do_delete();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private IntPtr _ip;
    }

    /// <summary>
    /// Owns one native restoration element built from the managed one: strings come from
    /// alloc_string and enums are stored as ints.
    /// </summary>
    internal class RestorationElementHandle
    : context_node_base, IDisposable
    {
        public unsafe RestorationElementHandle(SiSRestorationElement** _to_object, Consts.SiSRestorationElement _from_object)
        {
            this.context = new marshal_context();
            // The record is zeroed right after allocation, so every field starts as zero or null
            // before it is filled.
            SiSRestorationElement* ptr = (SiSRestorationElement*)Marshal.AllocHGlobal(sizeof(SiSRestorationElement)).ToPointer();
            *ptr = default(SiSRestorationElement);
            ptr->m_sId = marshal_context.alloc_string(_from_object.m_sId);
            ptr->m_eType = (int)_from_object.m_eType;
            ptr->m_eDesignMode = (int)_from_object.m_eDesignMode;
            ptr->m_eJaw = (int)_from_object.m_eJaw;
            ptr->m_uiToothNumber = _from_object.m_uiToothNumber;
            ptr->m_iTiBaseCompanyID = _from_object.m_iTiBaseCompanyID;
            ptr->m_iTiBaseID = _from_object.m_iTiBaseID;
            ptr->m_iTiScanID = _from_object.m_iTiScanID;
            // Neighbour strings are optional, and a null managed string leaves a null pointer in
            // the record.
            ptr->m_sNeigborPositive = marshal_context.alloc_string(_from_object.m_sNeigborPositive);
            ptr->m_sNeigborNegative = marshal_context.alloc_string(_from_object.m_sNeigborNegative);
            ptr->m_eScanbodyType = (int)_from_object.m_eScanbodyType;
            this.toPtr = ptr;
            *_to_object = ptr;
        }

        unsafe private void finally_do_delete()
        {
            SiSRestorationElement* ptr = this.toPtr;
            if (ptr != null)
            {
                // The element is released with a single call to Module1.DestroyRestorationElement,
                // with no separate Module1.delete step as in the other handles.
                Module1.DestroyRestorationElement(ptr, 1u);
                this.toPtr = null;
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // With disposing true the record goes first and the inner context follows in finally.
            // On the finalizer path only the record is released.
            if (disposing)
            {
                try { this.finally_do_delete(); }
                finally { this.context.Dispose(); }
            }
            else
            {
                this.finally_do_delete();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        unsafe private SiSRestorationElement* toPtr;
        private readonly marshal_context context;
    }

    internal partial class NativeBufferHandle
    : context_node_base, IDisposable
    {
        unsafe private void finally_do_delete()
        {
            // The block is opaque and owns nothing, so only the block itself is freed.
            if (this.toPtr != null)
            {
                Module1.delete(this.toPtr);
                this.toPtr = null;
            }
        }

        /// <summary>
        /// Same order as the other handles: the block first, then the inner context in finally, and
        /// only the block on the finalizer path.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try { this.finally_do_delete(); }
                finally { this.context.Dispose(); }
            }
            else
            {
                this.finally_do_delete();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        unsafe private Layout32Block28* toPtr;
        private readonly marshal_context context;
    }

    /// <summary>
    /// Owns a native restoration record with four strings and an element array. Each element is
    /// marshalled through this handle's inner context, so the elements live as long as this handle.
    /// </summary>
    internal class CaseRestorationHandle
    : context_node_base, IDisposable
    {
        public unsafe CaseRestorationHandle(SiSCaseRestorationInfo** _to_object, Consts.SiSCaseRestorationInfo _from_object)
        {
            this.context = new marshal_context();
            SiSCaseRestorationInfo* ptr = (SiSCaseRestorationInfo*)Marshal.AllocHGlobal(sizeof(SiSCaseRestorationInfo)).ToPointer();
            *ptr = default(SiSCaseRestorationInfo);
            this.toPtr = ptr;
            ptr->m_sBlockCompanyName = marshal_context.alloc_string(_from_object.m_sBlockCompanyName);
            ptr->m_sBlockColorName = marshal_context.alloc_string(_from_object.m_sBlockColorName);
            ptr->m_sMaterialName = marshal_context.alloc_string(_from_object.m_sMaterialName);
            ptr->m_sDeviceName = marshal_context.alloc_string(_from_object.m_sDeviceName);
            // The count goes straight into the record's count field: -1 for a null list, otherwise
            // the list size.
            ptr->m_aRestorationElementList = (SiSRestorationElement**)context.from_list(_from_object.m_aRestorationElementList,
                e => (IntPtr)context.marshal_as(e), out ptr->m_aRestorationElementListCount);
            *_to_object = ptr;
        }

        unsafe private void finally_do_delete()
        {
            SiSCaseRestorationInfo* ptr = this.toPtr;
            if (ptr != null)
            {
                // DestroyCaseRestorationInfo is called on the record before Module1.delete frees
                // it. The element records are disposed afterwards, with the inner context in
                // Dispose's finally.
                Module1.DestroyCaseRestorationInfo(ptr);
                Module1.delete(ptr);
                this.toPtr = null;
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // The inner context is disposed even if releasing the record throws, because it sits
            // in finally.
            if (disposing)
            {
                try { this.finally_do_delete(); }
                finally { this.context.Dispose(); }
            }
            else
            {
                this.finally_do_delete();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        unsafe private SiSCaseRestorationInfo* toPtr;
        private readonly marshal_context context;
    }

    internal partial class NativeRecordHandle
    : context_node_base, IDisposable
    {
        unsafe private void finally_do_delete()
        {
            // The record is opaque and owns nothing, so only the record itself is freed.
            if (this.toPtr != null)
            {
                Module1.delete(this.toPtr);
                this.toPtr = null;
            }
        }

        /// <summary>
        /// Same release order as the other handles: the record, then the inner context in finally.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try { this.finally_do_delete(); }
                finally { this.context.Dispose(); }
            }
            else
            {
                this.finally_do_delete();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        unsafe private ad* toPtr;
        private readonly marshal_context context;
    }

    /// <summary>
    /// Owns a native case info object. The contents are destroyed with DestroyCaseInfo, then the
    /// memory is deleted.
    /// </summary>
    internal class CaseInfoHandle
    : context_node_base, IDisposable
    {
        public unsafe CaseInfoHandle(SiSCaseInfo** _to_object, Consts.SiSCaseInfo _from_object)
        {
            this.context = new marshal_context();
            // The record is zeroed before any field is written, so fields left unset stay zero or
            // null.
            SiSCaseInfo* ptr = (SiSCaseInfo*)Marshal.AllocHGlobal(sizeof(SiSCaseInfo)).ToPointer();
            *ptr = default(SiSCaseInfo);
            this.toPtr = ptr;
            ptr->m_sCasename = marshal_context.alloc_string(_from_object.m_sCasename);
            ptr->m_sCaseID = marshal_context.alloc_string(_from_object.m_sCaseID);
            ptr->m_sGUID_UpperJaw = marshal_context.alloc_string(_from_object.m_sGUID_UpperJaw);
            ptr->m_sGUID_LowerJaw = marshal_context.alloc_string(_from_object.m_sGUID_LowerJaw);
            ptr->m_sTime = marshal_context.alloc_string(_from_object.m_sTime);
            ptr->m_bPayed = _from_object.m_bPayed;
            ptr->m_eTab = (int)_from_object.m_eTab;
            ptr->m_eProductType = (int)_from_object.m_eProductType;
            ptr->m_ProductVersion = marshal_context.alloc_string(_from_object.m_ProductVersion);
            ptr->m_AcquireDevice = _from_object.m_AcquireDevice;
            ptr->m_eLoadPermission = (int)_from_object.m_eLoadPermission;
            // Each restoration becomes a CaseRestorationHandle in this handle's inner context, and
            // each of its elements a RestorationElementHandle in that handle's context. Disposing
            // this handle tears the tree down from the top.
            ptr->m_aRestorationList = (SiSCaseRestorationInfo**)context.from_list(_from_object.m_aRestorationList,
                r => (IntPtr)context.marshal_as(r), out ptr->m_aRestorationListCount);
            *_to_object = ptr;
        }

        unsafe private void finally_do_delete()
        {
            SiSCaseInfo* ptr = this.toPtr;
            if (ptr != null)
            {
                Module1.DestroyCaseInfo(ptr);
                Module1.delete(ptr);
                this.toPtr = null;
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Explicit disposal destroys and deletes the record first, then disposes the
            // restoration tree in finally. The finalizer path releases only the record.
            if (disposing)
            {
                try { this.finally_do_delete(); }
                finally { this.context.Dispose(); }
            }
            else
            {
                this.finally_do_delete();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        unsafe private SiSCaseInfo* toPtr;
        private readonly marshal_context context;
    }
}

namespace ATL
{
    /// <summary>
    /// Eight-byte native value with one long field. Copying and destroying go through
    /// Module1.CopyAtlString and Module1.DestroyAtlString rather than through the field.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    public struct ab
    {
        long value;

        [System.Runtime.CompilerServices.SpecialName]
        unsafe public static void CopyFrom(ab* target, ab* source)
        {
            // A copy from source to target is delegated to Module1.CopyAtlString.
            Module1.CopyAtlString(target, source);
        }

        [System.Runtime.CompilerServices.SpecialName]
        unsafe public static void DestroyValue(ab* target)
        {
            // Destroying the value in place is delegated to Module1.DestroyAtlString.
            Module1.DestroyAtlString(target);
        }
    }
}
