/*
 * A serializable LibraryItem subtype that adds no members of its own.
 */
using System;
using ValroRo.BusinessObjects.MediaLibraryModel;

namespace ValroRo.BusinessObjects.MediaLibraryModel
{
	[Serializable()]
	public class XMLLibraryItem : LibraryItem
	{
	}
}
