/*
 * Round-trips filled payloads through the GUI message handlers and checks that subscribers receive
 * an equal copy, not the posted object itself. The tests also cover type checks on Post, single
 * registration on the shortcut handler, subscribing and unsubscribing, and delivery of subscriber
 * exceptions to the error callback. RoundTrip is the shared path: subscribe, post once,
 * unsubscribe in finally, then require exactly one delivery.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace VelleVan.Tests
{
    // Inside the namespace, so that the data types win over the native records of the same name.
    using VelleVan.Consts;

    public class MessageHandlerTests
    {
        /// <summary>
        /// The subscription is removed in finally, so a handler that throws still leaves no
        /// subscriber behind.
        /// </summary>
        private static TData RoundTrip<TData>(SiCAPIMessageHandler<TData> handler, TData data) where TData : class
        {
            List<TData> arrived = new List<TData>();
            SiCAPIMessageHandler<TData>.MsgDelegate subscriber = x => arrived.Add(x);
            handler.MessageArrived += subscriber;
            try
            {
                // Posting through an object-typed argument uses the same entry point that rejects
                // payloads of the wrong type in PostOfAnotherType_ThrowsAndPostsNothing.
                handler.Post((object)data);
            }
            finally
            {
                handler.MessageArrived -= subscriber;
            }
            Assert.Single(arrived);
            // The delivered payload must be a different instance from the one posted, so callers
            // compare it by content with a strict Equivalent.
            Assert.NotSame(data, arrived[0]);
            return arrived[0];
        }

        /// <summary>
        /// Each field gets a distinct value, including a negative ID and an empty neighbour string,
        /// so a field lost in transit shows up in the strict comparison.
        /// </summary>
        private static SiSRestorationElement Element(string id, uint tooth)
        {
            return new SiSRestorationElement
            {
                m_sId = id, m_eType = (EInterfaceRestorationType)3, m_eDesignMode = (EInterfaceRestorationDesignMode)2,
                m_eJaw = (EInterfaceJaw)1, m_uiToothNumber = tooth, m_iTiBaseCompanyID = 4, m_iTiBaseID = 5, m_iTiScanID = -1,
                m_sNeigborPositive = "17", m_sNeigborNegative = "", m_eScanbodyType = EScanbodyType.eSBT_EvvovikChairside
            };
        }

        private static SiSCaseRestorationInfo Restoration(string name, List<SiSRestorationElement> elements)
        {
            return new SiSCaseRestorationInfo
            {
                m_sBlockCompanyName = name + " company", m_sBlockColorName = "A2", m_sMaterialName = "Zirconia",
                m_sDeviceName = name, m_aRestorationElementList = elements
            };
        }

        [Fact]
        public void CaseShowDetails_ArrivesWhole()
        {
            // The case mixes non-ASCII text, nested lists and a restoration with a null element
            // list, so all three must survive the copy.
            SiSCaseInfo sent = new SiSCaseInfo
            {
                m_sCasename = "Case Müller", m_sCaseID = "42", m_sGUID_UpperJaw = "{U}", m_sGUID_LowerJaw = "{L}",
                m_sTime = "2026-12-13 10:00", m_bPayed = true, m_eTab = (SiETabName)2, m_eProductType = (SiEProductType)1,
                m_ProductVersion = "5.1", m_AcquireDevice = 7, m_eLoadPermission = SiECaseLoadPermission.eCLP_Ignore,
                m_aRestorationList = new List<SiSCaseRestorationInfo>
                {
                    Restoration("first", new List<SiSRestorationElement> { Element("16", 6), Element("15", 5) }),
                    Restoration("second", new List<SiSRestorationElement> { Element("36", 6), Element("37", 7) }),
                    Restoration("third", null)
                }
            };

            SiSCaseInfo arrived = RoundTrip(new CyAPIMessageGUICaseShowDetailsLevel2(), sent);

            Assert.Equivalent(sent, arrived, strict: true);
            // A strict Equivalent might not distinguish null from an empty list, so this assertion
            // requires null to stay null.
            Assert.Null(arrived.m_aRestorationList[2].m_aRestorationElementList);
        }

        [Fact]
        public void StackShowDetails_ArrivesWhole()
        {
            SiSStackOrderInfo sent = new SiSStackOrderInfo
            {
                m_sStackOrderID = "S1", m_sDescription = "stack", m_sDate = "today", m_eStatus = SiEStackStatus.eSS_Ignore,
                m_sMaterialCompany = "company", m_iMaterialCompanyID = 1, m_sMaterialName = "material", m_iMaterialID = 2,
                m_sMaterialType = "type", m_iMaterialTypeID = 3, m_sBlockName = "block", m_iBlockID = 4, m_sTechnican = "tech",
                m_sDeviceName = "device", m_sGUIDStackThumbnail = "{T}", m_dRequiredBlockLength = 12.5,
                m_dResidualBlockLength = 3.25, m_bShowBlockLength = true, m_sBlockLengthUnit = "mm",
                m_isOnStackEditCard = null, m_sCAMFiles = new List<string> { "a.cam", "b.cam" }, m_bUserInputValid = true,
                m_eDisplayType = (SiEStackDisplayType)2
            };
            // One handler is reused for both posts, so it has to deliver again after a subscriber
            // has been removed.
            SiCAPIMessageGUIStackShowDetailsLevel2 handler = new SiCAPIMessageGUIStackShowDetailsLevel2();

            Assert.Equivalent(sent, RoundTrip(handler, sent), strict: true);
            // The nullable flag is sent once as null and once as true, and both values must arrive
            // unchanged.
            sent.m_isOnStackEditCard = true;
            Assert.Equivalent(sent, RoundTrip(handler, sent), strict: true);
        }

        [Fact]
        public void CADSetValue_ArrivesWhole()
        {
            // The nested value record is copied too. 0.125 is exact in binary, so a plain equality
            // comparison of dVal is sound.
            SiSCADSetValueMsgData sent = new SiSCADSetValueMsgData
            {
                eDataObject = (ECADValueDataObject)5,
                ValueData = new SiSCADValueData { uiDataTypes = 7, iVal = -3, sVal = "value", bVal = true, tsVal = false, dVal = 0.125 }
            };

            Assert.Equivalent(sent, RoundTrip(new SiCAPIMessageGUICADSetValueLevel3(), sent), strict: true);
        }

        [Fact]
        public void ShortcutAction_ReachesTheRegisteredDelegate()
        {
            SiCAPIMessageGUIShortcutAction handler = new SiCAPIMessageGUIShortcutAction();
            List<SiSMessageGUIShortcutActionData> arrived = new List<SiSMessageGUIShortcutActionData>();
            // Register returns true when the delegate is accepted. UnregisterAll in finally leaves
            // the handler empty for reuse.
            Assert.True(handler.Register(new SiCAPIMessageGUIShortcutAction.MsgDelegate(arrived.Add)));
            try
            {
                handler.Post((object)new SiSMessageGUIShortcutActionData { m_eAction = EWorkflowMessageMapLevel1.eWMML1_SaveAs });
            }
            finally
            {
                handler.UnregisterAll();
            }
            Assert.Equal(EWorkflowMessageMapLevel1.eWMML1_SaveAs, Assert.Single(arrived).m_eAction);
        }

        [Fact]
        public void PostOfAnotherType_ThrowsAndPostsNothing()
        {
            CyAPIMessageGUICaseShowDetailsLevel2 caseHandler = new CyAPIMessageGUICaseShowDetailsLevel2();
            SiCAPIMessageGUIShortcutAction shortcutHandler = new SiCAPIMessageGUIShortcutAction();
            int arrived = 0;
            caseHandler.MessageArrived += d => ++arrived;
            shortcutHandler.Register(new SiCAPIMessageGUIShortcutAction.MsgDelegate(d => ++arrived));
            try
            {
                // Each handler rejects a payload of another type with ArgumentException. The count
                // of zero afterwards shows the check runs before any subscriber is called.
                Assert.Throws<ArgumentException>(() => caseHandler.Post(new SiSStackOrderInfo()));
                Assert.Throws<ArgumentException>(() => new SiCAPIMessageGUIStackShowDetailsLevel2().Post(new SiSCaseInfo()));
                Assert.Throws<ArgumentException>(() => new SiCAPIMessageGUICADSetValueLevel3().Post(new SiSCADValueData()));
                Assert.Throws<ArgumentException>(() => shortcutHandler.Post(new SiSCaseInfo()));
            }
            finally
            {
                caseHandler.UnregisterAll();
                shortcutHandler.UnregisterAll();
            }
            Assert.Equal(0, arrived);
        }

        [Fact]
        public void ShortcutHandler_RefusesASecondAndANullDelegate()
        {
            SiCAPIMessageGUIShortcutAction handler = new SiCAPIMessageGUIShortcutAction();
            SiCAPIMessageGUIShortcutAction.MsgDelegate first = d => { };
            // A null delegate is refused with false rather than an exception, while registering
            // the same delegate twice throws.
            Assert.False(handler.Register(null));
            Assert.True(handler.Register(first));
            try
            {
                Assert.Throws<ArgumentException>(() => handler.Register(first));
                handler.Unregister(first);
                // After Unregister, the same delegate can be registered again.
                Assert.True(handler.Register(first));
            }
            finally
            {
                handler.UnregisterAll();
            }
        }

        [Fact]
        public void LastUnsubscribe_StopsDeliveries_AndSubscribingAgainWorks()
        {
            CyAPIMessageGUICaseShowDetailsLevel2 handler = new CyAPIMessageGUICaseShowDetailsLevel2();
            int first = 0, second = 0;
            SiCAPIMessageHandler<SiSCaseInfo>.MsgDelegate firstSubscriber = d => ++first;
            SiCAPIMessageHandler<SiSCaseInfo>.MsgDelegate secondSubscriber = d => ++second;
            handler.MessageArrived += firstSubscriber;
            handler.MessageArrived += secondSubscriber;
            // Trace: first is removed before any post, so the first post reaches only second
            // (second = 1). The second post happens after both are removed, so it reaches nobody.
            handler.MessageArrived -= firstSubscriber;
            handler.Post(new SiSCaseInfo());
            handler.MessageArrived -= secondSubscriber;
            handler.Post(new SiSCaseInfo());
            Assert.Equal(0, first);
            Assert.Equal(1, second);

            // Subscribing again after the list was emptied must work, giving first = 1.
            handler.MessageArrived += firstSubscriber;
            handler.Post(new SiSCaseInfo());
            handler.MessageArrived -= firstSubscriber;
            Assert.Equal(1, first);
        }

        [Fact]
        public void ThrowingSubscriber_ReachesTheErrorCallback()
        {
            SiCAPIMessageGUICADSetValueLevel3 handler = new SiCAPIMessageGUICADSetValueLevel3();
            List<Exception> errors = new List<Exception>();
            InvalidOperationException thrown = new InvalidOperationException("subscriber failed");
            // The subscriber always throws. Post must not let the exception escape and must pass
            // that same instance, exactly once, to the error callback.
            SiCAPIMessageHandler<SiSCADSetValueMsgData>.MsgDelegate subscriber = d => { throw thrown; };
            SiCAPICallbackProxyBase.SetErrorCallback((sender, e) => errors.Add(e.GetException()));
            handler.MessageArrived += subscriber;
            try
            {
                handler.Post(new SiSCADSetValueMsgData());
            }
            finally
            {
                handler.MessageArrived -= subscriber;
                // The callback is cleared after the subscriber is removed, so nothing can report
                // to the list once assertions begin.
                SiCAPICallbackProxyBase.SetErrorCallback(null);
            }
            Assert.Same(thrown, Assert.Single(errors));
        }
    }
}
