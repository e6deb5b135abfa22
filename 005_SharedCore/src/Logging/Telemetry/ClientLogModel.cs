namespace Shared.Core.Logging.Telemetry
{
  using System;
  using System.Collections.Generic;
  using System.Net.Http.Headers;

  using Shared.Core.Security;
  using Shared.Core.Utilities;

  /// <summary>
  /// Client Logging Model
  /// </summary>
  public class ClientLogModel
  {
    /// <summary>
    /// Client message identifier pre-pended to the message
    /// </summary>
    private const string ClientMessagePrefix = "[C]";

    /// <summary>
    /// Custom log level for informational messages, defined in lower case 
    /// </summary>
    public const string LogLevelInfo = "info";

    /// <summary>
    /// Custom log level for warning messages, defined in lower case 
    /// </summary>
    public const string LogLevelWarning = "warning";

    /// <summary>
    /// Custom log level for error messages, defined in lower case 
    /// </summary>
    public const string LogLevelError = "error";

    /// <summary>
    /// Client log entry model
    /// </summary>
    public class ClientLogEntry
    {
      /// <summary>
      /// Gets or sets the log message
      /// </summary>
      public string Message { get; set; }

      /// <summary>
      /// Gets or sets the log level
      /// </summary>
      public string LogLevel { get; set; }

      /// <summary>
      /// Gets or sets the state with proiperty, value pairs
      /// </summary>
      public IDictionary<string, string> State { get; set; }

      /// <summary>
      /// Gets or sets the Utc client time
      /// </summary>
      public DateTime ClientTime { get; set; }
    }

    /// <summary>
    /// Gets or sets the list of trace log entries
    /// </summary>
    public IList<ClientLogEntry> Entries { get; set; }

    /// <summary>
    ///  Writes the trace logs provided to the ETM event log instance
    /// </summary>
    public void Write(HttpRequestHeaders headers, CurrentUser user)
    {
      if (this.Entries == null)
      {
        return;
      }

      foreach (var entry in this.Entries)
      {
        WriteTraceLog(entry, headers, user);
      }
    }

    /// <summary>
    /// Writes the log level entry to the log as a trace log
    /// </summary>
    private static void WriteTraceLog(ClientLogEntry entry, HttpRequestHeaders headers, CurrentUser user)
    {
      Check.IfNull(entry).ThrowArgumentException(nameof(entry));
      Check.IfNullOrEmptyOrBlank(entry.Message).ThrowArgumentException("entry.Message");
      
      Check.IfNull(user).ThrowArgumentException(nameof(user));
      Check.IfNullOrEmptyOrBlank(user.Id).ThrowArgumentException("user.Id");
      
      var userAgent = headers.GetHeader(HttpConstants.HeaderNames.UserAgent) ?? EventTrace.ValueNotAvailable;

      // Append user agent to message state
      var state = new
      {
        userId = user.Id,
        userAgent = userAgent,
        clientTimeUtc = entry.ClientTime,
        clientState = entry.State,
      }; 

      switch ((entry.LogLevel ?? LogLevelInfo).ToLower())
      {
        case LogLevelError:
          EventTrace.Log.Error(entry.Message, state: state, eventSource: ClientLogModel.ClientMessagePrefix);
          break;

        case LogLevelWarning:
          EventTrace.Log.Warning(entry.Message, state: state, eventSource: ClientLogModel.ClientMessagePrefix);
          break;

        case LogLevelInfo:
        default:
          EventTrace.Log.Message(entry.Message, state: state, eventSource: ClientLogModel.ClientMessagePrefix);
          break;
      }
    }
  }
}
