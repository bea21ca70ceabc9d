using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace VelleVan.Example
{
    // Inside the namespace, so that the data types win over the native records of the same name.
    using VelleVan.Consts;

    /// <summary>
    /// Uses the API as a GUI would; the runtime stand-in of stubs/ plays the runtime.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: VelleVan.Example.exe CASE-NAME ELEMENT-ID [ELEMENT-ID ...]");
                return 1;
            }

            // Subscribe to the case message and post a case; the runtime loops it back.
            CyAPIMessageGUICaseShowDetailsLevel2 caseDetails = new CyAPIMessageGUICaseShowDetailsLevel2();
            SiCAPIMessageHandler<SiSCaseInfo>.MsgDelegate show = c => Console.WriteLine("Case arrived:" + Environment.NewLine + SiCAPIMemberFormat.MemberToString(c));
            caseDetails.MessageArrived += show;
            caseDetails.Post(new SiSCaseInfo
            {
                m_sCasename = args[0],
                m_aRestorationList = new List<SiSCaseRestorationInfo>
                {
                    new SiSCaseRestorationInfo
                    {
                        m_sMaterialName = "Zirconia",
                        m_aRestorationElementList = args.Skip(1).Select(id => new SiSRestorationElement { m_sId = id }).ToList()
                    }
                }
            });
            caseDetails.MessageArrived -= show;

            // Answer one user notification that the runtime asks for.
            SiCAPIShowUserNotificationCallback.Delegate notify = n =>
            {
                Console.WriteLine("Notification: " + n.m_sText);
                n.m_eResult = EUserNotificationResult.eUNR_Confirmed;
            };
            SiCAPIUserInterfaceManager.Instance.RegisterDelegate(notify);
            EUserNotificationResult result = SiCRTUserInterfaceManager.ShowUserNotification(EUserNotificationType.eUNT_IconInformation,
                EUserNotificationAction.eUNA_Synchron, 0, EUserNotificationTargetArea.eUNTA_Unknown, EUserNotificationSubsystem.eUNS_Administration,
                ESoundType.eSNDT_None, "Case posted: " + args[0]);
            SiCAPIUserInterfaceManager.Instance.UnregisterDelegate(notify);
            Console.WriteLine("The runtime got: " + result);

            // Log one entry to the console.
            LoggingConfiguration config = new LoggingConfiguration();
            config.AddRuleForAllLevels(new ConsoleTarget { Layout = "Log: ${level} ${message}" });
            LogManager.Configuration = config;
            SiCAPIDebugLogger.IsLoggingEnabledW = true;
            SiCAPIDebugLogger.Enqueue(new SiCAPIDebugLogData(SiELogLevel.Info, SiELogCategory.Generic, "Example", null, "done"));
            LogManager.Flush();
            return 0;
        }
    }
}
