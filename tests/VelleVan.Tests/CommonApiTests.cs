/*
 * Checks the shared API singletons and helpers: the HID device manager's connect and raw-input
 * gate, the debug logger's route into NLog and the trace output, the common API handler, per-type
 * API instances, the error callback, selection-list key equality and range validity. TraceCapture
 * hooks a listener into Trace for the length of a using block, so a test can read what reached the
 * trace output. The singletons, the logging switch and the error callback are static, so each test
 * puts back what it changes, and some tests rely on that having been done before they run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using NLog;
using NLog.Config;
using NLog.Targets;
using Xunit;

namespace VelleVan.Tests
{
    using VelleVan.Consts;

    public class HIDDeviceManagerTests
    {
        [Fact]
        public void Connect_NeedsAWindow_ThenTakesRawInput()
        {
            // The manager is a singleton, so the refused Connect must come first: once a non-zero
            // handle is accepted, the manager stays inited for the rest of the process.
            SiCAPIHIDDeviceManager manager = SiCAPIHIDDeviceManager.Instance;
            Assert.False(manager.Connect(IntPtr.Zero));
            Assert.False(manager.IsInited());
            Assert.False(manager.IsDataEvaluationActive());
            // Before a successful Connect, raw input is refused even with the same non-zero second
            // argument that is accepted later.
            Assert.False(manager.OnRawInput(IntPtr.Zero, new IntPtr(0x20)));

            Assert.True(manager.Connect(new IntPtr(0x1000)));
            Assert.True(manager.IsInited());
            Assert.True(manager.IsDataEvaluationActive());
            // After Connect, the first argument decides the result: 0 and 1 are accepted and 2 is
            // refused. A zero second argument is refused whatever the first one is.
            Assert.True(manager.OnRawInput(new IntPtr(0), new IntPtr(0x20)));
            Assert.True(manager.OnRawInput(new IntPtr(1), new IntPtr(0x20)));
            Assert.False(manager.OnRawInput(new IntPtr(2), new IntPtr(0x20)));
            Assert.False(manager.OnRawInput(new IntPtr(0), IntPtr.Zero));
        }
    }

    /// <summary>
    /// Collects what is written to the trace output while it is in use
    /// </summary>
    internal sealed class TraceCapture : IDisposable
    {
        /// <summary>
        /// Everything the listener writes is collected here, and Text reads it back.
        /// </summary>
        private readonly StringWriter m_writer = new StringWriter();
        private readonly TextWriterTraceListener m_listener;

        public TraceCapture()
        {
            m_listener = new TextWriterTraceListener(m_writer);
            Trace.Listeners.Add(m_listener);
        }

        /// <summary>
        /// Flushing first makes buffered output visible before the writer's contents are returned.
        /// </summary>
        public string Text { get { m_listener.Flush(); return m_writer.ToString(); } }

        public void Dispose()
        {
            // Removing the listener stops capture, so output from later tests does not land in
            // this writer.
            Trace.Listeners.Remove(m_listener);
        }
    }

    public class DebugLoggerTests : IDisposable
    {
        public class Member
        {
            public string Name = "OnLoad";
        }

        /// <summary>
        /// With this layout each entry reads "Level|message", which is the form the assertions
        /// compare against.
        /// </summary>
        private readonly MemoryTarget m_target = new MemoryTarget { Layout = "${level}|${message}" };

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with a fresh, empty
        /// memory target.
        /// </summary>
        public DebugLoggerTests()
        {
            LoggingConfiguration config = new LoggingConfiguration();
            config.AddRuleForAllLevels(m_target);
            LogManager.Configuration = config;
        }

        public void Dispose()
        {
            // The logging switch is static. Resetting it here is what lets
            // Disabled_NothingIsWritten run with logging off, since that test never sets the
            // switch itself.
            SiCAPIDebugLogger.IsLoggingEnabledW = false;
            LogManager.Configuration = null;
        }

        [Fact]
        public void Enabled_EntryReachesNLogAndTrace()
        {
            SiCAPIDebugLogger.IsLoggingEnabledW = true;
            using (TraceCapture trace = new TraceCapture())
            {
                SiCAPIDebugLogger.Enqueue(new SiCAPIDebugLogData(SiELogLevel.Warn, SiELogCategory.Generic, (SiELogComponent)3, "Source", new Member(), "text"));

                // The message is the component number, source, formatted member and text, joined
                // by " | ". For component 3 it starts "3 | Source | ".
                string expected = "3 | Source | " + SiCAPIMemberFormat.MemberToString(new Member()) + " | text";
                // A single entry in the target proves that Enqueue writes synchronously, before
                // the call returns.
                Assert.Equal(new[] { "Warn|" + expected }, m_target.Logs);
                Assert.Contains(expected, trace.Text);
            }
        }

        [Fact]
        public void Disabled_NothingIsWritten()
        {
            using (TraceCapture trace = new TraceCapture())
            {
                // This overload takes no component, and with the switch off neither NLog nor the
                // trace output may receive the text.
                SiCAPIDebugLogger.Enqueue(new SiCAPIDebugLogData(SiELogLevel.Fatal, SiELogCategory.Generic, "Source", "member", "hidden"));

                Assert.Empty(m_target.Logs);
                Assert.DoesNotContain("hidden", trace.Text);
            }
        }

        [Fact]
        public void UnknownComponent_TakesTheLastKnown()
        {
            SiCAPIDebugLogger.IsLoggingEnabledW = true;
            SiCAPIDebugLogger.Enqueue(new SiCAPIDebugLogData(SiELogLevel.Info, SiELogCategory.Generic, (SiELogComponent)2, "Source", null, "first"));
            // The second entry gives no component, yet it is logged as 2, the component of the
            // previous entry. A null member leaves an empty field, which is why the expected text
            // has two spaces between the separators.
            SiCAPIDebugLogger.Enqueue(new SiCAPIDebugLogData(SiELogLevel.Debug, SiELogCategory.Generic, "Source", null, "second"));

            Assert.Equal(new[] { "Info|2 | Source |  | first", "Debug|2 | Source |  | second" }, m_target.Logs);
        }
    }

    public class CommonApiHandlerTests
    {
        private class Handler : SiICommonAPIHandler
        {
            /// <summary>
            /// These wrappers expose the handler's protected getters so the test can read them.
            /// </summary>
            public string Version { get { return GetAssemblyVersion(); } }
            public string Culture { get { return GetCulture(); } }
            public int CultureLCID { get { return GetCultureLCID(); } }
        }

        public class ApiA : SiCCommonAPI<ApiA> { }

        public class ApiB : SiCCommonAPI<ApiB> { }

        [Fact]
        public void Handler_GivesFileVersionAndUICulture()
        {
            // The UI culture is per thread and other tests may depend on it, so it is saved here
            // and restored in finally.
            CultureInfo previous = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
            try
            {
                Handler handler = new Handler();
                Assert.Equal("1.0.0.0", handler.Version);
                Assert.Equal("de-DE", handler.Culture);
                // 1031 is the LCID of de-DE, so the number is taken from the same UI culture as
                // the name.
                Assert.Equal(1031, handler.CultureLCID);
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = previous;
            }
        }

        [Fact]
        public void CommonApi_OneInstancePerType_AppRequirementsOnByDefault()
        {
            // Instance is kept per closed generic type: repeated reads for ApiA give one object,
            // and ApiB gets a different one.
            Assert.Same(SiCCommonAPI<ApiA>.Instance, SiCCommonAPI<ApiA>.Instance);
            Assert.NotSame(SiCCommonAPI<ApiA>.Instance, (object)SiCCommonAPI<ApiB>.Instance);
            Assert.True(ApiB.Instance.IsAppRequirements());
            ApiB.Instance.SetAppRequirements(false);
            Assert.False(ApiB.Instance.IsAppRequirements());
            // The instance is shared across tests, so the default of true is put back.
            ApiB.Instance.SetAppRequirements(true);
        }
    }

    public class ErrorReportTests
    {
        [Fact]
        public void OnError_GoesToTheHandler_ElseToTheTraceOutput()
        {
            Exception reported = null;
            Exception error = new InvalidOperationException("reported error");
            // The callback receives the sender and an argument whose GetException returns the
            // original exception object.
            SiCAPICallbackProxyBase.SetErrorCallback((sender, e) => reported = e.GetException());
            try
            {
                SiCAPICallbackProxyBase.OnError(this, error);
            }
            finally
            {
                // Clearing the callback in finally sends later errors to the trace output, which
                // the second half of this test relies on.
                SiCAPICallbackProxyBase.SetErrorCallback(null);
            }
            Assert.Same(error, reported);

            using (TraceCapture trace = new TraceCapture())
            {
                // With no callback set, OnError writes the exception text to the trace output.
                SiCAPICallbackProxyBase.OnError(this, new InvalidOperationException("unhandled error"));
                Assert.Contains("unhandled error", trace.Text);
            }
        }
    }

    public class SelectionKeyTests
    {
        [Fact]
        public void Keys_AreEqualByTargetKindAndID()
        {
            // The numeric ID 7u and the text "7" must produce equal keys with equal hashes, so
            // both can find the same dictionary entry.
            SiCSelectionListKey byNumber = new SiCSelectionListKey((SiESelectionTarget)1, (SiESelectionTargetKind)2, 7u);
            SiCSelectionListKey byText = new SiCSelectionListKey((SiESelectionTarget)1, (SiESelectionTargetKind)2, "7");
            Assert.Equal(byNumber, byText);
            Assert.Equal(byNumber.GetHashCode(), byText.GetHashCode());
            // A key built from the target alone equals one with kind 0 and an empty ID, so those
            // are the defaults.
            Assert.Equal(new SiCSelectionListKey((SiESelectionTarget)1), new SiCSelectionListKey((SiESelectionTarget)1, 0, ""));

            Assert.NotEqual(byNumber, new SiCSelectionListKey((SiESelectionTarget)1, (SiESelectionTargetKind)3, "7"));
            Assert.NotEqual(byNumber, new SiCSelectionListKey((SiESelectionTarget)1, (SiESelectionTargetKind)2, "8"));
            Dictionary<SiCSelectionListKey, string> lists = new Dictionary<SiCSelectionListKey, string> { { byNumber, "list" } };
            Assert.Equal("list", lists[byText]);
        }
    }

    public class RangeInfoTests
    {
        [Fact]
        public void Range_IsValidUnlessAllZero_PrecisionIgnoredAtMinusOne()
        {
            // A range is invalid only when every value is zero. A single non-zero field, or equal
            // non-zero minimum, maximum and value, makes it valid.
            Assert.False(new SiSRangeInfo().IsValid());
            Assert.True(new SiSRangeInfo { m_dMaximum = 1 }.IsValid());
            Assert.True(new SiSRangeInfo { m_dMinimum = 2, m_dMaximum = 2, m_dValue = 2 }.IsValid());
            // A precision of -1 marks precision as ignored, and any other value such as 2 does
            // not.
            Assert.True(new SiSRangeInfo { m_iPrecision = -1 }.IsPrecisionIgnore());
            Assert.False(new SiSRangeInfo { m_iPrecision = 2 }.IsPrecisionIgnore());
        }
    }
}
