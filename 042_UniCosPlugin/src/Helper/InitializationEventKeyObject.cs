/*
 * Holds a reply name and an integer mode, both set by the constructor and writable afterwards.
 */
namespace UniCosPlugin.Helper
{
    using System;

    public class InitializationEventKeyObject
    {
        public InitializationEventKeyObject(String reply, int mode)
        {
            this.ReplyName = reply;
            this.Mode = mode;
        }

        public String ReplyName { get; set; }

        public int Mode { get; set; }
    }
}
