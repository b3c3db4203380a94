namespace ManageProject.Editors.UI.LinkToXMLEditor
{
    partial class LinkToXMLEditorView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.lblFileName = new System.Windows.Forms.Label();
            this.btnEditContent = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddRef = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Location = new System.Drawing.Point(126, 11);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(35, 13);
            this.lblFileName.TabIndex = 1;
            this.lblFileName.Text = "label1";
            this.lblFileName.TextChanged += new System.EventHandler(this.lblFileName_TextChanged);
            // 
            // btnEditContent
            // 
            this.btnEditContent.Location = new System.Drawing.Point(241, 3);
            this.btnEditContent.Name = "btnEditContent";
            this.btnEditContent.Size = new System.Drawing.Size(79, 23);
            this.btnEditContent.TabIndex = 2;
            this.btnEditContent.Text = "Edit content";
            this.btnEditContent.Click += new System.EventHandler(this.btnEditContent_Click);
            // 
            // btnAddRef
            // 
            this.btnAddRef.Location = new System.Drawing.Point(326, 3);
            this.btnAddRef.Name = "btnAddRef";
            this.btnAddRef.Size = new System.Drawing.Size(81, 23);
            this.btnAddRef.TabIndex = 3;
            this.btnAddRef.Text = "Add reference";
            this.btnAddRef.Click += new System.EventHandler(this.btnAddRef_Click);
            // 
            // LinkToXMLEditorView
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnAddRef);
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.btnEditContent);
            this.Name = "LinkToXMLEditorView";
            this.Size = new System.Drawing.Size(416, 31);
            this.Controls.SetChildIndex(this.btnEditContent, 0);
            this.Controls.SetChildIndex(this.lblFileName, 0);
            this.Controls.SetChildIndex(this.lblCaption, 0);
            this.Controls.SetChildIndex(this.btnAddRef, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
