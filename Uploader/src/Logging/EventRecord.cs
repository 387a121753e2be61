/*
 * Holds one log entry as public fields (a time, a severity from Type, a session name and a
 * description) and turns the severity into a word for output. Both constructors leave SessionName
 * empty, so a caller sets it afterwards when it is wanted.
 */
using System;

namespace Logging
{
    public class EventRecord
    {
        public enum Type
        {
            Information = 2,
            Warning = 1,
            Error = 0,
            Unknown = 3
        }

        // Constructor
        public EventRecord(DateTime time, EventRecord.Type eventType, string description)
        {
            Time = time;
            EventType = eventType;
            SessionName = "";
            Description = description;
        }

        /// <summary>
        /// Gives a placeholder record stamped with the local current time, Unknown severity and
        /// empty text.
        /// </summary>
        public EventRecord()
        {
            DateTime time = DateTime.Now;
            Time = time;
            EventType = EventRecord.Type.Unknown;
            SessionName = "";
            Description = "";
        }

        public string EventTypeDescription()
        {
            EventRecord.Type any = EventType;
            // Any value outside the four named members, such as (Type)7, falls through to
            // "Unknown".
            if (any != EventRecord.Type.Error)
            {
                if (any == EventRecord.Type.Warning)
                {
                    return "Warning";
                }
                if (any == EventRecord.Type.Information)
                {
                    return "Information";
                }
                return "Unknown";
            }
            return "Error";
        }
        
        public DateTime Time;

        public EventRecord.Type EventType;

        public string SessionName;

        public string Description;

    }

}
