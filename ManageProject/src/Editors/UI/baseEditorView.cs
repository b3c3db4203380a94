/*
 * Base DevExpress user control for property editors: a caption label plus the IEditorView members.
 * A controller sets Caption and reads View, which is the control itself, to place it on a form.
 * Derived views call OnPropertyChanged when the user edits; that raises propertyValueChanged to
 * subscribers such as a controller that writes the value back to the model.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.ComponentModel;

namespace ManageProject.Editors.UI
{
    public class baseEditorView : XtraUserControl, IEditorView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCaption = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // lblCaption
            // 
            this.lblCaption.Location = new System.Drawing.Point(3, 11);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(63, 13);
            this.lblCaption.TabIndex = 0;
            this.lblCaption.Text = "labelControl1";
            // 
            // baseEditorView
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblCaption);
            this.Name = "baseEditorView";
            this.Size = new System.Drawing.Size(324, 28);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public baseEditorView()
        {
            InitializeComponent();
        }

        protected DevExpress.XtraEditors.LabelControl lblCaption;

        #region IEditorView Members
        public string Caption { 
            set 
            { 
                 this.lblCaption.Text = value;
            } 
        }

        public System.Windows.Forms.Control View
        {
            get { return this; }
        }

        /// <summary>
        /// Does nothing here; a derived view can override it to lock or unlock its input.
        /// </summary>
        public virtual bool AllowEdit { set { } }

        #endregion IEditorView Members

        public event EventHandler<ChangePropertyValueEventArgs> propertyValueChanged;

        public void OnPropertyChanged(object _newValue)
        {
            // Copying the delegate first keeps a handler removed between the null check and the
            // call from turning the invocation into a null call.
            EventHandler<ChangePropertyValueEventArgs> tmpChanged = propertyValueChanged;
            if (tmpChanged != null)
                tmpChanged(this, new ChangePropertyValueEventArgs { NewValue = _newValue });
        }
    }
}
