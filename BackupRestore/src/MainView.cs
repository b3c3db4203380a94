/*
 * Runs a DevExpress wizard form that collects backup or restore options and passes them to
 * subscribers through events, without doing the backup or restore itself. The radio group sets
 * State.CurrentAction, and SelectedPageChanging reads it to choose the page reached from the
 * choice page and the page reached going Back from the finish page. Moving Forward off the backup
 * or restore page packs the entered settings into event args and raises finishBackup or
 * finishRestore, and a handler can cancel to keep the wizard on that page. On the restore page,
 * picking a file raises fileSelected; the database and FTP settings its handlers return are stored
 * in State.InstallSettings and shown in ClassEditor views inside two panels. Every handler reads
 * and writes the one MainViewState held in the state field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValroRo.BusinessObjects;
using ValroRo.SiteModel;
using ValroRo.UICore.OpenDialogVer2;
using ManageProject.Editors;

namespace BackupRestore
{
  /// <summary>
  /// Implements IMainView; the form only gathers input and raises finishBackup, finishRestore and
  /// fileSelected for subscribers to act on.
  /// </summary>
  public class MainView : DevExpress.XtraEditors.XtraForm, IMainView
  {

    /// <summary>
    /// Designer container for non-visual components, released in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraWizard.WizardControl wizardControl1;
    private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
    private DevExpress.XtraWizard.WizardPage pageBackupRestore;
    private DevExpress.XtraWizard.CompletionWizardPage pageFinish;
    private DevExpress.XtraEditors.RadioGroup radioGroup1;
    private DevExpress.XtraWizard.WizardPage pageBackup;
    private DevExpress.XtraEditors.ButtonEdit btnEditPathToBackup;
    private DevExpress.XtraEditors.LabelControl labelControl2;
    private DevExpress.XtraEditors.ButtonEdit btnEditPathToProject;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    /// <summary>
    /// Disabled in InitializeComponent, yet its Checked value is still copied into
    /// BackupSettings.SyncDatabase on each Forward from pageBackup.
    /// </summary>
    private DevExpress.XtraEditors.CheckEdit chkSyncDB;
    private DevExpress.XtraWizard.WizardPage pageRestore;
    private DevExpress.XtraEditors.PanelControl pnlSettingsContainer;
    private DevExpress.XtraEditors.LabelControl labelControl3;
    /// <summary>
    /// Read-only, so its text changes only through the button handler, which shows just the file
    /// name.
    /// </summary>
    private DevExpress.XtraEditors.ButtonEdit btnSelectBackupFile;
    /// <summary>
    /// Empty after InitializeComponent; btnSelectBackupFile_ButtonClick fills it with a ClassEditor
    /// view of the database settings.
    /// </summary>
    private System.Windows.Forms.Panel pnlDbSettings;
    /// <summary>
    /// Empty after InitializeComponent; btnSelectBackupFile_ButtonClick fills it with a ClassEditor
    /// view of the FTP settings.
    /// </summary>
    private System.Windows.Forms.Panel pnlFtpSettings;
    private System.Windows.Forms.OpenFileDialog openFileDialog1;
    private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    /// <summary>
    /// Disabled in InitializeComponent; its CheckedChanged handler writes straight into
    /// State.InstallSettings.RestoreDataBase.
    /// </summary>
    private DevExpress.XtraEditors.CheckEdit chkRecreateDB;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // Components are released only when disposing is true; when it is false, only the base
      // cleanup runs.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainView));
      this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
      this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
      this.pageBackupRestore = new DevExpress.XtraWizard.WizardPage();
      this.radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
      this.pageFinish = new DevExpress.XtraWizard.CompletionWizardPage();
      this.pageBackup = new DevExpress.XtraWizard.WizardPage();
      this.btnEditPathToBackup = new DevExpress.XtraEditors.ButtonEdit();
      this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
      this.btnEditPathToProject = new DevExpress.XtraEditors.ButtonEdit();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.chkSyncDB = new DevExpress.XtraEditors.CheckEdit();
      this.pageRestore = new DevExpress.XtraWizard.WizardPage();
      this.pnlSettingsContainer = new DevExpress.XtraEditors.PanelControl();
      this.chkRecreateDB = new DevExpress.XtraEditors.CheckEdit();
      this.pnlDbSettings = new System.Windows.Forms.Panel();
      this.pnlFtpSettings = new System.Windows.Forms.Panel();
      this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
      this.btnSelectBackupFile = new DevExpress.XtraEditors.ButtonEdit();
      this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
      this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
      ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
      this.wizardControl1.SuspendLayout();
      this.pageBackupRestore.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
      this.pageBackup.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.btnEditPathToBackup.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnEditPathToProject.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkSyncDB.Properties)).BeginInit();
      this.pageRestore.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pnlSettingsContainer)).BeginInit();
      this.pnlSettingsContainer.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chkRecreateDB.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnSelectBackupFile.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // wizardControl1
      // 
      this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
      this.wizardControl1.Controls.Add(this.pageBackupRestore);
      this.wizardControl1.Controls.Add(this.pageFinish);
      this.wizardControl1.Controls.Add(this.pageBackup);
      this.wizardControl1.Controls.Add(this.pageRestore);
      this.wizardControl1.Name = "wizardControl1";
      this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.pageBackupRestore,
            this.pageBackup,
            this.pageRestore,
            this.pageFinish});
      this.wizardControl1.Text = "Backup/Restore master";
      this.wizardControl1.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.wizardControl1_SelectedPageChanging);
      this.wizardControl1.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.wizardControl1_SelectedPageChanged);
      // 
      // welcomeWizardPage1
      // 
      this.welcomeWizardPage1.IntroductionText = "This wizard help you to backup or restore your web site.";
      this.welcomeWizardPage1.Name = "welcomeWizardPage1";
      this.welcomeWizardPage1.Size = new System.Drawing.Size(627, 265);
      // 
      // pageBackupRestore
      // 
      this.pageBackupRestore.Controls.Add(this.radioGroup1);
      this.pageBackupRestore.DescriptionText = "";
      this.pageBackupRestore.Name = "pageBackupRestore";
      this.pageBackupRestore.Size = new System.Drawing.Size(812, 253);
      this.pageBackupRestore.Text = "Choose your action";
      // 
      // radioGroup1
      // 
      this.radioGroup1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.radioGroup1.Location = new System.Drawing.Point(3, 3);
      this.radioGroup1.Name = "radioGroup1";
      this.radioGroup1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.radioGroup1.Properties.Appearance.Options.UseFont = true;
      this.radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Backup website"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Install/Restore website")});
      this.radioGroup1.Size = new System.Drawing.Size(806, 96);
      this.radioGroup1.TabIndex = 0;
      this.radioGroup1.SelectedIndexChanged += new System.EventHandler(this.radioGroup1_SelectedIndexChanged);
      // 
      // pageFinish
      // 
      this.pageFinish.Name = "pageFinish";
      this.pageFinish.ProceedText = "";
      this.pageFinish.Size = new System.Drawing.Size(627, 265);
      // 
      // pageBackup
      // 
      this.pageBackup.Controls.Add(this.btnEditPathToBackup);
      this.pageBackup.Controls.Add(this.labelControl2);
      this.pageBackup.Controls.Add(this.btnEditPathToProject);
      this.pageBackup.Controls.Add(this.labelControl1);
      this.pageBackup.Controls.Add(this.chkSyncDB);
      this.pageBackup.DescriptionText = "Select backup options and press next";
      this.pageBackup.Name = "pageBackup";
      this.pageBackup.Size = new System.Drawing.Size(812, 253);
      this.pageBackup.Text = "Backup options";
      // 
      // btnEditPathToBackup
      // 
      this.btnEditPathToBackup.Location = new System.Drawing.Point(261, 46);
      this.btnEditPathToBackup.Name = "btnEditPathToBackup";
      this.btnEditPathToBackup.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.btnEditPathToBackup.Properties.Appearance.Options.UseFont = true;
      this.btnEditPathToBackup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.btnEditPathToBackup.Size = new System.Drawing.Size(301, 29);
      this.btnEditPathToBackup.TabIndex = 14;
      this.btnEditPathToBackup.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnEditPathToBackup_ButtonClick);
      // 
      // labelControl2
      // 
      this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.labelControl2.Appearance.Options.UseFont = true;
      this.labelControl2.Location = new System.Drawing.Point(14, 52);
      this.labelControl2.Name = "labelControl2";
      this.labelControl2.Size = new System.Drawing.Size(234, 23);
      this.labelControl2.TabIndex = 13;
      this.labelControl2.Text = "Choose your project backup";
      // 
      // btnEditPathToProject
      // 
      this.btnEditPathToProject.Location = new System.Drawing.Point(261, 8);
      this.btnEditPathToProject.Name = "btnEditPathToProject";
      this.btnEditPathToProject.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.btnEditPathToProject.Properties.Appearance.Options.UseFont = true;
      this.btnEditPathToProject.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.btnEditPathToProject.Size = new System.Drawing.Size(301, 29);
      this.btnEditPathToProject.TabIndex = 12;
      this.btnEditPathToProject.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnEditPathToProject_ButtonClick);
      // 
      // labelControl1
      // 
      this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.labelControl1.Appearance.Options.UseFont = true;
      this.labelControl1.Location = new System.Drawing.Point(14, 14);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(167, 23);
      this.labelControl1.TabIndex = 11;
      this.labelControl1.Text = "Choose your project";
      // 
      // chkSyncDB
      // 
      this.chkSyncDB.Enabled = false;
      this.chkSyncDB.Location = new System.Drawing.Point(12, 92);
      this.chkSyncDB.Name = "chkSyncDB";
      this.chkSyncDB.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.chkSyncDB.Properties.Appearance.Options.UseFont = true;
      this.chkSyncDB.Properties.Caption = "Sync database (N/A for demo)";
      this.chkSyncDB.Size = new System.Drawing.Size(289, 28);
      this.chkSyncDB.TabIndex = 10;
      // 
      // pageRestore
      // 
      this.pageRestore.Controls.Add(this.pnlSettingsContainer);
      this.pageRestore.Controls.Add(this.labelControl3);
      this.pageRestore.Controls.Add(this.btnSelectBackupFile);
      this.pageRestore.DescriptionText = "Please choose your file with backup, fill options and click next button.";
      this.pageRestore.Name = "pageRestore";
      this.pageRestore.Size = new System.Drawing.Size(812, 253);
      this.pageRestore.Text = "Restore options";
      // 
      // pnlSettingsContainer
      // 
      this.pnlSettingsContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.pnlSettingsContainer.Controls.Add(this.chkRecreateDB);
      this.pnlSettingsContainer.Controls.Add(this.pnlDbSettings);
      this.pnlSettingsContainer.Controls.Add(this.pnlFtpSettings);
      this.pnlSettingsContainer.Location = new System.Drawing.Point(3, 56);
      this.pnlSettingsContainer.Name = "pnlSettingsContainer";
      this.pnlSettingsContainer.Size = new System.Drawing.Size(806, 194);
      this.pnlSettingsContainer.TabIndex = 9;
      // 
      // chkRecreateDB
      // 
      this.chkRecreateDB.Enabled = false;
      this.chkRecreateDB.Location = new System.Drawing.Point(408, 5);
      this.chkRecreateDB.Name = "chkRecreateDB";
      this.chkRecreateDB.Properties.Caption = "Restore database (N/A for demo)";
      this.chkRecreateDB.Size = new System.Drawing.Size(186, 19);
      this.chkRecreateDB.TabIndex = 2;
      this.chkRecreateDB.CheckedChanged += new System.EventHandler(this.chkRecreateDB_CheckedChanged);
      // 
      // pnlDbSettings
      // 
      this.pnlDbSettings.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.pnlDbSettings.Location = new System.Drawing.Point(405, 30);
      this.pnlDbSettings.Name = "pnlDbSettings";
      this.pnlDbSettings.Size = new System.Drawing.Size(396, 159);
      this.pnlDbSettings.TabIndex = 1;
      // 
      // pnlFtpSettings
      // 
      this.pnlFtpSettings.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.pnlFtpSettings.Location = new System.Drawing.Point(5, 5);
      this.pnlFtpSettings.Name = "pnlFtpSettings";
      this.pnlFtpSettings.Size = new System.Drawing.Size(396, 184);
      this.pnlFtpSettings.TabIndex = 0;
      // 
      // labelControl3
      // 
      this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.labelControl3.Appearance.Options.UseFont = true;
      this.labelControl3.Location = new System.Drawing.Point(14, 9);
      this.labelControl3.Name = "labelControl3";
      this.labelControl3.Size = new System.Drawing.Size(228, 23);
      this.labelControl3.TabIndex = 6;
      this.labelControl3.Text = "Choose project backup file:";
      // 
      // btnSelectBackupFile
      // 
      this.btnSelectBackupFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.btnSelectBackupFile.Location = new System.Drawing.Point(248, 3);
      this.btnSelectBackupFile.Name = "btnSelectBackupFile";
      this.btnSelectBackupFile.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.btnSelectBackupFile.Properties.Appearance.Options.UseFont = true;
      this.btnSelectBackupFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.btnSelectBackupFile.Properties.ReadOnly = true;
      this.btnSelectBackupFile.Size = new System.Drawing.Size(561, 29);
      this.btnSelectBackupFile.TabIndex = 5;
      this.btnSelectBackupFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnSelectBackupFile_ButtonClick);
      // 
      // openFileDialog1
      // 
      this.openFileDialog1.FileName = "openFileDialog1";
      this.openFileDialog1.Filter = "Renvezo files|*.fcp|All files|*.*";
      // 
      // saveFileDialog1
      // 
      this.saveFileDialog1.Filter = "Renvezo files|*.fcp|All files|*.*";
      // 
      // MainView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(844, 398);
      this.Controls.Add(this.wizardControl1);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "MainView";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "MainView";
      ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
      this.wizardControl1.ResumeLayout(false);
      this.pageBackupRestore.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
      this.pageBackup.ResumeLayout(false);
      this.pageBackup.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.btnEditPathToBackup.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnEditPathToProject.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkSyncDB.Properties)).EndInit();
      this.pageRestore.ResumeLayout(false);
      this.pageRestore.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pnlSettingsContainer)).EndInit();
      this.pnlSettingsContainer.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.chkRecreateDB.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnSelectBackupFile.Properties)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
    public MainView()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      // Backup is the starting action, so going Forward without touching the radio group opens the
      // backup page.
      state = new MainViewState();
      state.CurrentAction = CurrentAction.Backup;
    }

    /// <summary>
    /// Shared by every handler. The State setter only swaps the reference and does not update the
    /// radio group, so a replacement object's CurrentAction decides routing from then on.
    /// </summary>
    private MainViewState state;
    /// <summary>
    /// State of the wizard
    /// </summary>
    public MainViewState State
    {
      get
      {
        return state;
      }
      set
      {
        state = value;
      }
    }

    /// <summary>
    /// Text of main view
    /// </summary>
    public string Caption
    {
      // Write-only; it just sets the form's title bar text.
      set
      {
        this.Text = value;
      }
    }

   

    /// <summary>
    /// Pages are listed as welcome, choice, backup, restore, finish, so the wizard's default next
    /// and previous pages are wrong for this flow and are redirected here according to
    /// State.CurrentAction.
    /// </summary>
    private void wizardControl1_SelectedPageChanging(object sender, DevExpress.XtraWizard.WizardPageChangingEventArgs e)
    {
      //page selection
      if ((e.PrevPage == pageBackupRestore && e.Direction == DevExpress.XtraWizard.Direction.Forward))
      {
        // Example: picking index 1 sets Restore, so Forward skips pageBackup, the next page in the
        // list, and opens pageRestore. Any other action leaves the wizard's default target.
        switch(State.CurrentAction)
        {
          case CurrentAction.Backup:
            e.Page = pageBackup;
            break;
          case CurrentAction.Restore:
            e.Page = pageRestore;
            break;
        }
      }

      
      //event generation
      if (e.PrevPage == pageBackup)
      {
        switch (e.Direction)
        {
          case DevExpress.XtraWizard.Direction.Forward:
            // A new BackupSettings is built on every Forward, so the handler always sees the
            // current text of the two path fields and the checkbox.
            State.BackupSettings = new BackupSettings();
            // The paths are not checked here; a finishBackup handler that finds them unusable can
            // set Canceled.
            State.BackupSettings.BackupFileName = btnEditPathToBackup.Text;
            State.BackupSettings.ProjectFileName = btnEditPathToProject.Text;
            State.BackupSettings.SyncDatabase = chkSyncDB.Checked;
            // Going Back from pageFinish and then Forward again raises finishBackup a second time
            // with freshly built settings.
            FinishBackupEventArgs fbkp_args = new FinishBackupEventArgs();
            fbkp_args.BackupSettings = State.BackupSettings;
            fbkp_args.Canceled = false;
            // A finishBackup handler may set Canceled to keep the wizard on pageBackup; otherwise
            // the next page would be pageRestore, so it is sent to pageFinish.
            OnFinishBackup(this, fbkp_args);
            // Setting e.Cancel keeps the current page, and e.Page is left as it was.
            if (fbkp_args.Canceled)
            {
              e.Cancel = true;
            }
            else
            {
              e.Page = pageFinish;
            }
            break;
          case DevExpress.XtraWizard.Direction.Backward:
            // Without this, Back from pageBackup would land on the choice page anyway, but the
            // target is set explicitly to match the restore branch.
            e.Page = pageBackupRestore;
            break;
        }
      }

      if (e.PrevPage == pageRestore)
      {
        switch (e.Direction)
        {
          case DevExpress.XtraWizard.Direction.Forward:
            // Unlike backup, nothing is read from the controls here: the args carry
            // State.InstallSettings as filled by the file-selection and checkbox handlers.
            FinishRestoreEventArgs rest_args = new FinishRestoreEventArgs();
            rest_args.Canceled = false;
            rest_args.InstallSettings = State.InstallSettings;
            // A finishRestore handler may set Canceled to keep the wizard on pageRestore.
            OnFinishRestore(this, rest_args);
            if (rest_args.Canceled)
            {
              e.Cancel = true;
            }
            else
            {
              e.Page = pageFinish;
            }
            break;
          case DevExpress.XtraWizard.Direction.Backward:
            // Back from pageRestore would otherwise open pageBackup.
            e.Page = pageBackupRestore;
            break;
        } 
      }

      // Back from pageFinish would otherwise always open pageRestore, the page just before it in
      // the list.
      if (e.PrevPage == pageFinish && e.Direction == DevExpress.XtraWizard.Direction.Backward)
      {
        // Example: after the backup path, CurrentAction is Backup, so Back from pageFinish returns
        // to pageBackup.
        switch (State.CurrentAction)
        {
          case CurrentAction.Backup:
            e.Page = pageBackup;
            break;
          case CurrentAction.Restore:
            e.Page = pageRestore;
            break;
        }
      }

      // SelectedPageChanged sets FinishText again after this handler, so its wording is what stays
      // on the page.
      if (e.Page == pageFinish)
      {
        switch (State.CurrentAction)
        {
          case CurrentAction.Backup:
            pageFinish.FinishText = "To start backup press finish";
            break;
          case CurrentAction.Restore:
            pageFinish.FinishText = "To start restore press finish";
            break;
        }
      }
    }

    private void radioGroup1_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Only indices 0 and 1 change the action; any other index keeps the previous one.
      if (radioGroup1.SelectedIndex == 0)
      {
        state.CurrentAction = CurrentAction.Backup;
      }
      if (radioGroup1.SelectedIndex == 1)
      {
        state.CurrentAction = CurrentAction.Restore;
      }
    }

    /// <summary>
    /// Raised only from SelectedPageChanging on Forward from pageBackup; subscribers get the
    /// settings and may cancel.
    /// </summary>
    public event EventHandler<FinishBackupEventArgs> finishBackup;
    protected void OnFinishBackup(object sender, FinishBackupEventArgs e)
    {
      // The delegate is copied first so a handler removed between the null check and the call
      // cannot cause a NullReferenceException.
      EventHandler<FinishBackupEventArgs> copy = finishBackup;
      if (copy != null)
      {
        copy(sender, e);  
      }
    }

    public event EventHandler<FinishRestoreEventArgs> finishRestore;
    /// <summary>
    /// Same copy-then-invoke pattern as OnFinishBackup; raised only on Forward from pageRestore.
    /// </summary>
    protected void OnFinishRestore(object sender, FinishRestoreEventArgs e)
    {
      EventHandler<FinishRestoreEventArgs> copy = finishRestore;
      if (copy != null)
      {
        copy(sender, e);
      }
    }

    /// <summary>
    /// Raised only after the user confirms a file; handlers return results by setting
    /// databasesettings and ftpsettings on the args, which are read back after the call.
    /// </summary>
    public event EventHandler<BackupFileSlectedEventArgs> fileSelected;
    protected void OnFileSelected(object sender, BackupFileSlectedEventArgs e)
    {
      EventHandler<BackupFileSlectedEventArgs> copy = fileSelected;
      if (copy != null)
      {
        copy(sender, e);
      }
    }


    /// <summary>
    /// Opens a file dialog limited to ProjectManager.ProjectExt and starting in PathToProjects.
    /// Cancelling leaves the field unchanged, and the using block disposes the dialog.
    /// </summary>
    private void btnEditPathToProject_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      using (FancyOpenFileDialog opd = new FancyOpenFileDialog())
      {
        opd.FileExtension = ProjectManager.ProjectExt;
        opd.InitialCatalog = ProjectManager.PathToProjects;
        if (opd.ShowDialog() == DialogResult.OK)
        {
          btnEditPathToProject.Text = opd.FileName;
        }
      }
    }

    /// <summary>
    /// Same pattern with a save dialog. The chosen name is only stored in BackupSettings when the
    /// user later moves Forward.
    /// </summary>
    private void btnEditPathToBackup_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      using (FancySaveFileDialog spd = new FancySaveFileDialog())
      {
        spd.FileExtension = ProjectManager.ProjectExt;
        spd.InitialCatalog = ProjectManager.PathToProjects;
        if (spd.ShowDialog() == DialogResult.OK)
        {
          btnEditPathToBackup.Text = spd.FileName;
        }
      }
    }

    private void btnSelectBackupFile_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      // Typed as IOpenFileDialog, which is used here for Title, FileExtension, InitialCatalog,
      // FileName and ShowDialog.
      using(IOpenFileDialog opfd = new FancyOpenFileDialog())
      {
        opfd.Title = "Choose renvezo";
        opfd.FileExtension = ProjectManager.ProjectExt;
        opfd.InitialCatalog = ProjectManager.PathToProjects;
        if (opfd.ShowDialog() == DialogResult.OK)
        {
          // The field shows only the file name; the full path is kept in InstallSettings.FileName.
          btnSelectBackupFile.Text = System.IO.Path.GetFileName(opfd.FileName);
          // The full path is stored before fileSelected is raised, so a handler reading State
          // through the sender already sees the new file.
          State.InstallSettings.FileName = opfd.FileName;
          BackupFileSlectedEventArgs bfa_args = new BackupFileSlectedEventArgs();
          bfa_args.BackupFileName = opfd.FileName;
          // fileSelected handlers are expected to fill databasesettings and ftpsettings from the
          // chosen file.
          OnFileSelected(this, bfa_args);

          // A null result leaves the earlier settings and their editor in place.
          if (bfa_args.databasesettings != null)
          {
            this.State.InstallSettings.databasesettings = bfa_args.databasesettings;
            // The editor's view fills pnlDbSettings so the user can change the database settings
            // before restoring; it replaces the editor of a file chosen earlier.
            while (this.pnlDbSettings.Controls.Count > 0) this.pnlDbSettings.Controls[0].Dispose();
            // The loop above ends because disposing a control removes it from its parent's
            // Controls. The new editor works on the settings just stored in State.
            ClassEditor dbce = new ClassEditor(this.State.InstallSettings.databasesettings);
            dbce.View.Parent = this.pnlDbSettings;
            dbce.View.Dock = DockStyle.Fill;
          }

          if (bfa_args.ftpsettings != null)
          {
            this.State.InstallSettings.ftpsettings = bfa_args.ftpsettings;
            // The editor's view fills pnlFtpSettings so the user can change the FTP settings
            // before restoring; it replaces the editor of a file chosen earlier.
            while (this.pnlFtpSettings.Controls.Count > 0) this.pnlFtpSettings.Controls[0].Dispose();
            // Built on the FTP settings just stored in State, so edits made in this view apply to
            // what finishRestore receives.
            ClassEditor ftpce = new ClassEditor(this.State.InstallSettings.ftpsettings);
            ftpce.View.Parent = this.pnlFtpSettings;
            ftpce.View.Dock = DockStyle.Fill;
          }
        }
      }
    }

    /// <summary>
    /// This runs after SelectedPageChanging, so this text replaces the one set there.
    /// </summary>
    private void wizardControl1_SelectedPageChanged(object sender, DevExpress.XtraWizard.WizardPageChangedEventArgs e)
    {
      // Example: with CurrentAction Restore, the finish page reads "Press Finish button for start
      // installation process".
      if (e.Page == pageFinish)
      {
        switch (State.CurrentAction)
        {
          case CurrentAction.Backup:
            pageFinish.FinishText = "Press Finish button for start backup process";
            break;
          case CurrentAction.Restore:
            pageFinish.FinishText = "Press Finish button for start installation process";
            break;
        }
      }
    }

    private void chkRecreateDB_CheckedChanged(object sender, EventArgs e)
    {
      // Copies each toggle at once, so finishRestore receives the checkbox's last state.
      State.InstallSettings.RestoreDataBase = chkRecreateDB.Checked;
    }
  }
}
