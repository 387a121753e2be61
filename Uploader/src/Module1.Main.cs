using System;

internal partial class Module1
{
    /// <summary>
    /// The process entry: Uploader.exe host user password targetFolder port serverType sourceFolder logFile.
    /// </summary>
    [STAThread]
    internal static int Main(string[] args)
    {
        return Module1.main(args);
    }

    /// <summary>
    /// Logs one event through the process-wide event log. Returns true once the record is written.
    /// </summary>
    internal static bool LogEvent(Logging.EventRecord.Type eventType, string description)
    {
        return Logging.EventRecords.Get().Add(new Logging.EventRecord(DateTime.Now, eventType, description));
    }

    /// <summary>
    /// Appends one character to the 512-character buffer. A full buffer is left as it is.
    /// </summary>
    internal static unsafe FixedWideString* AppendWideChar(FixedWideString* t, char c)
    {
        int length = Module1.GetWideLength(t);
        if (length < 511)
        {
            *((char*)t + length) = c;
            *((char*)t + length + 1) = '\0';
        }
        return t;
    }
}
