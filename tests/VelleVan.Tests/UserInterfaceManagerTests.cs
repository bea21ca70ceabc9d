/*
 * Drives the UI manager singleton from both sides: registered delegates answer the calls that
 * SiCRTUserInterfaceManager makes, and scene calls made on the manager are checked against the
 * live native scenes it exposes. The tests cover user notifications, system-information lookups,
 * delegate refusal, ExitInstance, scene create/find/dispatch/destroy and spaceball activation. The
 * manager is shared, so each test unregisters, destroys or calls ExitInstance in finally, leaving
 * no scene or delegate for the next test.
 */
using System;
using System.Linq;
using Xunit;

namespace VelleVan.Tests
{
    using VelleVan.Consts;

    public class UserInterfaceManagerTests
    {
        /// <summary>
        /// Standard Win32 message IDs: WM_SIZE carries the new client size in lParam.
        /// </summary>
        private const int WM_SIZE = 0x0005, WM_MOUSEMOVE = 0x0200;
        /// <summary>
        /// A non-zero handle. A zero frame is refused by CreateD3DImageScene.
        /// </summary>
        private static readonly IntPtr Frame = new IntPtr(0x1000);

        private static SiCAPIUserInterfaceManager Manager { get { return SiCAPIUserInterfaceManager.Instance; } }

        /// <summary>
        /// Returns the native scene for the given ID, or null when none is alive. SingleOrDefault
        /// also fails the test if two live scenes share an ID.
        /// </summary>
        private static SiCRTD3DImageScene Native(ED3DImageScenes eScene)
        {
            return SiCRTUserInterfaceManager.LiveScenes.SingleOrDefault(s => s.Scene == eScene);
        }

        [Fact]
        public void UserNotification_ReachesTheDelegate_AndItsResultTheRuntime()
        {
            SiSUserNotificationData shown = null;
            // The delegate writes its answer into the data it receives, and that result is what
            // ShowUserNotification returns to its caller.
            SiCAPIShowUserNotificationCallback.Delegate callback = d => { shown = d; d.m_eResult = EUserNotificationResult.eUNR_Confirmed; };
            Assert.True(Manager.RegisterDelegate(callback));
            EUserNotificationResult result;
            try
            {
                // Every argument is a distinct non-default value, so the strict comparison below
                // proves each one reached the delegate.
                result = SiCRTUserInterfaceManager.ShowUserNotification(EUserNotificationType.eUNT_IconQuestion,
                    EUserNotificationAction.eUNA_Asynchron, EUserNotificationFlags.eUNF_NoSound, EUserNotificationTargetArea.eUNTA_RestorationController,
                    EUserNotificationSubsystem.eUNS_Mill, ESoundType.eSNDT_CameraOn, "Insert block");
            }
            finally
            {
                Manager.UnregisterDelegate(callback);
            }

            Assert.Equal(EUserNotificationResult.eUNR_Confirmed, result);
            Assert.Equivalent(new SiSUserNotificationData
            {
                m_eType = EUserNotificationType.eUNT_IconQuestion, m_eAction = EUserNotificationAction.eUNA_Asynchron,
                m_eFlags = EUserNotificationFlags.eUNF_NoSound, m_eTargetArea = EUserNotificationTargetArea.eUNTA_RestorationController,
                m_eSubsystem = EUserNotificationSubsystem.eUNS_Mill, m_eSoundType = ESoundType.eSNDT_CameraOn, m_sText = "Insert block",
                m_eResult = EUserNotificationResult.eUNR_Confirmed
            }, shown, strict: true);
            // With no delegate registered, the notification call returns eUNR_Failed.
            Assert.Equal(EUserNotificationResult.eUNR_Failed, SiCRTUserInterfaceManager.ShowUserNotification(0, 0, 0, 0, 0, 0, "gone"));
        }

        [Fact]
        public void SystemInformationValue_AnswersTheRuntimeByKey()
        {
            // The answer goes back through m_sValue. Null is returned for keys the delegate does
            // not know.
            SiCAPIGetSystemInformationManagerValueCallback.Delegate callback = d => d.m_sValue = d.m_sKey == "Language" ? "de-DE" : null;
            Assert.True(Manager.RegisterDelegate(callback));
            try
            {
                Assert.Equal("de-DE", SiCRTUserInterfaceManager.GetSystemInformationManagerValue("Language"));
                Assert.Null(SiCRTUserInterfaceManager.GetSystemInformationManagerValue("Other"));
            }
            finally
            {
                Manager.UnregisterDelegate(callback);
            }
            Assert.Null(SiCRTUserInterfaceManager.GetSystemInformationManagerValue("Language"));
        }

        [Fact]
        public void ExitInstance_StopsBothCallbacks_AndForeignDelegatesAreRefused()
        {
            // A delegate of a type the manager does not handle is refused with false.
            Assert.False(Manager.RegisterDelegate(new Action(() => { })));
            Assert.True(Manager.RegisterDelegate(new SiCAPIShowUserNotificationCallback.Delegate(d => d.m_eResult = EUserNotificationResult.eUNR_Aborted)));
            Assert.True(Manager.RegisterDelegate(new SiCAPIGetSystemInformationManagerValueCallback.Delegate(d => d.m_sValue = "value")));
            Assert.Equal("value", SiCRTUserInterfaceManager.GetSystemInformationManagerValue("key"));

            // ExitInstance drops both registered callbacks at once, so both calls below fall back
            // to their empty results.
            Manager.ExitInstance();

            Assert.Equal(EUserNotificationResult.eUNR_Failed, SiCRTUserInterfaceManager.ShowUserNotification(0, 0, 0, 0, 0, 0, "text"));
            Assert.Null(SiCRTUserInterfaceManager.GetSystemInformationManagerValue("key"));
        }

        [Fact]
        public void Scenes_AreCreatedFoundDispatchedToAndDestroyed()
        {
            SiCAPID3DImageScene main = Manager.CreateD3DImageScene(ED3DImageScenes.eD3DIS_Main, Frame, "MainHost", 640, 480);
            SiCAPID3DImageScene preview = Manager.CreateD3DImageScene(ED3DImageScenes.eD3DIS_3DPreview, Frame, "PreviewHost", 200, 100);
            try
            {
                Assert.NotNull(main);
                Assert.Same(main, Manager.GetD3DImageScene(ED3DImageScenes.eD3DIS_Main));
                // Creating a scene that already exists returns the existing object and keeps its
                // original host name and size, not "Other" at 1 by 1.
                Assert.Same(preview, Manager.CreateD3DImageScene(ED3DImageScenes.eD3DIS_3DPreview, Frame, "Other", 1, 1));
                Assert.Equal("PreviewHost", Native(ED3DImageScenes.eD3DIS_3DPreview).HostName);

                // lParam packs the height in the high word and the width in the low word: (600 <<
                // 16) | 800 is read back as 800 by 600. A sent message returns a non-zero result.
                Assert.NotEqual(IntPtr.Zero, Manager.DispatchSendMessage(ED3DImageScenes.eD3DIS_Main, WM_SIZE, IntPtr.Zero, new IntPtr((600 << 16) | 800)));
                // The mouse message changes only LastMessage, so the preview keeps the 200 by 100
                // size it was created with.
                Manager.DispatchPostMessage(ED3DImageScenes.eD3DIS_3DPreview, WM_MOUSEMOVE, IntPtr.Zero, IntPtr.Zero);
                SiCRTD3DImageScene nativeMain = Native(ED3DImageScenes.eD3DIS_Main), nativePreview = Native(ED3DImageScenes.eD3DIS_3DPreview);
                Assert.Equal(new[] { 800, 600, WM_SIZE }, new[] { nativeMain.ClientWidth, nativeMain.ClientHeight, nativeMain.LastMessage });
                Assert.Equal(new[] { 200, 100, WM_MOUSEMOVE }, new[] { nativePreview.ClientWidth, nativePreview.ClientHeight, nativePreview.LastMessage });
            }
            finally
            {
                // Scenes are destroyed in finally, so a failed assertion leaves no live native
                // scene behind.
                Manager.DestroyD3DImageScene(ED3DImageScenes.eD3DIS_3DPreview);
                Manager.DestroyD3DImageScene(ED3DImageScenes.eD3DIS_Main);
            }
            Assert.Null(Manager.GetD3DImageScene(ED3DImageScenes.eD3DIS_Main));
            Assert.Empty(SiCRTUserInterfaceManager.LiveScenes);
            // Once the scene is gone, a send returns zero and a post is ignored without throwing.
            Assert.Equal(IntPtr.Zero, Manager.DispatchSendMessage(ED3DImageScenes.eD3DIS_Main, WM_SIZE, IntPtr.Zero, new IntPtr(1)));
            Manager.DispatchPostMessage(ED3DImageScenes.eD3DIS_Main, WM_SIZE, IntPtr.Zero, new IntPtr(1));
        }

        [Fact]
        public void Spaceball_IsActiveOnOneSceneOnly()
        {
            // Preview is created first, yet Main holds the spaceball afterwards.
            Manager.CreateD3DImageScene(ED3DImageScenes.eD3DIS_3DPreview, Frame, "PreviewHost", 200, 100);
            Manager.CreateD3DImageScene(ED3DImageScenes.eD3DIS_Main, Frame, "MainHost", 640, 480);
            try
            {
                Assert.True(Manager.IsSpaceballActive(ED3DImageScenes.eD3DIS_Main));
                Assert.False(Manager.IsSpaceballActive(ED3DImageScenes.eD3DIS_3DPreview));

                // Activating one scene takes the spaceball away from the other, so at most one
                // scene holds it.
                Assert.True(Manager.ActivateSpaceball(ED3DImageScenes.eD3DIS_3DPreview));
                Assert.False(Manager.IsSpaceballActive(ED3DImageScenes.eD3DIS_Main));
                Assert.True(Manager.IsSpaceballActive(ED3DImageScenes.eD3DIS_3DPreview));

                // After the active scene is destroyed, it cannot be activated again, and Main does
                // not get the spaceball back.
                Manager.DestroyD3DImageScene(ED3DImageScenes.eD3DIS_3DPreview);
                Assert.False(Manager.ActivateSpaceball(ED3DImageScenes.eD3DIS_3DPreview));
                Assert.False(Manager.IsSpaceballActive(ED3DImageScenes.eD3DIS_Main));
            }
            finally
            {
                // Main is never destroyed in this test, so releasing it is left to ExitInstance.
                Manager.ExitInstance();
            }
        }

        [Fact]
        public void SceneWithoutFrameOrSize_IsNotCreated()
        {
            // A zero frame handle or a zero width each cause null to be returned, and nothing is
            // added to the live scenes.
            Assert.Null(Manager.CreateD3DImageScene(ED3DImageScenes.eD3DIS_Main, IntPtr.Zero, "MainHost", 640, 480));
            Assert.Null(Manager.CreateD3DImageScene(ED3DImageScenes.eD3DIS_Main, Frame, "MainHost", 0, 480));
            Assert.Null(Manager.GetD3DImageScene(ED3DImageScenes.eD3DIS_Main));
            Assert.Empty(SiCRTUserInterfaceManager.LiveScenes);
        }
    }
}
