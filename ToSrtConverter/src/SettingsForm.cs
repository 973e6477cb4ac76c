using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Text;
using System.Windows.Forms;

using ZNetCS.ToSrtConverter.Service;
using ZNetCS.Utilities.Collections;

/// <content>Provides the <see cref="SettingsForm" /> class.</content>
internal sealed class SettingsForm : Form
{
    private IContainer components;
    private ZNetCS.Utilities.Forms.DataGridView dgvPaths;
    private Label lblSourcePaths;
    private CheckBox cbDestination;
    private CheckBox cbBackup;
    private Button btnDestinationPath;
    private Button btnBackupPath;
    private TextBox tbDestinationPath;
    private TextBox tbBackupPath;
    private Label lblDestinationPath;
    private Label lblBackupPath;
    private Button btnClose;
    private Button btnAdd;
    private Button btnRemove;
    private DataGridViewTextBoxColumn clmSourcePath;
    private DataGridViewButtonColumn clmBrowse;
    private CheckBox cbFixTags;
    private GroupBox gbPaths;
    private GroupBox gbFiles;
    private CheckBox cbStamp;
    private ToolTip tipHelp;
    private GroupBox gbEncoding;
    private Label lblOutputEncoding;
    private ComboBox cbOutputEncoding;
    private Label lblInputEncoding;
    private ComboBox cbInputEncoding;
    private CheckBox cbDoNotProcess;
    private TextBox tbMediaInfoExePath;
    private Label lblMediaInfoExePath;
    private Button btnMediaInfoExePath;
    private CheckBox cbMediaInfoExe;
    private readonly ISettings settings;

    public SettingsForm(ISettings settings)
    {
        this.settings = settings;
        this.InitializeComponent();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing"><c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.</param>
    protected override void Dispose(Boolean disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        this.settings.PropertyChanged -= this.Settings_PropertyChanged;
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        var resources = new ComponentResourceManager(typeof(SettingsForm));
        var _dataGridViewCellStyle = new DataGridViewCellStyle();
        this.lblSourcePaths = new Label();
        this.cbDestination = new CheckBox();
        this.cbBackup = new CheckBox();
        this.btnDestinationPath = new Button();
        this.btnBackupPath = new Button();
        this.tbDestinationPath = new TextBox();
        this.tbBackupPath = new TextBox();
        this.lblDestinationPath = new Label();
        this.lblBackupPath = new Label();
        this.btnClose = new Button();
        this.dgvPaths = new ZNetCS.Utilities.Forms.DataGridView();
        this.clmSourcePath = new DataGridViewTextBoxColumn();
        this.clmBrowse = new DataGridViewButtonColumn();
        this.btnAdd = new Button();
        this.btnRemove = new Button();
        this.cbFixTags = new CheckBox();
        this.gbPaths = new GroupBox();
        this.tbMediaInfoExePath = new TextBox();
        this.lblMediaInfoExePath = new Label();
        this.btnMediaInfoExePath = new Button();
        this.cbMediaInfoExe = new CheckBox();
        this.gbFiles = new GroupBox();
        this.cbDoNotProcess = new CheckBox();
        this.cbStamp = new CheckBox();
        this.tipHelp = new ToolTip(this.components);
        this.cbOutputEncoding = new ComboBox();
        this.cbInputEncoding = new ComboBox();
        this.gbEncoding = new GroupBox();
        this.lblInputEncoding = new Label();
        this.lblOutputEncoding = new Label();
        ((ISupportInitialize)this.dgvPaths).BeginInit();
        this.gbPaths.SuspendLayout();
        this.gbFiles.SuspendLayout();
        this.gbEncoding.SuspendLayout();
        this.SuspendLayout();
        // 
        // lblSourcePaths
        // 
        resources.ApplyResources(this.lblSourcePaths, "lblSourcePaths");
        this.lblSourcePaths.Name = "lblSourcePaths";
        // 
        // cbDestination
        // 
        resources.ApplyResources(this.cbDestination, "cbDestination");
        this.cbDestination.Name = "cbDestination";
        this.tipHelp.SetToolTip(this.cbDestination, resources.GetString("cbDestination.ToolTip"));
        this.cbDestination.UseVisualStyleBackColor = true;
        // 
        // cbBackup
        // 
        resources.ApplyResources(this.cbBackup, "cbBackup");
        this.cbBackup.Name = "cbBackup";
        this.tipHelp.SetToolTip(this.cbBackup, resources.GetString("cbBackup.ToolTip"));
        this.cbBackup.UseVisualStyleBackColor = true;
        // 
        // btnDestinationPath
        // 
        resources.ApplyResources(this.btnDestinationPath, "btnDestinationPath");
        this.btnDestinationPath.Name = "btnDestinationPath";
        this.btnDestinationPath.UseVisualStyleBackColor = true;
        this.btnDestinationPath.Click += new EventHandler(this.Button_Click);
        // 
        // btnBackupPath
        // 
        resources.ApplyResources(this.btnBackupPath, "btnBackupPath");
        this.btnBackupPath.Name = "btnBackupPath";
        this.btnBackupPath.UseVisualStyleBackColor = true;
        this.btnBackupPath.Click += new EventHandler(this.Button_Click);
        // 
        // tbDestinationPath
        // 
        resources.ApplyResources(this.tbDestinationPath, "tbDestinationPath");
        this.tbDestinationPath.Name = "tbDestinationPath";
        this.tipHelp.SetToolTip(this.tbDestinationPath, resources.GetString("tbDestinationPath.ToolTip"));
        // 
        // tbBackupPath
        // 
        resources.ApplyResources(this.tbBackupPath, "tbBackupPath");
        this.tbBackupPath.Name = "tbBackupPath";
        this.tipHelp.SetToolTip(this.tbBackupPath, resources.GetString("tbBackupPath.ToolTip"));
        // 
        // lblDestinationPath
        // 
        resources.ApplyResources(this.lblDestinationPath, "lblDestinationPath");
        this.lblDestinationPath.Name = "lblDestinationPath";
        // 
        // lblBackupPath
        // 
        resources.ApplyResources(this.lblBackupPath, "lblBackupPath");
        this.lblBackupPath.Name = "lblBackupPath";
        // 
        // btnClose
        // 
        resources.ApplyResources(this.btnClose, "btnClose");
        this.btnClose.DialogResult = DialogResult.Cancel;
        this.btnClose.Name = "btnClose";
        this.btnClose.UseVisualStyleBackColor = true;
        // 
        // dgvPaths
        // 
        this.dgvPaths.AllowUserToAddRows = false;
        this.dgvPaths.AllowUserToResizeColumns = false;
        this.dgvPaths.AllowUserToResizeRows = false;
        _dataGridViewCellStyle.BackColor = Color.FromArgb(247, 247, 247);
        this.dgvPaths.AlternatingRowsDefaultCellStyle = _dataGridViewCellStyle;
        resources.ApplyResources(this.dgvPaths, "dgvPaths");
        this.dgvPaths.BackgroundColor = SystemColors.Window;
        this.dgvPaths.BorderStyle = BorderStyle.Fixed3D;
        this.dgvPaths.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
        this.dgvPaths.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        this.dgvPaths.Columns.AddRange(new DataGridViewColumn[] { this.clmSourcePath, this.clmBrowse });
        this.dgvPaths.MultiSelect = false;
        this.dgvPaths.Name = "dgvPaths";
        this.dgvPaths.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
        this.dgvPaths.RowHeadersVisible = false;
        this.dgvPaths.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        this.dgvPaths.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        this.tipHelp.SetToolTip(this.dgvPaths, resources.GetString("dgvPaths.ToolTip"));
        this.dgvPaths.CellClick += new DataGridViewCellEventHandler(this.DataGridView_CellClick);
        // 
        // clmSourcePath
        // 
        this.clmSourcePath.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        this.clmSourcePath.DataPropertyName = "Path";
        resources.ApplyResources(this.clmSourcePath, "clmSourcePath");
        this.clmSourcePath.Name = "clmSourcePath";
        // 
        // clmBrowse
        // 
        resources.ApplyResources(this.clmBrowse, "clmBrowse");
        this.clmBrowse.Name = "clmBrowse";
        this.clmBrowse.ReadOnly = true;
        this.clmBrowse.Text = "...";
        this.clmBrowse.UseColumnTextForButtonValue = true;
        // 
        // btnAdd
        // 
        resources.ApplyResources(this.btnAdd, "btnAdd");
        this.btnAdd.Name = "btnAdd";
        this.tipHelp.SetToolTip(this.btnAdd, resources.GetString("btnAdd.ToolTip"));
        this.btnAdd.UseVisualStyleBackColor = true;
        this.btnAdd.Click += new EventHandler(this.Button_Click);
        // 
        // btnRemove
        // 
        resources.ApplyResources(this.btnRemove, "btnRemove");
        this.btnRemove.Name = "btnRemove";
        this.tipHelp.SetToolTip(this.btnRemove, resources.GetString("btnRemove.ToolTip"));
        this.btnRemove.UseVisualStyleBackColor = true;
        this.btnRemove.Click += new EventHandler(this.Button_Click);
        // 
        // cbFixTags
        // 
        resources.ApplyResources(this.cbFixTags, "cbFixTags");
        this.cbFixTags.Name = "cbFixTags";
        this.tipHelp.SetToolTip(this.cbFixTags, resources.GetString("cbFixTags.ToolTip"));
        this.cbFixTags.UseVisualStyleBackColor = true;
        // 
        // gbPaths
        // 
        resources.ApplyResources(this.gbPaths, "gbPaths");
        this.gbPaths.Controls.Add(this.tbMediaInfoExePath);
        this.gbPaths.Controls.Add(this.lblMediaInfoExePath);
        this.gbPaths.Controls.Add(this.tbBackupPath);
        this.gbPaths.Controls.Add(this.lblBackupPath);
        this.gbPaths.Controls.Add(this.lblDestinationPath);
        this.gbPaths.Controls.Add(this.btnMediaInfoExePath);
        this.gbPaths.Controls.Add(this.tbDestinationPath);
        this.gbPaths.Controls.Add(this.btnBackupPath);
        this.gbPaths.Controls.Add(this.cbMediaInfoExe);
        this.gbPaths.Controls.Add(this.btnDestinationPath);
        this.gbPaths.Controls.Add(this.cbBackup);
        this.gbPaths.Controls.Add(this.cbDestination);
        this.gbPaths.Name = "gbPaths";
        this.gbPaths.TabStop = false;
        // 
        // tbMediaInfoExePath
        // 
        resources.ApplyResources(this.tbMediaInfoExePath, "tbMediaInfoExePath");
        this.tbMediaInfoExePath.Name = "tbMediaInfoExePath";
        this.tipHelp.SetToolTip(this.tbMediaInfoExePath, resources.GetString("tbMediaInfoExePath.ToolTip"));
        // 
        // lblMediaInfoExePath
        // 
        resources.ApplyResources(this.lblMediaInfoExePath, "lblMediaInfoExePath");
        this.lblMediaInfoExePath.Name = "lblMediaInfoExePath";
        // 
        // btnMediaInfoExePath
        // 
        resources.ApplyResources(this.btnMediaInfoExePath, "btnMediaInfoExePath");
        this.btnMediaInfoExePath.Name = "btnMediaInfoExePath";
        this.btnMediaInfoExePath.UseVisualStyleBackColor = true;
        this.btnMediaInfoExePath.Click += new EventHandler(this.Button_Click);
        // 
        // cbMediaInfoExe
        // 
        resources.ApplyResources(this.cbMediaInfoExe, "cbMediaInfoExe");
        this.cbMediaInfoExe.Name = "cbMediaInfoExe";
        this.tipHelp.SetToolTip(this.cbMediaInfoExe, resources.GetString("cbMediaInfoExe.ToolTip"));
        this.cbMediaInfoExe.UseVisualStyleBackColor = true;
        // 
        // gbFiles
        // 
        resources.ApplyResources(this.gbFiles, "gbFiles");
        this.gbFiles.Controls.Add(this.cbDoNotProcess);
        this.gbFiles.Controls.Add(this.cbStamp);
        this.gbFiles.Controls.Add(this.cbFixTags);
        this.gbFiles.Name = "gbFiles";
        this.gbFiles.TabStop = false;
        // 
        // cbDoNotProcess
        // 
        resources.ApplyResources(this.cbDoNotProcess, "cbDoNotProcess");
        this.cbDoNotProcess.Name = "cbDoNotProcess";
        this.tipHelp.SetToolTip(this.cbDoNotProcess, resources.GetString("cbDoNotProcess.ToolTip"));
        this.cbDoNotProcess.UseVisualStyleBackColor = true;
        // 
        // cbStamp
        // 
        resources.ApplyResources(this.cbStamp, "cbStamp");
        this.cbStamp.Name = "cbStamp";
        this.tipHelp.SetToolTip(this.cbStamp, resources.GetString("cbStamp.ToolTip"));
        this.cbStamp.UseVisualStyleBackColor = true;
        // 
        // tipHelp
        // 
        this.tipHelp.AutomaticDelay = 1000;
        this.tipHelp.AutoPopDelay = 5000;
        this.tipHelp.InitialDelay = 1000;
        this.tipHelp.IsBalloon = true;
        this.tipHelp.ReshowDelay = 200;
        // 
        // cbOutputEncoding
        // 
        this.cbOutputEncoding.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cbOutputEncoding.FormattingEnabled = true;
        resources.ApplyResources(this.cbOutputEncoding, "cbOutputEncoding");
        this.cbOutputEncoding.Name = "cbOutputEncoding";
        this.tipHelp.SetToolTip(this.cbOutputEncoding, resources.GetString("cbOutputEncoding.ToolTip"));
        // 
        // cbInputEncoding
        // 
        this.cbInputEncoding.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cbInputEncoding.FormattingEnabled = true;
        resources.ApplyResources(this.cbInputEncoding, "cbInputEncoding");
        this.cbInputEncoding.Name = "cbInputEncoding";
        this.tipHelp.SetToolTip(this.cbInputEncoding, resources.GetString("cbInputEncoding.ToolTip"));
        // 
        // gbEncoding
        // 
        resources.ApplyResources(this.gbEncoding, "gbEncoding");
        this.gbEncoding.Controls.Add(this.lblInputEncoding);
        this.gbEncoding.Controls.Add(this.lblOutputEncoding);
        this.gbEncoding.Controls.Add(this.cbInputEncoding);
        this.gbEncoding.Controls.Add(this.cbOutputEncoding);
        this.gbEncoding.Name = "gbEncoding";
        this.gbEncoding.TabStop = false;
        // 
        // lblInputEncoding
        // 
        resources.ApplyResources(this.lblInputEncoding, "lblInputEncoding");
        this.lblInputEncoding.Name = "lblInputEncoding";
        // 
        // lblOutputEncoding
        // 
        resources.ApplyResources(this.lblOutputEncoding, "lblOutputEncoding");
        this.lblOutputEncoding.Name = "lblOutputEncoding";
        // 
        // SettingsForm
        // 
        this.AcceptButton = this.btnClose;
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.btnClose;
        this.Controls.Add(this.gbEncoding);
        this.Controls.Add(this.gbFiles);
        this.Controls.Add(this.btnClose);
        this.Controls.Add(this.gbPaths);
        this.Controls.Add(this.btnRemove);
        this.Controls.Add(this.btnAdd);
        this.Controls.Add(this.lblSourcePaths);
        this.Controls.Add(this.dgvPaths);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "SettingsForm";
        this.ShowInTaskbar = false;
        ((ISupportInitialize)this.dgvPaths).EndInit();
        this.gbPaths.ResumeLayout(false);
        this.gbPaths.PerformLayout();
        this.gbFiles.ResumeLayout(false);
        this.gbFiles.PerformLayout();
        this.gbEncoding.ResumeLayout(false);
        this.gbEncoding.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        this.InitializeBindings();
    }

    private void InitializeBindings()
    {
        var outputEncodings = new OrderedDictionary<String, String>();
        var inputEncodings = new OrderedDictionary<String, String>();
        inputEncodings.Add(String.Empty, String.Empty);

        foreach (var info in Encoding.GetEncodings().OrderBy(each => each.DisplayName))
        {
            if (!outputEncodings.ContainsKey(info.Name))
            {
                outputEncodings.Add(info.Name, info.DisplayName);
            }

            if (!inputEncodings.ContainsKey(info.Name))
            {
                inputEncodings.Add(info.Name, info.DisplayName);
            }
        }

        this.cbOutputEncoding.DataSource = new BindingSource(outputEncodings, null);
        this.cbOutputEncoding.ValueMember = "Key";
        this.cbOutputEncoding.DisplayMember = "Value";
        this.cbOutputEncoding.DataBindings.Add("SelectedValue", this.settings, "DestinationEncodingName", true, DataSourceUpdateMode.OnPropertyChanged);

        this.cbInputEncoding.DataSource = new BindingSource(inputEncodings, null);
        this.cbInputEncoding.ValueMember = "Key";
        this.cbInputEncoding.DisplayMember = "Value";
        this.cbInputEncoding.DataBindings.Add("SelectedValue", this.settings, "SourceEncodingName", true, DataSourceUpdateMode.OnPropertyChanged);

        this.dgvPaths.DataSource = this.settings.Paths;
        this.cbBackup.DataBindings.Add("Checked", this.settings, "Backup", true, DataSourceUpdateMode.OnPropertyChanged);
        this.tbBackupPath.DataBindings.Add("Text", this.settings, "BackupPath", true, DataSourceUpdateMode.OnPropertyChanged);
        this.tbBackupPath.DataBindings.Add("Enabled", this.settings, "Backup", true, DataSourceUpdateMode.Never);
        this.btnBackupPath.DataBindings.Add("Enabled", this.settings, "Backup", true, DataSourceUpdateMode.Never);
        this.cbDestination.DataBindings.Add("Checked", this.settings, "Destination", true, DataSourceUpdateMode.OnPropertyChanged);
        this.tbDestinationPath.DataBindings.Add("Text", this.settings, "DestinationPath", true, DataSourceUpdateMode.OnPropertyChanged);
        this.tbDestinationPath.DataBindings.Add("Enabled", this.settings, "Destination", true, DataSourceUpdateMode.Never);
        this.btnDestinationPath.DataBindings.Add("Enabled", this.settings, "Destination", true, DataSourceUpdateMode.Never);
        this.cbMediaInfoExe.DataBindings.Add("Checked", this.settings, "MediaInfoExe", true, DataSourceUpdateMode.OnPropertyChanged);
        this.tbMediaInfoExePath.DataBindings.Add("Text", this.settings, "MediaInfoExePath", true, DataSourceUpdateMode.OnPropertyChanged);
        this.tbMediaInfoExePath.DataBindings.Add("Enabled", this.settings, "MediaInfoExe", true, DataSourceUpdateMode.Never);
        this.btnMediaInfoExePath.DataBindings.Add("Enabled", this.settings, "MediaInfoExe", true, DataSourceUpdateMode.Never);
        this.cbFixTags.DataBindings.Add("Checked", this.settings, "FixTags", true, DataSourceUpdateMode.OnPropertyChanged);
        this.cbStamp.DataBindings.Add("Checked", this.settings, "Stamp", true, DataSourceUpdateMode.OnPropertyChanged);
        this.cbDoNotProcess.DataBindings.Add("Checked", this.settings, "DoNotProcess", true, DataSourceUpdateMode.OnPropertyChanged);
        this.settings.PropertyChanged += this.Settings_PropertyChanged;
    }

    /// <summary>
    /// Reads a changed setting into the controls bound to it, such as the Enabled of the boxes an
    /// option governs; Mono's simple bindings do not follow INotifyPropertyChanged.
    /// </summary>
    private void Settings_PropertyChanged(Object sender, PropertyChangedEventArgs e)
    {
        foreach (var binding in GetControls(this).SelectMany(control => control.DataBindings.Cast<Binding>()).ToList())
        {
            if (binding.BindingMemberInfo.BindingField == e.PropertyName)
            {
                binding.ReadValue();
            }
        }
    }

    private static IEnumerable<Control> GetControls(Control parent)
    {
        return parent.Controls.Cast<Control>().SelectMany(control => new[] { control }.Concat(GetControls(control)));
    }

    private void Button_Click(Object sender, EventArgs e)
    {
        if (sender == this.btnDestinationPath)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                if (this.settings.DestinationPath != null && this.settings.DestinationPath.IsDirectory)
                {
                    dialog.SelectedPath = this.settings.DestinationPath;
                }

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.settings.DestinationPath = dialog.SelectedPath;
                }
            }
        }
        else if (sender == this.btnBackupPath)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                if (this.settings.BackupPath != null && this.settings.BackupPath.IsDirectory)
                {
                    dialog.SelectedPath = this.settings.BackupPath;
                }

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.settings.BackupPath = dialog.SelectedPath;
                }
            }
        }
        else if (sender == this.btnMediaInfoExePath)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.DefaultExt = "exe";
                dialog.CheckFileExists = true;
                dialog.RestoreDirectory = true;
                dialog.Multiselect = false;

                if (this.settings.MediaInfoExePath != null && this.settings.MediaInfoExePath.IsFile)
                {
                    dialog.FileName = this.settings.MediaInfoExePath;
                }

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.settings.MediaInfoExePath = dialog.FileName;
                }
            }
        }
        else if (sender == this.btnAdd)
        {
            var row = this.settings.Paths.AddNew();
            var item = this.dgvPaths.Rows[this.settings.Paths.IndexOf(row)];
            item.Selected = true;

            var newRow = this.settings.Paths.IndexOf(row);
            var firstDisplayRow = this.dgvPaths.Rows.GetRowCount(DataGridViewElementStates.Displayed);
            var firstScrollingRow = this.dgvPaths.FirstDisplayedScrollingRowIndex;
            var lastDisplayRow = firstDisplayRow + firstScrollingRow - 1;

            if (newRow - 1 > lastDisplayRow && newRow - 1 > firstScrollingRow)
            {
                var rowsToMove = firstDisplayRow + firstScrollingRow - 1 - (firstDisplayRow - 1);

                if (rowsToMove > 0)
                {
                    this.dgvPaths.FirstDisplayedScrollingRowIndex = rowsToMove;
                }
            }

            this.dgvPaths.CurrentCell = item.Cells[0];
            this.dgvPaths.Focus();
        }
        else if (sender == this.btnRemove)
        {
            if (this.dgvPaths.CurrentCell == null)
            {
                return;
            }

            var item = (SourcePath)this.dgvPaths.Rows[this.dgvPaths.CurrentCell.RowIndex].DataBoundItem;

            if (item != null)
            {
                this.settings.Paths.Remove(item);
            }
        }
    }

    private void DataGridView_CellClick(Object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex < 0 || e.ColumnIndex != this.dgvPaths.Columns[this.clmBrowse.Index].Index)
        {
            return;
        }

        var path = (SourcePath)this.dgvPaths.Rows[e.RowIndex].DataBoundItem;

        if (path == null)
        {
            return;
        }

        using (var dialog = new FolderBrowserDialog())
        {
            if (path.Path != null && path.Path.IsDirectory)
            {
                dialog.SelectedPath = path.Path;
            }

            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                path.Path = dialog.SelectedPath;
            }
        }
    }
}

/// <summary>A strongly-typed resource class for looking up localized strings.</summary>
[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
[DebuggerNonUserCode]
internal sealed class ResourceStrings
{
    private static ResourceManager resourceManager;
    private static CultureInfo resourceCulture;

    internal static ResourceManager GetResourceManager()
    {
        if (ReferenceEquals(resourceManager, null))
        {
            var manager = new ResourceManager("ResourceStrings", typeof(ResourceStrings).Assembly);
            resourceManager = manager;
        }

        return resourceManager;
    }

    internal static CultureInfo GetResourceCulture()
    {
        return resourceCulture;
    }

    internal static void SetResourceCulture(CultureInfo culture)
    {
        resourceCulture = culture;
    }

    internal static String GetStopping()
    {
        return GetResourceManager().GetString("Stopping", resourceCulture);
    }

    internal static String GetErrorsHappened()
    {
        return GetResourceManager().GetString("ErrorsHappened", resourceCulture);
    }

    internal static String GetErrorCaption()
    {
        return GetResourceManager().GetString("ErrorCaption", resourceCulture);
    }

    internal static String GetMessage4()
    {
        return GetResourceManager().GetString("Message4", resourceCulture);
    }

    internal static String GetMessage5()
    {
        return GetResourceManager().GetString("Message5", resourceCulture);
    }

    internal static String GetMovieAndSubtitleCounts()
    {
        return GetResourceManager().GetString("MovieAndSubtitleCounts", resourceCulture);
    }

    internal static String GetReplacingMovies()
    {
        return GetResourceManager().GetString("ReplacingMovies", resourceCulture);
    }

    internal static String GetMoviesSorted()
    {
        return GetResourceManager().GetString("MoviesSorted", resourceCulture);
    }

    internal static String GetMoviesListed()
    {
        return GetResourceManager().GetString("MoviesListed", resourceCulture);
    }

    internal static String GetFolderSearchCompleted()
    {
        return GetResourceManager().GetString("FolderSearchCompleted", resourceCulture);
    }

    internal static String GetMessage11()
    {
        return GetResourceManager().GetString("Message11", resourceCulture);
    }

    internal static String GetGridRefreshed()
    {
        return GetResourceManager().GetString("GridRefreshed", resourceCulture);
    }

    internal static String GetStatusBarShown()
    {
        return GetResourceManager().GetString("StatusBarShown", resourceCulture);
    }

    internal static String GetShowingStatusBar()
    {
        return GetResourceManager().GetString("ShowingStatusBar", resourceCulture);
    }

    internal static String GetBackupFolderMissing()
    {
        return GetResourceManager().GetString("BackupFolderMissing", resourceCulture);
    }

    internal static String GetDestinationFolderMissing()
    {
        return GetResourceManager().GetString("DestinationFolderMissing", resourceCulture);
    }

    internal static String GetMessage17()
    {
        return GetResourceManager().GetString("Message17", resourceCulture);
    }

    internal static String GetWarningCaption()
    {
        return GetResourceManager().GetString("WarningCaption", resourceCulture);
    }
}

/// <summary>A strongly-typed resource class for looking up images.</summary>
[DebuggerNonUserCode]
[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
internal sealed class ResourceImages
{
    private static ResourceManager resourceManager;
    private static CultureInfo resourceCulture;

    internal static ResourceManager GetResourceManager()
    {
        if (ReferenceEquals(resourceManager, null))
        {
            var manager = new ResourceManager("ResourceImages", typeof(ResourceImages).Assembly);
            resourceManager = manager;
        }

        return resourceManager;
    }

    internal static CultureInfo GetResourceCulture()
    {
        return resourceCulture;
    }

    internal static void SetResourceCulture(CultureInfo culture)
    {
        resourceCulture = culture;
    }

    internal static Bitmap GetAbout()
    {
        return (Bitmap)GetResourceManager().GetObject("About", resourceCulture);
    }

    internal static Bitmap GetStop()
    {
        return (Bitmap)GetResourceManager().GetObject("Stop", resourceCulture);
    }

    internal static Bitmap GetError()
    {
        return (Bitmap)GetResourceManager().GetObject("Error", resourceCulture);
    }

    internal static Bitmap GetConvert()
    {
        return (Bitmap)GetResourceManager().GetObject("Convert", resourceCulture);
    }

    internal static Bitmap GetSettings()
    {
        return (Bitmap)GetResourceManager().GetObject("Settings", resourceCulture);
    }

    internal static Bitmap GetMovie()
    {
        return (Bitmap)GetResourceManager().GetObject("Movie", resourceCulture);
    }

    internal static Bitmap GetOk()
    {
        return (Bitmap)GetResourceManager().GetObject("Ok", resourceCulture);
    }

    internal static Bitmap GetShowAll()
    {
        return (Bitmap)GetResourceManager().GetObject("ShowAll", resourceCulture);
    }

    internal static Bitmap GetSearch()
    {
        return (Bitmap)GetResourceManager().GetObject("Search", resourceCulture);
    }

    internal static Bitmap GetSubtitle()
    {
        return (Bitmap)GetResourceManager().GetObject("Subtitle", resourceCulture);
    }

    internal static Bitmap GetExpandAll()
    {
        return (Bitmap)GetResourceManager().GetObject("ExpandAll", resourceCulture);
    }

    internal static Bitmap GetPending()
    {
        return (Bitmap)GetResourceManager().GetObject("Pending", resourceCulture);
    }

    internal static Bitmap GetImage13()
    {
        return (Bitmap)GetResourceManager().GetObject("Image13", resourceCulture);
    }
}
