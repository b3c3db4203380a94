using System;
using System.Collections.Generic;
using ValroRo.BusinessObjects.MediaLibraryModel;

namespace MediaLibrary
{
    /// <summary>
    /// The library items an action applies to.
    /// </summary>
    public class ListItemsProcessingEventArgs : EventArgs
    {
        public List<LibraryItem> items { get; set; }
    }
}
