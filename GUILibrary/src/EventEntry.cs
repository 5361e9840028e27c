/*
 * One line of the event log that EventManager keeps: the message and any notes (decode warnings
 * or errors) that came with the packet it was made from.
 */
using BaseLibrary;

namespace GUILibrary
{
    public class EventEntry
    {
        public string message;
        public MetaComment metacomments;

        public EventEntry(string message)
        {
            this.message = message;
        }
    }
}
