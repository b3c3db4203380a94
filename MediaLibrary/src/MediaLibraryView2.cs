/*
 * Splits one flat list of library items into five typed grids, one per tab, and turns button
 * clicks and a double-click into events for subscribers to handle. The Datasource setter keeps the
 * full list and hands each grid only the items of its own type. GetSelected finds the grid on the
 * active tab and returns its selected items; the delete and play handlers act on that result,
 * while the remove-unused handler scans the full stored list across all tabs. Every grid blocks
 * its cell editors, so users can select rows but not edit them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using ValroRo.BusinessObjects.MediaLibraryModel;
using AxWMPLib;
using ValroRo.BusinessObjects;

namespace MediaLibrary
{
    /// <summary>
    /// View implementation of MVP pattern.
    /// </summary>
    public partial class MediaLibraryView2 : DevExpress.XtraEditors.XtraUserControl, IMediaLibraryView
    {
        #region Fields
        /// <summary>
        /// Full list from the last Datasource assignment, across all types. The remove-unused
        /// handler enumerates it directly, so Datasource must be set before that button is clicked.
        /// </summary>
        private List<LibraryItem> datasource;
        #endregion

        #region Constructors
        /// <summary>
        /// Class that implements visual representation and control of user interface of MediaLibrary plugin.
        /// User interface is designed using Devexpress library version 9.3.
        /// </summary>
        public MediaLibraryView2()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods
        /// <summary>
        /// Get all checked(selected) items in the grid of the active tab
        /// </summary>
        /// <returns>Collection of library items</returns>
        protected List<LibraryItem> GetSelected()
        {
            List<LibraryItem> selected = new List<LibraryItem>();
            DevExpress.XtraGrid.Views.Grid.GridView viewDescriptor;
            // Tab indexes follow the order the tabs were added: 0 images, 1 sounds, 2 videos, 3
            // flash, 4 XML. Reordering the tabs without updating this switch would read the wrong
            // grid. For example, with the Sounds tab active the index is 1, so viewSound is read.
            switch (xtraTabControl1.SelectedTabPageIndex)
            {
                case 0:
                    viewDescriptor=viewImages;
                    break;
                case 1:
                    viewDescriptor= viewSound;
                    break;
                case 2:
                    viewDescriptor = viewVideos;
                    break;
                case 3:
                    viewDescriptor=viewFlash;
                    break;
                case 4:
                    viewDescriptor = viewXml;
                    break;
                default:
                    // An index outside 0–4, such as -1 when no tab is selected, leaves the view
                    // null, and an empty list is returned.
                    viewDescriptor = null;
                    break;
            }
            if (viewDescriptor != null)
            {
                // GetSelectedRows returns row handles, and GetRow turns each handle into its bound
                // object. Any result that is not a LibraryItem, null included, is skipped, so the
                // list holds only real items.
                int[] rows = viewDescriptor.GetSelectedRows();
                if (rows.Length > 0)
                {
                    object selObj;
                    foreach (int i in rows)
                    {
                        selObj = viewDescriptor.GetRow(i);
                        if (selObj is LibraryItem)
                            selected.Add(selObj as LibraryItem);
                    }
                }
            }
            return selected;
        }

        /// <summary>
        /// Main publishers of datasource.
        /// </summary>
        public List<LibraryItem> Datasource
        {
            set
            {
                // The full list is kept before filtering because the remove-unused handler needs
                // items of every type, not only the ones shown in a grid.
                this.datasource = value;
                List<ImageLibraryItem> images = new List<ImageLibraryItem>();
                List<SoundLibraryItem> sounds = new List<SoundLibraryItem>();
                List<VideoLibraryItem> videos = new List<VideoLibraryItem>();
                List<XMLLibraryItem> xml = new List<XMLLibraryItem>();
                List<FlashLibraryItem> flash = new List<FlashLibraryItem>();
                foreach (LibraryItem item in datasource)
                {
                    // The checks are separate ifs, not else-if, so an item matching more than one
                    // type is added to every matching grid. An item matching none is shown nowhere
                    // but stays in datasource.
                    if (item is ImageLibraryItem)
                        images.Add(item as ImageLibraryItem);
                    if (item is SoundLibraryItem)
                        sounds.Add(item as SoundLibraryItem);
                    if (item is VideoLibraryItem)
                        videos.Add(item as VideoLibraryItem);
                    if (item is XMLLibraryItem)
                        xml.Add(item as XMLLibraryItem);
                    if (item is FlashLibraryItem)
                        flash.Add(item as FlashLibraryItem);
                }
                // Each grid gets a new list, so items added to the returned lists later are not
                // shown until Datasource is set again.
                gridImages.DataSource = images;
                gridSounds.DataSource = sounds;
                gridVideos.DataSource = videos;
                gridXML.DataSource = xml;
                gridFlash.DataSource = flash;
            }
        }

        #endregion

        #region CRUD Events
        /// <summary>
        /// Event executed when changes of the project should be saved.
        /// </summary>
        public event EventHandler saveProject;
        protected void OnSaveProject(object sender, EventArgs e)
        {
            // The delegate is copied to a local before the null check, so a subscriber removed
            // between the check and the call cannot cause a null invocation. The other On* methods
            // follow the same pattern.
            EventHandler handler = saveProject;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Whenever new file should be added to the library.
        /// </summary>
        public event EventHandler<ListItemsProcessingEventArgs> addItems;
        protected void OnAddItems(object sender, ListItemsProcessingEventArgs e)
        {
            EventHandler<ListItemsProcessingEventArgs> handler = addItems;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Whenever files should be deleted from the library.
        /// </summary>
        public event EventHandler<ListItemsProcessingEventArgs> deleteItems;
        protected void OnDeleteItems(object sender, ListItemsProcessingEventArgs e)
        {
            EventHandler<ListItemsProcessingEventArgs> handler = deleteItems;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Event executed when file should be deleted from library, immediately without user confirm.
        /// </summary>
        public event EventHandler<ItemProcessingEventArgs> deleteItem;
        protected void OnDeleteItem(object sender, ItemProcessingEventArgs e)
        {
            EventHandler<ItemProcessingEventArgs> handler = deleteItem;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
        #endregion

        #region Usage Events
        /// <summary>
        /// Event executed when mp3 file should be played.
        /// </summary>
        public event EventHandler<ItemProcessingEventArgs> playMp3;
        protected void OnPlayMp3(object sender, ItemProcessingEventArgs e)
        {
            EventHandler<ItemProcessingEventArgs> handler = playMp3;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Event executed when mp3 file should be stopped.
        /// </summary>
        public event EventHandler stopMp3;
        protected void OnStopMp3(object sender, EventArgs e)
        {
            EventHandler handler = stopMp3;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Event executed when FLV file should be played.
        /// </summary>
        public event EventHandler<ItemProcessingEventArgs> playFlv;
        protected void OnPlayFlv(object sender, ItemProcessingEventArgs e)
        {
            EventHandler<ItemProcessingEventArgs> handler = playFlv;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Event executed when image should be edited.
        /// </summary>
        public event EventHandler<ItemProcessingEventArgs> editImage;
        protected void OnEditImage(object sender, ItemProcessingEventArgs e)
        {
            EventHandler<ItemProcessingEventArgs> handler = editImage;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
        #endregion

        #region Controls Events
        private void view_ShowingEditor(object sender, CancelEventArgs e)
        {
            // Cancelling every editor request keeps all five grids read-only while row selection
            // keeps working.
            e.Cancel = true;
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The event args are null here, so a saveProject subscriber must not read e.
            OnSaveProject(this, null);
        }
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Only items selected on the active tab are passed on. Selections on other tabs are
            // ignored.
            List<LibraryItem> selected = GetSelected();
            if (selected.Count > 0)
            {
                OnDeleteItems(this, new ListItemsProcessingEventArgs() { items = selected });
            }
            else
            {
                MessageBox.Show("Please select items.", "Inforamtion", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnRemoveUnused_Click(object sender, EventArgs e)
        {
            List<LibraryItem> unused = new List<LibraryItem>();
            // Items are collected from the whole stored list, whatever their type or tab, wherever
            // Used is false.
            foreach (LibraryItem item in datasource)
            {
                if (!item.Used)
                    unused.Add(item);
            }
            if (unused.Count == 0)
            {
                MessageBox.Show("There are no unused items.", "Inforamtion", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // The confirmation below is shown as soon as the event returns, whatever the
                // subscribers did with the list.
                OnDeleteItems(this, new ListItemsProcessingEventArgs() { items = unused });
                MessageBox.Show("Unused items deleted.", "Inforamtion", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
                        
        }
        private void btnAddNewItem_Click(object sender, EventArgs e)
        {
            // addItems is raised with null args, so the subscriber decides which files to add.
            OnAddItems(this, null);
        }

        private void btnPlayMp3_Click(object sender, EventArgs e)
        {
            // Only the first matching item in the list GetSelected returns is acted on. The method
            // returns right after raising one event, so choosing several rows plays one file.
            List<LibraryItem> selected = GetSelected();
            foreach (LibraryItem item in selected)
            {
                if (item is SoundLibraryItem)
                {
                    OnPlayMp3(this, new ItemProcessingEventArgs() { item = item });
                    return;
                }
                // A selected video raises playFlv instead of playMp3. That can only happen when
                // the active tab's grid holds video items.
                if (item is VideoLibraryItem)
                {
                    OnPlayFlv(this, new ItemProcessingEventArgs() { item = item });
                    return;
                }
            }
            // This is reached when nothing is selected or no selected item is a sound or a video.
            MessageBox.Show("Please select mp3 item.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            
        }

        private void btnStopMp3_Click(object sender, EventArgs e)
        {
            // stopMp3 carries no item and null args, so the subscriber must know what is playing.
            OnStopMp3(this, null);
        }

        private void gridImages_DoubleClick(object sender, EventArgs e)
        {
            // The double-click works on the current selection, not on the row under the mouse.
            // With no image selected it does nothing and shows no message.
            List<LibraryItem> selected = GetSelected();
            foreach (LibraryItem item in selected)
            {
                if (item is ImageLibraryItem)
                {
                    OnEditImage(this, new ItemProcessingEventArgs() { item = item });
                    return;
                }
            }            
        }

        private void btnPlayVideo_Click(object sender, EventArgs e)
        {
            // Only the first selected video is sent to playFlv. Items of other types are passed
            // over.
            List<LibraryItem> selected = GetSelected();
            foreach (LibraryItem item in selected)
            {
                if (item is VideoLibraryItem)
                {
                    OnPlayFlv(this, new ItemProcessingEventArgs() { item = item });
                    return;
                }
            }
            // This message is shown when the active tab has no selected video, including when the
            // click happens while another tab is active.
            MessageBox.Show("Please select video item.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion



    }
}
