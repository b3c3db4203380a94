/*
 * Link-to-XML editor view holding a string value, with argument-less editContent and addReference
 * events.
 */
using System;

namespace ManageProject.Editors.UI.LinkToXMLEditor
{
    public interface ILinkToXMLEditorView: IEditorView
    {
        string Value { get; set; }
        event EventHandler editContent;
        event EventHandler addReference;
    }
}
