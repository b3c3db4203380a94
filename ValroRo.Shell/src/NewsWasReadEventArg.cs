/*
 * Carries the id of a news item that was read; mainController_newsRead acts only on ids of 0 or
 * more.
 */
using System;

namespace ValroRo.Shell
{
    public class NewsWasReadEventArg : EventArgs
    {
        public int id { get; set; }

        public NewsWasReadEventArg() : base() { }
    }
}
