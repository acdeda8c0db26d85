/*
 * Serializable log record that holds an NLog level ordinal and message text.
 */
using System;
using System.Runtime.Serialization;
using System.Text;

namespace Lanrilio.NLogHelpers
{
    [Serializable]
    [KnownType(typeof(int))]
    [KnownType(typeof(string))]
    public class LogEntry : ISerializable
    {
        public LogEntry(int ordinal, string text)
        {
            LevelOrdinal = ordinal;
            Text = text;
        }

        /// <summary>
        /// Reads the same keys that GetObjectData writes, so renaming a key on one side only breaks
        /// deserialization.
        /// </summary>
        protected LogEntry(SerializationInfo info, StreamingContext context)
        {
            LevelOrdinal = info.GetInt32("LevelOrdinal");
            Text = info.GetString("Text");
        }

        public int LevelOrdinal { get; protected set; }

        public string Text { get; protected set; }

        /// <summary>
        /// Virtual so subclasses can add fields; an override should call this method to keep both
        /// keys.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("LevelOrdinal", LevelOrdinal);
            info.AddValue("Text", Text);
        }
    }
}
