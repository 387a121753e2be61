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


        private string m_FileName;

    }
}
