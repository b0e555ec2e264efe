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

        /// <summary>
        /// Lock-free add: if another thread swaps the delegate between the read and
        /// CompareExchange, the loop retries with the new value so no subscription is lost.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void AddChangedHandler(System.EventHandler value)
        {
            System.EventHandler handler3 = this.changedHandler;
            System.EventHandler handler2;
            do
            {
                handler2 = handler3;
                System.EventHandler handler4 = (System.EventHandler)System.Delegate.Combine(handler2, value);
                handler3 = System.Threading.Interlocked.CompareExchange(ref this.changedHandler, handler4, handler2);
            }
            while ((object)handler3 != (object)handler2);
        }
        /// <summary>
        /// Same retry loop for removal.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveChangedHandler(System.EventHandler value)
        {
            System.EventHandler handler3 = this.changedHandler;
            System.EventHandler handler2;
            do
            {
                handler2 = handler3;
                System.EventHandler handler4 = (System.EventHandler)System.Delegate.Remove(handler2, value);
                handler3 = System.Threading.Interlocked.CompareExchange(ref this.changedHandler, handler4, handler2);
            }
            while ((object)handler3 != (object)handler2);
        }
        
        /// <summary>
        /// Explicit values with a gap after 3; renumbering changes what stored or cast integers
        /// mean.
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
