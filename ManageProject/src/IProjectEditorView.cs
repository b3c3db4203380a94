using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValroRo.SiteModel.@global.xml;
using ValroRo.SiteModel.playlist.xml;
using ValroRo.SiteModel.footer.xml;
using ValroRo.SiteModel.pages.xml;
using ValroRo.SiteModel.projectsettings.xml;

namespace ManageProject
{
    /// <summary>
    /// The project editor: a tab per XML section, a developers tab, the preview browser and the
    /// project commands.
    /// </summary>
    public interface IProjectEditorView : IDisposable
    {
        Control ParentContainer { set; }

        globalxml globalxml { set; }
        playlist playlist { set; }
        footer footer { set; }
        pages pages { set; }
        project_settings project_settings { set; }

        string Caption_globalXML { set; }
        string Caption_playlistXML { set; }
        string Caption_footerXML { set; }
        string Caption_pagesXML { set; }
        string Caption_settingsXML { set; }
        string Caption_developers { set; }

        WebBrowser browser { get; }
        string BrowserContainerTitle { set; }
        string BrowserURL { set; }

        event EventHandler Save;
        event EventHandler SaveAs;
        /// <summary>
        /// Raised with the view as sender.
        /// </summary>
        event EventHandler BrowserRefresh;
        event EventHandler Upload;
        event EventHandler FullUpload;
        event EventHandler GetNewComments;
        /// <summary>
        /// Handlers set Cancel when the user gives up the file choice.
        /// </summary>
        event EventHandler<CancelEventArgs> GetLibrary;
        event EventHandler<CancelEventArgs> GetPreloader;
        event EventHandler<CancelEventArgs> SetLibrary;
        event EventHandler<CancelEventArgs> SetPreloader;
    }
}
