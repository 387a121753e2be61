using System;
using System.IO;

namespace Logging
{
    /// <summary>
    /// Process-wide event log; the last instance constructed becomes the one Get returns.
    /// </summary>
    public class EventRecords
    {
        private static EventRecords m_Instance;

        // Constructor
        public EventRecords()
        {
            // Every construction replaces the shared instance, even after Get has created one.
            m_Instance = this;
        }

        public void EventFile(string fileName)
        {
            m_FileName = fileName;
        }

        // Method
        public static EventRecords Get()
        {
            if (m_Instance == null)
            {
                new EventRecords();
            }
            return m_Instance;
        }


        /// <summary>
        /// Appends the record as one tab-separated line (time, type, session, description) to the
        /// event file, and echoes it to the console. Without an event file only the echo is made.
        /// </summary>
        public bool Add(EventRecord record)
        {
            string line = record.Time.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + record.EventTypeDescription() + "\t" + record.SessionName + "\t" + record.Description;
            Console.WriteLine(line);
            if (m_FileName != null && m_FileName.Length > 0)
            {
                File.AppendAllText(m_FileName, line + Environment.NewLine);
            }
            return true;
        }

        private string m_FileName;

    }
}
