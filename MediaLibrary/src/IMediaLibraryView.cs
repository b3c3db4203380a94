using System;
using System.Collections.Generic;
using ValroRo.BusinessObjects.MediaLibraryModel;

namespace MediaLibrary
{
    /// <summary>
    /// View of the MediaLibrary plugin: shows the library's items and reports what the user asks
    /// for.
    /// </summary>
    public interface IMediaLibraryView
    {
        List<LibraryItem> Datasource { set; }

        event EventHandler saveProject;
        event EventHandler<ListItemsProcessingEventArgs> addItems;
        event EventHandler<ListItemsProcessingEventArgs> deleteItems;
        event EventHandler<ItemProcessingEventArgs> deleteItem;
        event EventHandler<ItemProcessingEventArgs> playMp3;
        event EventHandler stopMp3;
        event EventHandler<ItemProcessingEventArgs> playFlv;
        event EventHandler<ItemProcessingEventArgs> editImage;
    }
}
