/*
 * Event arguments that carry up to three values of one type T.
 */
using System;

namespace ValroRo.SiteModel
{
    public class ArgumentEventArgs<T>:EventArgs
    {
        public T Arg1 { set; get; }
        public T Arg2 { set; get; }
        public T Arg3 { set; get; }
    }
}
