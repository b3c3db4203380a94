/*
 * Displays a file name in a label and offers two buttons. Setting Value writes the label, and its
 * TextChanged handler passes the new text to OnPropertyChanged. Clicks on the buttons raise
 * editContent or addReference.
 */
using System;
using System.Windows.Forms;

namespace ManageProject.Editors.UI.LinkToXMLEditor
{
    public partial class LinkToXMLEditorView : baseEditorView, ILinkToXMLEditorView
    {
        private Label lblFileName;
        private DevExpress.XtraEditors.SimpleButton btnEditContent;
        private DevExpress.XtraEditors.SimpleButton btnAddRef;

        public LinkToXMLEditorView()
            : base()
        {
            InitializeComponent();
        }

        #region ILinkToXMLEditorView Members
        public string Value
        {
            get
            {
                return lblFileName.Text;
            }
            set
            {
                // Assigning here fires lblFileName_TextChanged, so every Value set also reports a
                // property change.
                lblFileName.Text = value;
            }
        }

        public event EventHandler editContent;
        protected void OnEditContent()
        {
            // Sender and EventArgs are both passed as null, so handlers must not read them.
            if (editContent != null) editContent(null, null);
        }

        public event EventHandler addReference;
        protected void OnAddReference()
        {
            if (addReference != null) addReference(null, null);
        }
        #endregion

        private void lblFileName_TextChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(lblFileName.Text);
        }

        private void btnEditContent_Click(object sender, EventArgs e)
        {
            OnEditContent();
        }

        private void btnAddRef_Click(object sender, EventArgs e)
        {
            OnAddReference();
        }
    }
}
