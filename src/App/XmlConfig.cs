/*
 * Keeps a window caption, a status text and an XmlDocument, plus a private changed-handler list.
 * Callers edit that list through AddChangedHandler and RemoveChangedHandler, which retry a
 * compare-and-swap until no other thread has changed the field in between. It also defines a
 * result-code enum.
 */
using System;
using System.Xml;

namespace App
{
    internal sealed partial class XmlConfig
    {
        private EventHandler changedHandler;
        private string caption = "";
        private string status = "";
        private XmlDocument document;

        public XmlConfig(string windowCaption)
        {
            this.caption = windowCaption;
        }

        public void AddChangedHandler(EventHandler value)
        {
            // This follows the same lock-free pattern as DesignButton's click handlers, and the
            // first handler added to a null list becomes the list itself.
            EventHandler current = this.changedHandler;
            EventHandler expected;
            do
            {
                expected = current;
                EventHandler combined = (EventHandler)Delegate.Combine(expected, value);
                current = System.Threading.Interlocked.CompareExchange(ref this.changedHandler, combined, expected);
            }
            while (!ReferenceEquals(current, expected));
        }
        public void RemoveChangedHandler(EventHandler value)
        {
            EventHandler current = this.changedHandler;
            EventHandler expected;
            do
            {
                expected = current;
                EventHandler remaining = (EventHandler)Delegate.Remove(expected, value);
                current = System.Threading.Interlocked.CompareExchange(ref this.changedHandler, remaining, expected);
            }
            while (!ReferenceEquals(current, expected));
        }
        
        /// <summary>
        /// Only 0 to 3 and 10 to 12 are named. Casting any other int, such as 5, gives an unnamed
        /// value.
        /// </summary>
        public enum ResultCode
        {
            Ok = 0,

            Warning = 1,

            Failed = 2,

            Cancelled = 3,

            NotFound = 10,

            Timeout = 11,

            Invalid = 12
        }
    }
}
