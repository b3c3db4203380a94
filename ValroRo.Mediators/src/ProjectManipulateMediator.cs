/*
 * Runs long project operations such as loading, saving, uploading and downloading behind a modal
 * progress dialog, and reports whether each one succeeded. Every method follows the same sequence:
 * build a view, attach handlers to the operation's events, start the operation with a completion
 * callback, then block in ShowDialog until something closes the form. Handlers pass UI work to the
 * form through Invoke, which runs it on the thread that owns the form. A captured local Success
 * flag, cleared on the error or cancel path, becomes the return value. Project handlers are
 * detached after the dialog returns, before the view is disposed.
 */
using System;
using ValroRo.BusinessObjects;
using ValroRo.UICore.ProcessViews2;
using ValroRo.UICore.ProcessViews2.ProcessView;
using ValroRo.UICore.ProcessViews2.MarqueeView;
using System.Windows.Forms;

namespace ValroRo.Mediators
{
    /// <summary>
    /// Holds only static methods and keeps no state between calls; each call owns its own dialog
    /// and flag.
    /// </summary>
    public class ProjectManipulateMediator
    {
        /// <summary>
        /// Returns true when loading finishes without a load error event, and false once the error
        /// window has been shown. The call blocks its caller until the dialog closes.
        /// </summary>
        public static bool OpenProject(IProject _project, string _pathToProject)
        {
            // The view is disposed when the using block ends, which is after ShowDialog has
            // returned and the handlers have been detached.
            using (IProcessView processView = new ValroRo.UICore.ProcessViews2.ProcessView.ProcessView())
            {
                // Captured by all three anonymous methods below. Only the error handler clears it,
                // and the completion callback reads it to decide whether it still has to close the
                // form.
                bool Success = true;
                processView.Caption = "Opening project";
                // With no cancel button, the dialog can only be closed by the error handler or by
                // the completion callback.
                processView.CanselButtonVisible = false;
                // Copies each progress report onto the dialog. The handler is kept in a local so
                // the same delegate instance can be removed later; an identical anonymous method
                // written again at the removal point would be a different delegate and would not
                // unsubscribe.
                EventHandler<ProcessProgressEventArgs> loadProgressChangedHandler = new EventHandler<ProcessProgressEventArgs>(
                    delegate(Object sender, ProcessProgressEventArgs e)
                    {
                        // Exceptions from Invoke are swallowed, for example once the form has been
                        // closed or disposed, so a late progress report does not throw back into
                        // the code raising the event.
                        try
                        {
                            (processView as Form).Invoke(new MethodInvoker(
                                delegate()
                                {
                                    // e.CurrentAction replaces the fixed "Opening project"
                                    // caption, so the title shows the current step.
                                    processView.Caption = e.CurrentAction;
                                    processView.Progress = e.Progress;
                                }));
                        }
                        catch (Exception)
                        { }
                    });
                // Subscribed before BegingLoad so that reports raised as soon as loading starts
                // are not missed.
                _project.loadProgressChanged += loadProgressChangedHandler;
                EventHandler<ProcessErrorEventArgs> loadProcessErrorHandler = new EventHandler<ProcessErrorEventArgs>(
                    delegate(object sender, ProcessErrorEventArgs e)
                    {
                        try
                        {
                            (processView as Form).Invoke(new MethodInvoker(
                                delegate()
                                {
                                    // The error window is shown first and the progress form closed
                                    // after it, both inside the same Invoke, so both run on the
                                    // form's thread.
                                    new ValroRo.UICore.MessageWindows.ErrorView() { Caption = "Open project error", ShortMessage = "Open project error", FullMessage = e.Error, YesNoView = false }.Run();
                                    (processView as Form).Close();
                                    // Clearing the flag makes OpenProject return false and tells
                                    // the completion callback that the form is already closed.
                                    Success = false;
                                }));
                        }
                        catch (Exception)
                        { }
                    });
                _project.loadProcessError += loadProcessErrorHandler;
                // The callback runs when loading completes. The final null is the async state
                // object, and the callback never reads ar.
                _project.BegingLoad(_pathToProject,
                    new AsyncCallback(
                    delegate(IAsyncResult ar)
                    {
                        // On failure the error handler has already closed the form and cleared Success,
                        // so the form is left alone: under Mono an Invoke on a closed form waits for a
                        // message loop instead of throwing. Invoke on a disposed form throws, and that
                        // exception is ignored here.
                        if (!Success) return;
                        try
                        {
                            (processView as Form).Invoke(new MethodInvoker(
                                delegate()
                                {
                                    (processView as Form).Close();
                                }));
                        }
                        catch (Exception)
                        {
                        }
                    }), null);
                (processView as Form).ShowDialog();
                // ShowDialog has returned, so the form is closed. Detaching both handlers stops
                // later events from this project from reaching a view that is about to be
                // disposed, and stops the project from keeping it referenced.
                _project.loadProgressChanged -= loadProgressChangedHandler;
                _project.loadProcessError -= loadProcessErrorHandler;
                // Example: a load that raises no error leaves Success true and returns true; one
                // error event shows the error window, closes the form and returns false.
                return Success;
            }
        }

        /// <summary>
        /// Uses a marquee view with no progress updates, because only the save error event is
        /// observed. Returns false if a save error was raised before the dialog closed.
        /// </summary>
        public static bool SaveProject(IProject _project)
        {
            using (IMarqueeView view = new MarqueeView())
            {
                bool Success = true;
                view.Caption = "Saving project";
                view.CanselButtonVisible = false;
                // Unlike the other methods, this error handler neither shows an error window nor
                // closes the form. It only records the failure, so no message is shown from here.
                EventHandler<ProcessErrorEventArgs> saveProcessErrorHandler = new EventHandler<ProcessErrorEventArgs>(
                    delegate(Object sender, ProcessErrorEventArgs e)
                    {
                        Success = false;
                    });
                _project.saveProcessError += saveProcessErrorHandler;
                _project.BeginSave(
                    new AsyncCallback(
                    delegate(IAsyncResult ar)
                    {
                        // There is no Success check here. Because the error handler does not close
                        // the form, this callback must close it on both success and failure, or
                        // ShowDialog would not return.
                        try
                        {
                            (view as Form).Invoke(new MethodInvoker(
                                delegate()
                                {
                                    (view as Form).Close();
                                }));
                        }
                        catch (Exception)
                        { }
                    }), null);
                (view as Form).ShowDialog();
                // Only one handler is detached, matching the single subscription above.
                _project.saveProcessError -= saveProcessErrorHandler;
                return Success;
            }
        }

        /// <summary>
        /// OnlyFreshFiles and _serial are passed unchanged to BegingFtpUpload. Returns false after
        /// an upload error or a user cancel, and true otherwise.
        /// </summary>
        public static bool UploadProject(IProject _project, bool OnlyFreshFiles, string _serial)
        {
            using (IProcessView view = new ValroRo.UICore.ProcessViews2.ProcessView.ProcessView())
            {
                bool Success = true;
                view.Caption = "Upload files";
                // This is the only method that offers cancel, which gives the dialog a third way
                // to close.
                view.CanselButtonVisible = true;
                // Cancel clears Success first, so if the completion callback runs afterwards it
                // skips closing the form again. This handler is attached to the view, not the
                // project, so it is not detached with the others below.
                view.cancel += new EventHandler(
                    delegate(object sender, EventArgs e)
                    {
                        Success = false;
                        // Asks the project to stop the running upload before the form is closed.
                        _project.CancelAsyncFtpUpload();
                        try
                        {
                            (view as Form).Invoke(new MethodInvoker(
                                delegate()
                                {
                                    (view as Form).Close();
                                }));
                        }
                        catch (Exception)
                        { }
                    });
                EventHandler<ProcessProgressEventArgs> ftpUploadProgressChangedHandler = new EventHandler<ProcessProgressEventArgs>(
                    delegate(Object sender, ProcessProgressEventArgs e)
                    {
                        try
                        {
                            (view as Form).Invoke(new MethodInvoker(
                                delegate()
                                {
                                    view.Caption = e.CurrentAction;
                                    view.Progress = e.Progress;
                                }));
                        }
                        catch (Exception)
                        { }
                    });
                // Subscribed before BegingFtpUpload so that early progress reports reach the
                // dialog.
                _project.ftpUploadProgressChanged += ftpUploadProgressChangedHandler;
                EventHandler<ProcessErrorEventArgs> ftpUploadProcessErrorHandler = new EventHandler<ProcessErrorEventArgs>(
                    delegate(object sender, ProcessErrorEventArgs e)
                    {
                        try
                        {
                            (view as Form).Invoke(new MethodInvoker(
                                delegate()
                                {
                                    // The short message points the user at the FTP settings,
                                    // unlike the messages for the other operations.
                                    new ValroRo.UICore.MessageWindows.ErrorView() { Caption = "Upload error", ShortMessage = "Upload error. Check ftp settings, please.", FullMessage = e.Error, YesNoView = false }.Run();
                                    (view as Form).Close();
                                    Success = false;
                                }));
                        }
                        catch (Exception)
                        {
                        }
                    });
                _project.ftpUploadProcessError += ftpUploadProcessErrorHandler;
                _project.BegingFtpUpload(OnlyFreshFiles, _serial,
                    new AsyncCallback(
                    delegate(IAsyncResult ar)
                    {
                        // Returns early when an error or a cancel has already closed the form and
                        // cleared the flag.
                        if (!Success) return;
                        try
                        {
                            (view as Form).Invoke(new MethodInvoker(
                                delegate()
                                {
                                    (view as Form).Close();
                                }));
                        }
                        catch (Exception)
                        { }
                    }), null);
                (view as Form).ShowDialog();
                // Both project handlers are detached here; the cancel handler belongs to the view
                // and ends with it.
                _project.ftpUploadProgressChanged -= ftpUploadProgressChangedHandler;
                _project.ftpUploadProcessError -= ftpUploadProcessErrorHandler;
                return Success;
            }
        }

        /// <summary>
        /// Follows the same error-window pattern as OpenProject, but uses a marquee view and
        /// subscribes to no progress event. Returns false only after the error window has been
        /// shown.
        /// </summary>
        public static bool DownloadDBBackup(IProject _project)
        {
            using (IMarqueeView processView = new ValroRo.UICore.ProcessViews2.MarqueeView.MarqueeView())
            {
                bool Success = true;
                processView.Caption = "Load database backup";
                processView.CanselButtonVisible = false;
                // Shows the error, closes the form and clears Success, all on the form's thread,
                // so the completion callback below knows the form is already closed.
                EventHandler<ProcessErrorEventArgs> dbDownloadProcessErrorHandler = new EventHandler<ProcessErrorEventArgs>(
                    delegate(object sender, ProcessErrorEventArgs e)
                    {
                        try
                        {
                            (processView as Form).Invoke(new MethodInvoker(
                                delegate()
                                {
                                    new ValroRo.UICore.MessageWindows.ErrorView() { Caption = "Database download error", ShortMessage = "Database download error", FullMessage = e.Error, YesNoView = false }.Run();
                                    (processView as Form).Close();
                                    Success = false;
                                }));
                        }
                        catch (Exception)
                        {
                        }
                    });
                _project.dbDownloadProcessError += dbDownloadProcessErrorHandler;
                // Started only after the error handler is attached, so an error raised at once is
                // still reported.
                _project.BeginDatabaseDownload(
                    new AsyncCallback(
                    delegate(IAsyncResult ar)
                    {
                        // Skips closing when the error handler has already closed the form.
                        if (!Success) return;
                        try
                        {
                            (processView as Form).Invoke(new MethodInvoker(
                                delegate()
                                {
                                    (processView as Form).Close();
                                }));
                        }
                        catch (Exception)
                        { }
                    }), null);
                (processView as Form).ShowDialog();
                // Detached after the dialog closes, before the view is disposed at the end of the
                // using block.
                _project.dbDownloadProcessError -= dbDownloadProcessErrorHandler;
                return Success;
            }
        }

        /// <summary>
        /// The parameter is an IMediaLibrary, not an IProject. The pattern is otherwise the same
        /// as OpenProject.
        /// </summary>
        public static bool GetProjectMedia(IMediaLibrary _project)
        {
            // The events below are subscribed on the media library passed in, so the library, not
            // a project, must raise them for the dialog to update or close.
            using (IProcessView processView = new ValroRo.UICore.ProcessViews2.ProcessView.ProcessView())
            {
                bool Success = true;
                processView.Caption = "Get media library";
                processView.CanselButtonVisible = false;
                EventHandler<ProcessProgressEventArgs> getMediaProgressChangedHandler = new EventHandler<ProcessProgressEventArgs>(
                    delegate(Object sender, ProcessProgressEventArgs e)
                    {
                        try
                        {
                            (processView as Form).Invoke(new MethodInvoker(
                                delegate()
                                {
                                    processView.Caption = e.CurrentAction;
                                    processView.Progress = e.Progress;
                                }));
                        }
                        catch (Exception)
                        { }
                    });
                // Subscribed before BeginGetMedia starts, so that the first progress report is
                // shown.
                _project.getMediaProgressChanged += getMediaProgressChangedHandler;
                EventHandler<ProcessErrorEventArgs> getMediaProcessErrorHandler = new EventHandler<ProcessErrorEventArgs>(
                    delegate(object sender, ProcessErrorEventArgs e)
                    {
                        try
                        {
                            (processView as Form).Invoke(new MethodInvoker(
                                delegate()
                                {
                                    new ValroRo.UICore.MessageWindows.ErrorView() { Caption = "Get media error", ShortMessage = "Get media error", FullMessage = e.Error, YesNoView = false }.Run();
                                    (processView as Form).Close();
                                    // Success is cleared after the form is closed, and both steps
                                    // run in one Invoke, so GetProjectMedia returns false once
                                    // ShowDialog returns.
                                    Success = false;
                                }));
                        }
                        catch (Exception)
                        { }
                    });
                _project.getMediaProcessError += getMediaProcessErrorHandler;
                _project.BeginGetMedia(
                    new AsyncCallback(
                    delegate(IAsyncResult ar)
                    {
                        if (!Success) return;
                        try
                        {
                            (processView as Form).Invoke(new MethodInvoker(
                                delegate()
                                {
                                    (processView as Form).Close();
                                }));
                        }
                        catch (Exception)
                        { }
                    }), null);
                (processView as Form).ShowDialog();
                // Both media library handlers are removed once ShowDialog has returned.
                _project.getMediaProgressChanged -= getMediaProgressChangedHandler;
                _project.getMediaProcessError -= getMediaProcessErrorHandler;
                return Success;
            }
        }

        /// <summary>
        /// Returns true when the posts download finishes without an error event; the captions call
        /// the posts comments.
        /// </summary>
        public static bool GetNewPosts(IProject _project)
        {
            using (IProcessView processView = new ValroRo.UICore.ProcessViews2.ProcessView.ProcessView())
            {
                bool Success = true;
                processView.Caption = "Getting new comments";
                processView.CanselButtonVisible = false;
                EventHandler<ProcessProgressEventArgs> postsDownloadProgressChangedHandler = new EventHandler<ProcessProgressEventArgs>(
                    delegate(Object sender, ProcessProgressEventArgs e)
                    {
                        try
                        {
                            (processView as Form).Invoke(new MethodInvoker(
                                delegate()
                                {
                                    processView.Caption = e.CurrentAction;
                                    processView.Progress = e.Progress;
                                }));
                        }
                        catch (Exception)
                        { }
                    });
                // Progress reports replace the "Getting new comments" caption with the current
                // step.
                _project.postsDownloadProgressChanged += postsDownloadProgressChangedHandler;
                EventHandler<ProcessErrorEventArgs> postsDownloadProcessErrorHandler = new EventHandler<ProcessErrorEventArgs>(
                    delegate(object sender, ProcessErrorEventArgs e)
                    {
                        try
                        {
                            (processView as Form).Invoke(new MethodInvoker(
                                delegate()
                                {
                                    new ValroRo.UICore.MessageWindows.ErrorView() { Caption = "Comments download error", ShortMessage = "Comments download error", FullMessage = e.Error, YesNoView = false }.Run();
                                    (processView as Form).Close();
                                    // Clears the flag so GetNewPosts returns false and the
                                    // completion callback does not close the form again.
                                    Success = false;
                                }));
                        }
                        catch (Exception)
                        { }
                    });
                _project.postsDownloadProcessError += postsDownloadProcessErrorHandler;
                // Started last, after both handlers are attached, so no early event is missed.
                _project.BegingPostsDownload(
                    new AsyncCallback(
                    delegate(IAsyncResult ar)
                    {
                        // A cleared flag means the error handler has already closed the form.
                        if (!Success) return;
                        try
                        {
                            (processView as Form).Invoke(new MethodInvoker(
                                delegate()
                                {
                                    (processView as Form).Close();
                                }));
                        }
                        catch (Exception)
                        { }
                    }), null);
                (processView as Form).ShowDialog();
                // The handlers are removed before the view is disposed, so later posts events from
                // the project no longer reach it.
                _project.postsDownloadProgressChanged -= postsDownloadProgressChangedHandler;
                _project.postsDownloadProcessError -= postsDownloadProcessErrorHandler;
                // True only if no posts download error was raised before the dialog closed.
                return Success;
            }
        }
    }
}
