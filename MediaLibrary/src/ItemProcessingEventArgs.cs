using System;
using ValroRo.BusinessObjects.MediaLibraryModel;

namespace MediaLibrary
{
    /// <summary>
    /// The library item an action applies to.
    /// </summary>
    public class ItemProcessingEventArgs : EventArgs
    {
        public LibraryItem item { get; set; }
    }
}
