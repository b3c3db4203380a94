/*
 * Contract for a media library that gathers its items in the Begin/End asynchronous pattern,
 * reports progress and errors through events and exposes the gathered list as MediaItems.
 */
using System;
using System.Collections.Generic;

using ValroRo.BusinessObjects.MediaLibraryModel;
using ValroRo.BusinessObjects.Helpers;
using System.Xml.Serialization;
using System.Xml.Schema;
using Ionic.Zip;
using ValroRo.BusinessObjects.DAO;

namespace ValroRo.BusinessObjects
{
    public interface IMediaLibrary
    {
		event EventHandler<ProcessProgressEventArgs> getMediaProgressChanged;
		event EventHandler<ProcessErrorEventArgs> getMediaProcessError;
		IAsyncResult BeginGetMedia(AsyncCallback callback, object state);
		List<LibraryItem> EndGetMedia(IAsyncResult ar);
		List<LibraryItem> MediaItems { get; }

    }
}
