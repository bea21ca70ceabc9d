using System;
using System.Collections.Generic;
using NLog;

namespace VelleVan
{
	/// <summary>
	/// Log information
	/// </summary>
  public class SiCAPIDebugLogData
  {
		/// <summary>
		/// Source object
		/// </summary>
    public object SourceObject;
		/// <summary>
		/// Message object
		/// </summary>
    public object Message;
		/// <summary>
		/// Message
		/// </summary>
    public string LogMessage;
    /// <summary>
    /// Category
    /// </summary>
    public SiELogCategory Category;
    /// <summary>
    /// Level
    /// </summary>
    public SiELogLevel Level;
    /// <summary>
    /// Component
    /// </summary>
    public SiELogComponent Component;
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="level">Level</param>
    /// <param name="category">Category</param>
    /// <param name="component">Component</param>
    /// <param name="sourceObject">Source object</param>
    /// <param name="message">Message object</param>
    /// <param name="logMessage">Message</param>
    public SiCAPIDebugLogData(SiELogLevel level, SiELogCategory category, SiELogComponent component, 
                              object sourceObject, object message, string logMessage)
    {
      Level = level; // Trace, Debug, Info, Warn, Error, Fatal
      Category = category; // Generic, Call, Setter, Getter, UI, Event
      SourceObject = sourceObject; // instance of class, typically "this", Class, or Assembly
      Message = message; // e.g. a method name or event handler
      LogMessage = logMessage; //  some text
      Component = component; // e.g., Timepoint of scanning
    }
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="level">Level</param>
    /// <param name="category">Category</param>
    /// <param name="sourceObject">Source object</param>
    /// <param name="message">MEssage object</param>
    /// <param name="logMessage">Message</param>
    public SiCAPIDebugLogData(SiELogLevel level, SiELogCategory category, 
                              object sourceObject, object message, string logMessage)
    {
      Level = level; // Trace, Debug, Info, Warn, Error, Fatal
      Category = category; // Generic, Call, Setter, Getter, UI, Event
      SourceObject = sourceObject; // instance of class, typically "this", Class, or Assembly
      Message = message; // e.g. a method name or event handler
      LogMessage = logMessage; //  some text
      Component = SiELogComponent.Unknown;
    }
    /// <summary>
    /// Constructor
    /// </summary>
    public SiCAPIDebugLogData()
    {
      Level = SiELogLevel.Trace;
      Category = SiELogCategory.Generic;
      SourceObject = null;
      Message = null;
      LogMessage = "";
      Component = SiELogComponent.Unknown;
    }
  }
	/// <summary>
	/// Log data logger
	/// </summary>
  public class SiCAPIDebugLogger
  {
    #region static
    /// <summary>
    /// Static state shared by all callers; the queue and the reentrancy flag are not synchronized,
    /// so concurrent use from several threads is not covered.
    /// </summary>
    private static Queue<SiCAPIDebugLogData> queue;
    private static bool isInProcess;
    private static SiELogComponent lastKnownComponent;

		/// <summary>
		/// Is logging enabled
		/// </summary>
    public static ValueType IsLoggingEnabledW = false;

    static SiCAPIDebugLogger()
    {
      queue = new Queue<SiCAPIDebugLogData>();
      isInProcess = false;
      lastKnownComponent = SiELogComponent.Unknown;
    }
    /// <summary>
    /// Constructor
    /// </summary>
    private SiCAPIDebugLogger()
    { }

    private static void OnEnqueue()
    {
      // The flag stops a nested call from draining the same queue again while a drain is running.
      if (!isInProcess)
      {
        isInProcess = true;
        try
        {
          while (queue.Count > 0)
          {
            // Each entry goes to NLog and to the trace output.
            SiCAPIDebugLogData logData = queue.Dequeue();
            WriteLogEntry(logData);
            WriteOutputEntry(logData);
          }
        }
        finally
        {
          // Reset in finally so an exception during draining does not leave logging blocked for
          // good.
          isInProcess = false;
        }
      }
    }

    private static void WriteLogEntry(SiCAPIDebugLogData logData)
    {
      // SiELogLevel lists NLog's levels in the same order, so the ordinal maps one to one.
      LogManager.GetLogger(typeof(SiCAPIDebugLogger).FullName).Log(LogLevel.FromOrdinal((int)logData.Level), ConstructLogMessage(logData));
    }

    private static void WriteOutputEntry(SiCAPIDebugLogData logData)
    {
      System.Diagnostics.Trace.WriteLine(ConstructLogMessage(logData));
    }

    private static string ConstructLogMessage(SiCAPIDebugLogData logData)
    {
      string sSeparator = "|";

      // An entry with an Unknown component inherits the last known one, and a known one updates
      // it; entry order therefore affects the output.
      if (logData.Component != SiELogComponent.Unknown)
        lastKnownComponent = logData.Component;
      else
        logData.Component = lastKnownComponent;

      string message = SiCAPIMemberFormat.MemberToString(logData.Message);

      // Argument 0 is the separator, so the result looks like "Component | Source | Member |
      // Text". A null SourceObject throws here.
      return string.Format("{1} {0} {2} {0} {3} {0} {4}", sSeparator,
                                                          logData.Component.ToString(),
                                                          logData.SourceObject.ToString(),
                                                          message,
                                                          logData.LogMessage);
    }
    #endregion
    /// <summary>
    /// Enqueue a log-data-event
    /// </summary>
    /// <param name="logData">LOgData</param>
    public static void Enqueue(SiCAPIDebugLogData logData)
    { 
      if ((bool)IsLoggingEnabledW)
      {
        queue.Enqueue(logData);
        OnEnqueue();
      }
    }
  }
}
