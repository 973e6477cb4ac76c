/*
 * Main window that finds movies and their subtitles and converts the subtitles through a shared
 * Processor. Two BackgroundWorkers use one set of DoWork, ProgressChanged and Completed handlers
 * and are told apart by sender. A finished folder search replaces the movies set. SortFileColumn
 * then rebuilds the flat gridRows list of Movie and Subtitle objects, and RefreshGrid makes the
 * virtual grid read those rows again. Processor events arrive off the UI thread. Progress is
 * forwarded through whichever worker workerType names, and errors are marshalled by Invoke into
 * logMessages, which appear in the status bar when the run completes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using ZNetCS.Api.Microsoft;
using ZNetCS.Api.Microsoft.Windows7;
using ZNetCS.ToSrtConverter.Service;
using ZNetCS.Utilities;
using ZNetCS.Utilities.Collections;
using ZNetCS.Utilities.Extensions;
using ZNetCS.Utilities.Forms;
using ZNetCS.Utilities.IO.Logging;

namespace ZNetCS.ToSrtConverter
{
	internal sealed class MainForm : Form
	{
		private IContainer components;
		private ZNetCS.Utilities.Forms.DataGridView dataGridView;
		private BackgroundWorker folderSearcher;
		private BackgroundWorker subtitleProcessor;
		private ToolStrip toolStrip;
		private ToolStripButton settingsButton;
		private ToolStripButton aboutButton;
		private ToolStripSeparator toolbarSeparator1;
		private ToolStripButton convertButton;
		private ToolStripButton startButton;
		private ToolStripSeparator toolbarSeparator3;
		private StatusStrip statusBar;
		private ToolStripStatusLabel statusLabel;
		private ToolStripProgressBar statusProgressBar;
		private ToolStripButton stopButton;
		private ToolStripSeparator toolbarSeparator2;
		private ToolStripButton toggleExpandStateButton;
		private ToolStripButton toggleSplitStateButton;
		private ToolStripStatusLabel statusLineLabel;
		private ToolStripStatusLabel statusLogInformationLabel;
		private ToolStripDropDownButton statusErrorsDropDownButton;
		private DataGridViewTextBoxColumn FileNameColumn;
		private DataGridViewImageColumn StateColumn;
		private DataGridViewTextBoxColumn FpsColumn;
		private DataGridViewTextBoxColumn TypeColumn;
		private DataGridViewTextBoxColumn EncodingColumn;

		/// <summary>
		/// Backs the virtual grid: grid row i shows gridRows[i]. Subtitles of an expanded movie sit
		/// directly after that movie.
		/// </summary>
		private readonly IList<object> gridRows = new List<object>();
		/// <summary>
		/// A set, so an error text reported several times in one run is listed once.
		/// </summary>
		private readonly ISet<String> logMessages = new HashSet<String>();
		/// <summary>
		/// Full result of the last successful folder search; gridRows shows a filtered and sorted
		/// view of it.
		/// </summary>
		private readonly ISet<Movie> movies = new HashSet<Movie>();
		private readonly Processor processor = new Processor();

		private readonly SingleInstance singleInstance;
		private CancellationTokenSource cancellationTokenSource;
		/// <summary>
		/// Set while the expand-all toolbar handler runs, so a nested click is ignored.
		/// </summary>
		private Boolean controlsChangedInternally;
		private ILogger logger;
		/// <summary>
		/// Last non-minimized window state, used to restore the form when another instance starts.
		/// </summary>
		private FormWindowState oldState;
		private ISettings settings;
		/// <summary>
		/// Names the running worker so processor progress goes to the right ReportProgress; reset
		/// to None when the form returns to idle.
		/// </summary>
		private ProcessingMode workerType = ProcessingMode.None;

		/// <summary>
		/// The single-instance manager is keyed on the GUID read from the assembly attributes.
		/// </summary>
		public MainForm()
		{
			// Required for Windows Form Designer support
			this.InitializeComponent();

			// Initialize a single instance manager
			this.singleInstance = new SingleInstance(this.GetApplicationGuid());
		}

		/// <summary>
		/// Any running operation is cancelled before its token source is disposed, and only then
		/// are the processor and the single-instance manager released.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Clean up any resources being used.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}

			if (disposing)
			{
				if (this.cancellationTokenSource != null)
				{
					this.cancellationTokenSource.Cancel();
					this.cancellationTokenSource.Dispose();
					this.cancellationTokenSource = null;
				}

				// Clean up the processor
				this.processor.Dispose();

				// Clean up the single instance manager
				this.singleInstance.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Both workers are wired to the same three handlers. The grid runs in virtual mode, so
		/// cell values, tooltips and padding are computed from gridRows on demand. Name-cell
		/// padding is 24 plus 15 for movies and 24 plus 30 for subtitles, which leaves room for the
		/// expander and icon drawn in OnDataGridViewCellPaint. A click counts as an expander hit
		/// inside the 10x10 box at x 5, y (height-1)/2-4 of the cell. For a 22-pixel row that box
		/// spans y 6 to 16. A movie's state icon is error if any subtitle failed, and ok if all
		/// subtitles are SubRip or are skipped duplicates.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(MainForm));
			this.folderSearcher = new BackgroundWorker();
			this.subtitleProcessor = new BackgroundWorker();
			this.toolStrip = new ToolStrip();
			this.settingsButton = new ToolStripButton();
			this.toolbarSeparator1 = new ToolStripSeparator();
			this.toggleExpandStateButton = new ToolStripButton();
			this.toggleSplitStateButton = new ToolStripButton();
			this.toolbarSeparator2 = new ToolStripSeparator();
			this.startButton = new ToolStripButton();
			this.convertButton = new ToolStripButton();
			this.stopButton = new ToolStripButton();
			this.toolbarSeparator3 = new ToolStripSeparator();
			this.aboutButton = new ToolStripButton();
			this.statusBar = new StatusStrip();
			this.statusLabel = new ToolStripStatusLabel();
			this.statusLineLabel = new ToolStripStatusLabel();
			this.statusProgressBar = new ToolStripProgressBar();
			this.statusLogInformationLabel = new ToolStripStatusLabel();
			this.statusErrorsDropDownButton = new ToolStripDropDownButton();
			this.dataGridView = new ZNetCS.Utilities.Forms.DataGridView();
			this.FileNameColumn = new DataGridViewTextBoxColumn();
			this.StateColumn = new DataGridViewImageColumn();
			this.FpsColumn = new DataGridViewTextBoxColumn();
			this.TypeColumn = new DataGridViewTextBoxColumn();
			this.EncodingColumn = new DataGridViewTextBoxColumn();
			this.toolStrip.SuspendLayout();
			this.statusBar.SuspendLayout();
			((ISupportInitialize)(this.dataGridView)).BeginInit();
			this.SuspendLayout();

			// folderSearcher
			this.folderSearcher.WorkerReportsProgress = true;
			this.folderSearcher.DoWork += this.OnBackgroundWorkerDoWork;
			this.folderSearcher.ProgressChanged += this.OnBackgroundWorkerProgressChanged;
			this.folderSearcher.RunWorkerCompleted += this.OnBackgroundWorkerCompleted;

			// subtitleProcessor
			this.subtitleProcessor.WorkerReportsProgress = true;
			this.subtitleProcessor.DoWork += this.OnBackgroundWorkerDoWork;
			this.subtitleProcessor.ProgressChanged += this.OnBackgroundWorkerProgressChanged;
			this.subtitleProcessor.RunWorkerCompleted += this.OnBackgroundWorkerCompleted;

			// toolStrip

			resources.ApplyResources(this.toolStrip, "toolStrip");
			this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
			this.toolStrip.ImageScalingSize = new Size(32, 32);
			this.toolStrip.Items
				.AddRange(
					new ToolStripItem[]
					{
						this.settingsButton,
						this.toolbarSeparator1,
						this.toggleExpandStateButton,
						this.toggleSplitStateButton,
						this.toolbarSeparator2,
						this.startButton,
						this.convertButton,
						this.stopButton,
						this.toolbarSeparator3,
						this.aboutButton
					});
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.RenderMode = ToolStripRenderMode.System;
			this.toolStrip.Stretch = true;

			// settingsButton
			resources.ApplyResources(this.settingsButton, "settingsButton");
			this.settingsButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.settingsButton.Image = ResourceImages.GetSettings();
			this.settingsButton.Margin = new Padding(2, 1, 2, 2);
			this.settingsButton.Name = "settingsButton";
			this.settingsButton.Click += this.OnToolbarButtonClick;

			// toolbarSeparator1
			resources.ApplyResources(this.toolbarSeparator1, "toolbarSeparator1");
			this.toolbarSeparator1.Name = "toolbarSeparator1";

			// toggleExpandStateButton

			resources.ApplyResources(this.toggleExpandStateButton, "toggleExpandStateButton");
			this.toggleExpandStateButton.CheckOnClick = true;
			this.toggleExpandStateButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toggleExpandStateButton.Image = ResourceImages.GetExpandAll();
			this.toggleExpandStateButton.Margin = new Padding(2, 1, 2, 2);
			this.toggleExpandStateButton.Name = "toggleExpandStateButton";
			this.toggleExpandStateButton.Click += this.OnToolbarButtonClick;

			// toggleSplitStateButton
			resources.ApplyResources(this.toggleSplitStateButton, "toggleSplitStateButton");
			this.toggleSplitStateButton.CheckOnClick = true;
			this.toggleSplitStateButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toggleSplitStateButton.Image = ResourceImages.GetShowAll();
			this.toggleSplitStateButton.Margin = new Padding(2, 1, 2, 2);
			this.toggleSplitStateButton.Name = "toggleSplitStateButton";
			this.toggleSplitStateButton.Click += this.OnToolbarButtonClick;

			// toolbarSeparator2
			resources.ApplyResources(this.toolbarSeparator2, "toolbarSeparator2");
			this.toolbarSeparator2.Name = "toolbarSeparator2";

			// startButton
			resources.ApplyResources(this.startButton, "startButton");
			this.startButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.startButton.Image = ResourceImages.GetSearch();
			this.startButton.Margin = new Padding(2, 1, 2, 2);
			this.startButton.Name = "startButton";
			this.startButton.Click += this.OnToolbarButtonClick;

			// convertButton
			resources.ApplyResources(this.convertButton, "convertButton");
			this.convertButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.convertButton.Image = ResourceImages.GetConvert();
			this.convertButton.Margin = new Padding(2, 1, 2, 2);
			this.convertButton.Name = "convertButton";
			this.convertButton.Click += this.OnToolbarButtonClick;

			// stopButton
			resources.ApplyResources(this.stopButton, "stopButton");
			this.stopButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.stopButton.Image = ResourceImages.GetStop();
			this.stopButton.Margin = new Padding(2, 1, 2, 2);
			this.stopButton.Name = "stopButton";
			this.stopButton.Click += this.OnToolbarButtonClick;

			// toolbarSeparator3

			resources.ApplyResources(this.toolbarSeparator3, "toolbarSeparator3");
			this.toolbarSeparator3.Name = "toolbarSeparator3";

			// aboutButton

			resources.ApplyResources(this.aboutButton, "aboutButton");
			this.aboutButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.aboutButton.Image = ResourceImages.GetAbout();
			this.aboutButton.Margin = new Padding(2, 1, 2, 2);
			this.aboutButton.Name = "aboutButton";
			this.aboutButton.Click += this.OnToolbarButtonClick;

			// statusBar
			resources.ApplyResources(this.statusBar, "statusBar");
			this.statusBar.Items
				.AddRange(
					new ToolStripItem[]
					{
						this.statusLabel,
						this.statusLineLabel,
						this.statusProgressBar,
						this.statusLogInformationLabel,
						this.statusErrorsDropDownButton
					});
			this.statusBar.Name = "statusBar";

			// statusLabel
			resources.ApplyResources(this.statusLabel, "statusLabel");
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Spring = true;

			// statusLineLabel
			resources.ApplyResources(this.statusLineLabel, "statusLineLabel");
			this.statusLineLabel.Name = "statusLineLabel";

			// statusProgressBar

			resources.ApplyResources(this.statusProgressBar, "statusProgressBar");
			this.statusProgressBar.Name = "statusProgressBar";
			this.statusProgressBar.Style = ProgressBarStyle.Marquee;

			// statusLogInformationLabel

			resources.ApplyResources(this.statusLogInformationLabel, "statusLogInformationLabel");
			this.statusLogInformationLabel.AutoToolTip = true;
			this.statusLogInformationLabel.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.statusLogInformationLabel.Image = ResourceImages.GetOk();
			this.statusLogInformationLabel.Margin = new Padding(0, 2, 0, 2);
			this.statusLogInformationLabel.Name = "statusLogInformationLabel";

			// statusErrorsDropDownButton

			resources.ApplyResources(this.statusErrorsDropDownButton, "statusErrorsDropDownButton");
			this.statusErrorsDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.statusErrorsDropDownButton.Image = ResourceImages.GetError();
			this.statusErrorsDropDownButton.Margin = new Padding(0, 2, 0, 2);
			this.statusErrorsDropDownButton.Name = "statusErrorsDropDownButton";

			// dataGridView

			resources.ApplyResources(this.dataGridView, "dataGridView");
			this.dataGridView.AllowUserToAddRows = false;
			this.dataGridView.AllowUserToDeleteRows = false;
			this.dataGridView.AllowUserToResizeRows = false;
			this.dataGridView.BackgroundColor = SystemColors.Window;
			this.dataGridView.BorderStyle = BorderStyle.Fixed3D;
			this.dataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
			this.dataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			this.dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridView.Columns
				.AddRange(
					new DataGridViewColumn[]
					{
						this.FileNameColumn,
						this.StateColumn,
						this.FpsColumn,
						this.TypeColumn,
						this.EncodingColumn
					});
			this.dataGridView.MultiSelect = false;
			this.dataGridView.Name = "dataGridView";
			this.dataGridView.ReadOnly = true;
			this.dataGridView.RowHeadersVisible = false;
			this.dataGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView.VirtualMode = true;
			this.dataGridView.CellFormatting += delegate(Object e, DataGridViewCellFormattingEventArgs args)
			{
				if (args.RowIndex < 0 || args.ColumnIndex != FileNameColumn.Index)
				{
					return;
				}

				if (this.gridRows.Count <= 0 ||
					args.RowIndex > this.gridRows.Count - 1)
				{
					return;
				}

				Object row = this.gridRows[args.RowIndex];

				Int32 pad = 0x18;
				Int32 padValue = row is Movie ? 15 + pad : 30 + pad;

				args.CellStyle.Padding = new Padding(padValue, 0, 0, 0);
			};
			this.dataGridView.CellMouseClick += delegate(Object e, DataGridViewCellMouseEventArgs args)
			{
				if (args.RowIndex < 0 || args.ColumnIndex != FileNameColumn.Index)
				{
					return;
				}

				if (this.gridRows.Count <= 0 ||
					args.RowIndex > this.gridRows.Count - 1)
				{
					return;
				}

				Object row = this.gridRows[args.RowIndex];

				if (!(row is Movie))
				{
					return;
				}

				Movie movie = (Movie)row;

				Int32 rowHeight = this.dataGridView.Rows.SharedRow(args.RowIndex).Height;

				Rectangle expanderRectangle = new Rectangle(5, ((rowHeight - 1) / 2) - 4, 10, 10);

				if (!expanderRectangle.Contains(args.Location))
				{
					return;
				}

				this.ToggleExpandedState(movie);
			};
			this.dataGridView.CellMouseDoubleClick += this.OnDataGridViewCellMouseDoubleClick;
			this.dataGridView.CellPainting += this.OnDataGridViewCellPaint;
			this.dataGridView.CellToolTipTextNeeded += delegate(Object e, DataGridViewCellToolTipTextNeededEventArgs args)
			{
				if (args.RowIndex < 0 || this.gridRows.Count <= 0 ||
					args.RowIndex > this.gridRows.Count - 1 || args.ColumnIndex != 0)
				{
					return;
				}

				Object row = this.gridRows[args.RowIndex];

				if (row is Movie)
				{
					Movie movie = (Movie)this.gridRows[args.RowIndex];

					switch (args.ColumnIndex)
					{
						case 0:
							args.ToolTipText = movie.FullPath;
							break;
					}
				}
				else if (row is Subtitle)
				{
					Subtitle subtitle = (Subtitle)this.gridRows[args.RowIndex];

					switch (args.ColumnIndex)
					{
						case 0:
							args.ToolTipText = subtitle.FullPath;
							break;
					}
				}
			};
			this.dataGridView.CellValueNeeded += delegate(Object e, DataGridViewCellValueEventArgs args)
			{
				if (args.RowIndex < 0 || this.gridRows.Count <= 0 ||
					args.RowIndex > this.gridRows.Count - 1)
				{
					return;
				}

				Object row = this.gridRows[args.RowIndex];

				if (row is Movie)
				{
					Movie movie = (Movie)this.gridRows[args.RowIndex];

					switch (args.ColumnIndex)
					{
						case 0:
							args.Value = movie.File;
							break;
						case 1:
							if (movie.Subtitles.Any(s => s.FpsFailed || s.Type == SubtitleType.Unknown))
							{
								args.Value = ResourceImages.GetError();
							}
							else if (movie.Subtitles.All(s => s.Type == SubtitleType.SubRip || (s.Duplicate && this.settings.DoNotProcess)))
							{
								args.Value = ResourceImages.GetOk();
							}
							else
							{
								args.Value = ResourceImages.GetPending();
							}

							break;
					}
				}
				else if (row is Subtitle)
				{
					Subtitle subtitle = (Subtitle)this.gridRows[args.RowIndex];

					switch (args.ColumnIndex)
					{
						case 0:
							args.Value = subtitle.File;
							break;
						case 1:
							if (subtitle.FpsFailed || subtitle.Type == SubtitleType.Unknown)
							{
								args.Value = ResourceImages.GetError();
							}
							else if (subtitle.Type == SubtitleType.SubRip)
							{
								args.Value = ResourceImages.GetOk();
							}
							else
							{
								args.Value = ResourceImages.GetPending();
							}

							break;
						case 2:
							args.Value = subtitle.FpsText;
							break;
						case 3:
							args.Value = subtitle.Type;
							break;
						case 4:
							args.Value = subtitle.EncodingName;
							break;
					}
				}
			};
			this.dataGridView.ColumnHeaderMouseClick += this.OnDataGridViewColumnHeaderMouseClick;

			// FileNameColumn

			this.FileNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.FileNameColumn, "FileNameColumn");
			this.FileNameColumn.Name = "FileNameColumn";
			this.FileNameColumn.ReadOnly = true;
			this.FileNameColumn.Resizable = DataGridViewTriState.True;
			this.FileNameColumn.SortMode = DataGridViewColumnSortMode.Programmatic;

			// StateColumn

			this.StateColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
			resources.ApplyResources(this.StateColumn, "StateColumn");
			this.StateColumn.Name = "StateColumn";
			this.StateColumn.ReadOnly = true;
			this.StateColumn.Resizable = DataGridViewTriState.True;
			this.StateColumn.SortMode = DataGridViewColumnSortMode.Automatic;

			// FpsColumn

			this.FpsColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
			resources.ApplyResources(this.FpsColumn, "FpsColumn");
			this.FpsColumn.Name = "FpsColumn";
			this.FpsColumn.ReadOnly = true;
			this.FpsColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

			// TypeColumn

			this.TypeColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
			resources.ApplyResources(this.TypeColumn, "TypeColumn");
			this.TypeColumn.Name = "TypeColumn";
			this.TypeColumn.ReadOnly = true;
			this.TypeColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

			// EncodingColumn

			this.EncodingColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
			resources.ApplyResources(this.EncodingColumn, "EncodingColumn");
			this.EncodingColumn.Name = "EncodingColumn";
			this.EncodingColumn.ReadOnly = true;
			this.EncodingColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

			// MainForm

			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.dataGridView);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.toolStrip);
			this.Name = "MainForm";
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.statusBar.ResumeLayout(false);
			this.statusBar.PerformLayout();
			((ISupportInitialize)(this.dataGridView)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Returns the Product value of the first AssemblyProductAttribute, or an empty string when
		/// the assembly has none; used in the window caption.
		/// </summary>
		internal static String GetProductName()
		{
			Object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);

			if (customAttributes.Length != 0)
			{
				return ((AssemblyProductAttribute)customAttributes[0]).Product;
			}

			return String.Empty;
		}

		internal Boolean IsFirstInstance()
		{
			return this.singleInstance.FirstInstance;
		}

		private String GetApplicationVersion()
		{
			return Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
		}

		/// <summary>
		/// Reads the first GuidAttribute on the assembly; the single-instance manager uses this
		/// value as its key.
		/// </summary>
		private Guid GetApplicationGuid()
		{
			Object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(GuidAttribute), false);

			if (customAttributes.Length != 0)
			{
				return new Guid(((GuidAttribute)customAttributes[0]).Value);
			}

			return Guid.Empty;
		}

		#region Overridden Form Methods

		protected override void OnClosing(CancelEventArgs e)
		{
			// Use a using block so the WaitCursorHelper will
			// be disposed even if we return early.
			using (new WaitCursorHelper(this))
			{
				this.statusLabel.Text = ResourceStrings.GetStopping();
				// Cancellation is only requested here; the workers still have to notice it and
				// finish.
				this.StopProcessors();

				// Do not close the form until Tasks stop else crashes
				// (could have been stoped from status bar while loading)
				while (this.folderSearcher.IsBusy || this.subtitleProcessor.IsBusy)
				{
					// Pumping messages lets the workers' completion callbacks and any pending
					// Invoke from OnProcessorError run. A plain sleep would keep IsBusy true and
					// could block a worker waiting on Invoke.
					Application.DoEvents();
					Thread.Sleep(50);
				}

				// Settings are saved only once both workers have stopped.
				this.SaveSettings();

				base.OnClosing(e);
			}
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			// When minimized last state will be changed
			// So cache last state and restore it later
			if (this.WindowState != FormWindowState.Minimized)
			{
				// Minimizing changes WindowState, so only non-minimized states are cached for
				// OtherInstanceCreated to restore.
				this.oldState = this.WindowState;
			}

			base.OnLayout(levent);
		}

		protected override void OnLoad(EventArgs e)
		{
			// Use a using block so the WaitCursorHelper will
			// be disposed even if we return early.
			using (new WaitCursorHelper(this))
			{
				base.OnLoad(e);

				this.Text = String.Format(Resources.FormCaption, GetProductName(), this.GetApplicationVersion());

				// The logger is created before LoadSettings because LoadSettings logs a read
				// failure through it.
				this.logger = LogManager.GetFileLogger();
				this.logger.Severity = Severity.Verbose;

				// Initialize the processor
				this.processor.ProgressChanged += this.OnProcessorProgressChanged;
				this.processor.Error += this.OnProcessorError;
				this.processor.CriticalError +=
					delegate(Object sender, EventArgs<String> args)
					{
						MessageBox.Show(
							this,
							args.Value,
							this.Text,
							MessageBoxButtons.OK,
							MessageBoxIcon.Warning);
					};

				// Event raised by a second instance
				this.singleInstance.OtherInstanceCreated +=
					delegate(Object sender, OtherInstanceCreatedEventArgs args)
					{
						// Restore form if minimized
						if (this.WindowState == FormWindowState.Minimized)
						{
							this.WindowState = this.oldState;
						}

						// Force activation of the first instance
						this.Activate();
					};

				// Marquee is used when visual styles are available or the OS is XP or later;
				// otherwise the bar falls back to continuous.
				this.statusProgressBar.Style = VisualStyleRenderer.IsSupported || WindowsApiHelper.IsWindowsXpOrGreater()
												? ProgressBarStyle.Marquee
												: ProgressBarStyle.Continuous;

				this.statusBar.Renderer = new ClippingToolStripRenderer();
				this.toolStrip.Renderer = new NonClientAreaToolStripRenderer();

				// The processor itself is initialized later in OnShown, once settings exist.
				this.LoadSettings();
			}
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			try
			{
				// Use a using block so the WaitCursorHelper will
				// be disposed even if we return early.
				using (new WaitCursorHelper(this))
				{
					// Initialization needs the logger and settings set up in OnLoad. If it fails,
					// the message is shown and the folder search still starts.
					this.processor.Initialize(this.logger, this.settings);
				}
			}
			catch (Exception exception)
			{
				MessageBox.Show(
					this,
					exception.Message,
					ResourceStrings.GetWarningCaption(),
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
			}

			this.SearchFolders();
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Rebuilds the virtual grid from gridRows and keeps the selection and scroll position when
		/// they are still in range. For example, if row 7 was selected and gridRows shrinks to 5
		/// rows, no row is reselected.
		/// </summary>
		private void RefreshGrid()
		{
			try
			{
				this.dataGridView.SuspendLayout();

				Int32 originalIndex = -1;
				if (this.dataGridView.Rows.GetRowCount(DataGridViewElementStates.Selected) > 0)
				{
					originalIndex = this.dataGridView.Rows.GetFirstRow(DataGridViewElementStates.Selected);
				}

				Int32 originalScrolledIndex = this.dataGridView.FirstDisplayedScrollingRowIndex;

				Int32 count = this.gridRows.Count;
				// Dropping RowCount to zero before setting it back makes the virtual grid throw
				// away its rows and query every cell again after gridRows has changed.
				this.dataGridView.RowCount = 0;
				this.dataGridView.RowCount = count;

				// Only the narrow data columns are resized; the file name column fills the
				// remaining width.
				this.dataGridView.AutoResizeColumn(this.FpsColumn.Index, DataGridViewAutoSizeColumnMode.DisplayedCells);
				this.dataGridView.AutoResizeColumn(this.TypeColumn.Index, DataGridViewAutoSizeColumnMode.DisplayedCells);
				this.dataGridView.AutoResizeColumn(this.EncodingColumn.Index, DataGridViewAutoSizeColumnMode.DisplayedCells);

				if (originalIndex >= 0 && originalIndex < count)
				{
					// Clear any selected rows
					this.dataGridView.ClearSelection();
					this.dataGridView.Rows[originalIndex].Selected = true;
				}

				if (originalScrolledIndex >= 0 && originalScrolledIndex < count)
				{
					this.dataGridView.FirstDisplayedScrollingRowIndex = originalScrolledIndex;
				}
			}
			finally
			{
				this.dataGridView.ResumeLayout(false);
			}
		}

		/// <summary>
		/// Signals the current token only and returns at once; OnClosing waits for the workers
		/// itself.
		/// </summary>
		private void StopProcessors()
		{
			if (this.cancellationTokenSource != null)
			{
				this.cancellationTokenSource.Cancel();
			}
		}

		private void CollapseAll()
		{
			if (this.movies == null)
			{
				return;
			}

			// Materialised before the loop because the loop changes gridRows.
			IList<Movie> expandedMovies =
				this.gridRows
					.OfType<Movie>()
					.ToList()
					.Where(m => m.Expanded)
					.ToList();

			// Removing a movie's subtitles shifts the indexes of every later row, which is why the
			// snapshot above is taken first.
			foreach (Movie movie in expandedMovies.Where(m => m.Expanded))
			{
				this.RemoveRowsWithParent(movie);
				movie.Expanded = false;
			}
		}

		/// <summary>
		/// Removes each subtitle object from gridRows; a subtitle that isn't listed is skipped
		/// without error.
		/// </summary>
		private void RemoveRowsWithParent(Movie movie)
		{
			foreach (Subtitle subtitle in movie.Subtitles)
			{
				this.gridRows.Remove(subtitle);
			}
		}

		/// <summary>
		/// True means idle: run buttons are enabled, the progress is cleared, workerType is reset,
		/// and either the error drop-down or the ok icon is shown. False means busy: stop is
		/// enabled and the previous messages and drop-down items are cleared.
		/// </summary>
		private void ShowStatusErrorsMenu(Boolean state)
		{
			try
			{
				this.startButton.Enabled = state;
				this.convertButton.Enabled = state;

				this.stopButton.Enabled = !state;

				this.settingsButton.Enabled = state;
				this.statusProgressBar.Visible = !state;

				if (state)
				{
					this.ClearProgress();

					this.statusLabel.Text = String.Empty;

					this.statusProgressBar.Style = ProgressBarStyle.Blocks;

					this.workerType = ProcessingMode.None;

					// Get the info to display
					if (this.logMessages.Count > 0)
					{
						this.statusErrorsDropDownButton.Visible = true;

						ToolStripItemCollection items = this.statusErrorsDropDownButton.DropDownItems;

						// All collected messages are joined one per line into a read-only text box
						// inside the drop-down.
						TextBox textbox = new TextBox
						{
							Multiline = true,
							ScrollBars = ScrollBars.Both,
							WordWrap = false,
							ReadOnly = true,
							Text = String.Join(Environment.NewLine, this.logMessages),
							Dock = DockStyle.Fill
						};

						ToolStripControlHost host = new ToolStripControlHost(textbox);
						// AutoSize is turned off so the host keeps this fixed 350x200 size.
						host.Size = new Size(350, 200);
						host.AutoSize = false;

						items.Add(host);
					}
					else
					{
						this.statusLogInformationLabel.Visible = true;
					}
				}
				else
				{
					this.statusErrorsDropDownButton.Visible = false;
					this.statusLogInformationLabel.Visible = false;

					this.logMessages.Clear();
					this.statusErrorsDropDownButton.DropDownItems.Clear();
				}

				this.Refresh();
			}
			catch (Exception exception)
			{
				this.logger.LogException(exception);
			}
		}

		private void ExpandAll()
		{
			if (this.movies == null)
			{
				return;
			}

			IList<Movie> collapsedMovies =
				this.gridRows
					.OfType<Movie>()
					.ToList()
					.Where(m => !m.Expanded)
					.ToList();

			// Inserting subtitle rows changes gridRows, so the loop walks the snapshot taken
			// above.
			foreach (Movie movie in collapsedMovies.Where(m => !m.Expanded))
			{
				this.AddRowsWithParent(movie);
				movie.Expanded = true;
			}
		}

		/// <summary>
		/// The subtitles are ordered with the same key and comparer as SortFileColumn, so children
		/// follow the current file column direction.
		/// </summary>
		private void AddRowsWithParent(Movie movie)
		{
			SortOrder order = this.FileNameColumn.HeaderCell.SortGlyphDirection;

			IEnumerable<Subtitle> subtitles;

			switch (order)
			{
				case SortOrder.Ascending:
					subtitles = movie.Subtitles.OrderBy(item => item.File.MakeNaturalSortEnumerable(), new EnumerableComparer<object>());
					break;
				case SortOrder.Descending:
					subtitles = movie.Subtitles.OrderByDescending(item => item.File.MakeNaturalSortEnumerable(), new EnumerableComparer<object>());
					break;
				default:
					subtitles = movie.Subtitles;
					break;
			}

			// The movie must already be in gridRows. Its subtitles are inserted directly after
			// it, in the same order as the file name column.
			Int32 position = this.gridRows.IndexOf(movie);
			// For a movie at index 3 with subtitles a and b, they land at 4 and 5, and rows below
			// move down by two.
			foreach (Subtitle subtitle in subtitles)
			{
				position++;

				this.gridRows.Insert(position, subtitle);
			}
		}

		/// <summary>
		/// Flips one movie, rebuilds the grid, and then checks the expand-all button only if every
		/// listed movie is expanded. Setting Checked this way does not run the Click handler.
		/// </summary>
		private void ToggleExpandedState(Movie movie)
		{
			movie.Expanded = !movie.Expanded;

			if (movie.Expanded)
			{
				this.AddRowsWithParent(movie);
			}
			else
			{
				this.RemoveRowsWithParent(movie);
			}

			this.RefreshGrid();

			this.toggleExpandStateButton.Checked = this.gridRows.OfType<Movie>().All(m => m.Expanded);
		}

		private void SortFileColumn()
		{
			SortOrder order = this.FileNameColumn.HeaderCell.SortGlyphDirection;

			// gridRows is rebuilt from scratch on every sort or filter change.
			this.gridRows.Clear();

			if (this.movies == null)
			{
				return;
			}

			// First add the rows to the dataset
			IList<Movie> listedMovies =
				this.movies.Where(
					m => this.toggleSplitStateButton.Checked
						|| (!this.settings.DoNotProcess && m.Subtitles.Any(s => s.Type != SubtitleType.SubRip))
						|| (this.settings.DoNotProcess && m.Subtitles.Any(s => !s.Duplicate && s.Type != SubtitleType.SubRip)))
					.ToList();

			// With no sort glyph, movies keep the set's enumeration order.
			switch (order)
			{
				case SortOrder.Ascending:
					this.gridRows.AddRange(listedMovies.OrderBy(item => item.File.MakeNaturalSortEnumerable(), new EnumerableComparer<object>()));
					break;
				case SortOrder.Descending:
					this.gridRows.AddRange(listedMovies.OrderByDescending(item => item.File.MakeNaturalSortEnumerable(), new EnumerableComparer<object>()));
					break;
				default:
					this.gridRows.AddRange(listedMovies);
					break;
			}

			// Change existing state now
			if (this.toggleExpandStateButton.Checked)
			{
				foreach (Movie movie in listedMovies)
				{
					this.AddRowsWithParent(movie);
					movie.Expanded = true;
				}
			}
			else
			{
				foreach (Movie movie in listedMovies.Where(m => m.Expanded))
				{
					this.AddRowsWithParent(movie);
				}

				this.toggleExpandStateButton.Checked =
					listedMovies.All(m => m.Expanded);
			}
		}

		/// <summary>
		/// A cancelled source stays cancelled, so each run gets a fresh one and the previous one is
		/// disposed.
		/// </summary>
		private void CreateCancellationTokenSource()
		{
			if (this.cancellationTokenSource != null)
			{
				this.cancellationTokenSource.Dispose();
			}

			this.cancellationTokenSource = new CancellationTokenSource();
		}

		#region Folder/Settings Methods

		private void LoadSettings()
		{
			try
			{
				this.settings = Settings.Create();
			}
			catch (Exception exception)
			{
				// Defaults stand in for settings that can't be read.
				this.settings = new Settings();
				// Defaults are used instead of throwing, so startup continues even if the settings
				// can't be read.
				this.logger.LogException(exception);
			}
		}

		private void SaveSettings()
		{
			try
			{
				this.settings.Save();
			}
			catch (Exception exception)
			{
				// A save failure is shown instead of thrown, so closing the form still goes ahead.
				MessageBox.Show(exception.Message, ResourceStrings.GetErrorCaption(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void SearchFolders()
		{
			// workerType is set before the worker starts so that the first progress event is
			// routed to the right worker.
			this.workerType = ProcessingMode.FolderSearcher;

			this.logMessages.Clear();
			this.ShowStatusErrorsMenu(false);

			this.statusProgressBar.Style = VisualStyleRenderer.IsSupported || WindowsApiHelper.IsWindowsXpOrGreater()
											? ProgressBarStyle.Marquee
											: ProgressBarStyle.Continuous;

			this.SetMarqueeProgress();
			// The token source has to exist before RunWorkerAsync because DoWork reads its token.
			this.CreateCancellationTokenSource();
			this.folderSearcher.RunWorkerAsync();
		}

		private void ProcessSubtitles()
		{
			// Backup and destination folders are checked first; if a required one is missing, a
			// warning is shown and nothing starts.
			if (this.settings.Backup)
			{
				if (this.settings.BackupPath == null || !this.settings.BackupPath.IsDirectory)
				{
					MessageBox.Show(this, ResourceStrings.GetBackupFolderMissing(), ResourceStrings.GetWarningCaption(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}

			if (this.settings.Destination)
			{
				if (this.settings.DestinationPath == null || !this.settings.DestinationPath.IsDirectory)
				{
					MessageBox.Show(this, ResourceStrings.GetDestinationFolderMissing(), ResourceStrings.GetWarningCaption(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}

			this.workerType = ProcessingMode.FileProcessor;

			this.logMessages.Clear();
			this.ShowStatusErrorsMenu(false);

			this.SetNormalProgressState();
			this.CreateCancellationTokenSource();
			this.subtitleProcessor.RunWorkerAsync();
		}

		#endregion

		#region Taskbar Methods

		/// <summary>
		/// Taskbar progress is tied to this window's handle; a search shows an indeterminate state
		/// and a conversion shows a value out of 100.
		/// </summary>
		private void ClearProgress()
		{
			TaskBar.Instance.SetProgressState(this.Handle, TaskBarProgressState.None);
		}

		private void SetMarqueeProgress()
		{
			TaskBar.Instance.SetProgressState(this.Handle, TaskBarProgressState.Indeterminate);
		}

		private void SetNormalProgressState()
		{
			TaskBar.Instance.SetProgressState(this.Handle, TaskBarProgressState.Normal);
		}

		private void SetProcessingProgressValue(Int32 percentage)
		{
			TaskBar.Instance.SetProgressValue(this.Handle, percentage, 100);
		}

		#endregion

		#region Event Handlers

		#region BackgroundWorker Event Handlers

		private void OnBackgroundWorkerDoWork(Object sender, DoWorkEventArgs e)
		{
			// NOTE:
			// !!! DO NOT SET UI VALUES HERE !!!
			// Move UI settings to Prepare and Complete

			if (sender == this.folderSearcher)
			{
				try
				{
					// On cancellation the exception is swallowed and e.Result stays null, so the
					// completed handler keeps the previous movie list.
					e.Result = this.processor.ProcessFolders(this.cancellationTokenSource.Token);
				}
				catch (OperationCanceledException)
				{
				}
			}
			else if (sender == this.subtitleProcessor)
			{
				// movies is the same set the UI thread clears and refills when a folder search
				// completes. The buttons are disabled while either worker runs.
				// Only movies with at least one non-SubRip subtitle go to the processor.
				// Exceptions are not caught here; they reach the completed handler as e.Error.
				this.processor.ProcessMovies(
					this.movies.Where(m => m.Subtitles.Any(s => s.Type != SubtitleType.SubRip)),
					this.cancellationTokenSource.Token);
			}
		}

		private void OnBackgroundWorkerProgressChanged(Object sender, System.ComponentModel.ProgressChangedEventArgs e)
		{
			// NOTE:
			// This runs on the UI thread so we can update here but need to be careful
			// with variables used in worker thread, in case it changes value; adjust code below.

			this.statusLabel.Text = e.UserState.ToString();
			this.statusProgressBar.Value = e.ProgressPercentage;

			// The taskbar gets a numeric value only during conversion; a folder search stays
			// indeterminate there.
			if (this.workerType == ProcessingMode.FileProcessor)
			{
				this.SetProcessingProgressValue(e.ProgressPercentage);
			}
		}

		private void OnBackgroundWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
		{
			// NOTE:
			// This runs on the UI thread so we can update here but need to be carefull
			// with variables used in worker thread, in case it changes value; adjust code below.

			if (ReferenceEquals(sender, this.folderSearcher))
			{
				if (e.Error != null)
				{
					MessageBox.Show(this, e.Error.Message, ResourceStrings.GetErrorCaption(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else
				{
					this.logger.LogVerbose(ResourceStrings.GetFolderSearchCompleted());

					if (e.Result != null)
					{
						ISet<Movie> movies = (ISet<Movie>)e.Result;
						// For 3 movies with 2, 1 and 4 subtitles, the counts shown are 3 and 7.
						this.statusLineLabel.Text = String.Format(ResourceStrings.GetMovieAndSubtitleCounts(), movies.Count, movies.Sum(item => item.Subtitles.Count));

						// The first successful search defaults to an ascending sort so the header
						// click handler has a direction to toggle.
						if (this.FileNameColumn.HeaderCell.SortGlyphDirection == SortOrder.None)
						{
							this.FileNameColumn.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
						}

						this.logger.LogVerbose(ResourceStrings.GetReplacingMovies());

						// Remove the previous entries and update to the new listing
						this.movies.Clear();

						this.movies.UnionWith(movies);

						this.logger.LogVerbose(ResourceStrings.GetMoviesListed());

						// Sort (must be after setting movies)
						this.SortFileColumn();

						this.logger.LogVerbose(ResourceStrings.GetMoviesSorted());

						// Show the new rows
						this.RefreshGrid();

						this.logger.LogVerbose(ResourceStrings.GetGridRefreshed());
					}
				}

				this.logger.LogVerbose(ResourceStrings.GetShowingStatusBar());

				// Always show the controls
				this.ShowStatusErrorsMenu(true);

				this.logger.LogVerbose(ResourceStrings.GetStatusBarShown());

				// Errors reported through OnProcessorError during the search trigger one summary
				// warning.
				if (this.logMessages.Count > 0)
				{
					MessageBox.Show(
						this,
						ResourceStrings.GetErrorsHappened(),
						this.Text,
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);
				}
			}
			else if (ReferenceEquals(sender, this.subtitleProcessor))
			{
				if (e.Error != null)
				{
					MessageBox.Show(this, e.Error.Message, ResourceStrings.GetErrorCaption(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}

				// The grid is refreshed even after an error so that subtitles already converted
				// show their new state.
				this.RefreshGrid();

				this.ShowStatusErrorsMenu(true);

				if (this.logMessages.Count > 0)
				{
					MessageBox.Show(this, ResourceStrings.GetErrorsHappened(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		#endregion

		#region Processor Event Handlers

		private void OnProcessorError(Object sender, EventArgs<String> eventArgs)
		{
			// Invoke blocks the worker until the UI thread has recorded the message, so
			// logMessages is changed only on the UI thread.
			this.Invoke((MethodInvoker)delegate
			{
				this.logMessages.Add(eventArgs.Value);
				this.statusLabel.Text = eventArgs.Value;
			});
		}

		private void OnProcessorProgressChanged(Object sender, ZNetCS.Utilities.ProgressChangedEventArgs eventArgs)
		{
			// This comes from a worker thread so report through the running worker

			switch (this.workerType)
			{
				// ReportProgress needs WorkerReportsProgress, which InitializeComponent enables.
				// Events that arrive while workerType is None are dropped.
				case ProcessingMode.FolderSearcher:
					this.folderSearcher.ReportProgress(eventArgs.ProgressPercentage, eventArgs.UserState);

					break;
				case ProcessingMode.FileProcessor:
					this.subtitleProcessor.ReportProgress(eventArgs.ProgressPercentage, eventArgs.UserState);

					break;
			}
		}

		#endregion

		#region ToolStrip Event Handlers

		/// <summary>
		/// Invoked when the one of the ToolStrip buttons have been clicked
		/// </summary>
		/// <param name="sender"><see cref="Object"/></param>
		/// <param name="e"><see cref="EventArgs"/></param>
		private void OnToolbarButtonClick(Object sender, EventArgs e)
		{
			// Check to see which button was clicked and perform
			// the appropriate task
			if (sender == this.convertButton)
			{
				this.ProcessSubtitles();
			}
			else if (sender == this.stopButton)
			{
				this.statusLabel.Text = ResourceStrings.GetStopping();
				this.StopProcessors();
			}
			else if (sender == this.settingsButton)
			{
				using (SettingsForm form = new SettingsForm(this.settings))
				{
					// The old value is kept so the change made in the dialog can be detected
					// afterwards.
					Boolean mediaInfoExe = this.settings.MediaInfoExe;

					form.ShowDialog(this);

					this.SaveSettings();

					// MediaInfo is reinitialized only when MediaInfoExe went from true to false;
					// other changes only trigger a save.
					if (mediaInfoExe != this.settings.MediaInfoExe && !this.settings.MediaInfoExe)
					{
						this.processor.InitializeMediaInfo();
					}
				}
			}
			else if (sender == this.aboutButton)
			{
				using (AboutForm form = new AboutForm())
				{
					form.ShowDialog(this);
				}
			}
			else if (sender == this.startButton)
			{
				this.SearchFolders();
			}
			else if (sender == this.toggleExpandStateButton)
			{
				// The guard makes a nested click during the expand or collapse do nothing.
				if (!this.controlsChangedInternally)
				{
					this.controlsChangedInternally = true;

					using (new WaitCursorHelper(this))
					{
						if (this.toggleExpandStateButton.Checked)
						{
							this.ExpandAll();
						}
						else
						{
							this.CollapseAll();
						}

						this.RefreshGrid();
					}

					this.controlsChangedInternally = false;
				}
			}
			else if (sender == this.toggleSplitStateButton)
			{
				// The split toggle changes which movies pass the filter, so the rows are rebuilt
				// and not just refreshed.
				this.SortFileColumn();
				this.RefreshGrid();
			}
		}

		#endregion

		#region DataGridView Event Handlers

		private void OnDataGridViewCellMouseDoubleClick(Object sender, DataGridViewCellMouseEventArgs e)
		{
			// Only act on the file name column
			if (e.RowIndex < 0 || e.ColumnIndex != this.FileNameColumn.Index)
			{
				return;
			}

			// Make sure the data we want to work with is valid
			if (this.gridRows.Count <= 0 ||
				e.RowIndex > this.gridRows.Count - 1)
			{
				return;
			}

			Object row = this.gridRows[e.RowIndex];

			// Only movie rows expand or collapse; double-clicking a subtitle row does nothing.
			if (!(row is Movie))
			{
				return;
			}

			Movie movie = (Movie)row;

			this.ToggleExpandedState(movie);
		}

		/// <summary>
		/// The default cell is painted first, and then the expander and icon are drawn over the
		/// padding that CellFormatting reserved. For a 22-pixel row, the 10x10 expander sits at
		/// x+5, y+6. A movie icon starts at x+19 (5 + 10 + 4) and a subtitle icon at x+30. Without
		/// visual styles, the expander is a box with a minus for open or a plus for closed, inset 3
		/// pixels.
		/// </summary>
		private void OnDataGridViewCellPaint(Object sender, DataGridViewCellPaintingEventArgs e)
		{
			// Only act when the column is the expander
			if (e.RowIndex < 0 || e.ColumnIndex != this.FileNameColumn.Index)
			{
				return;
			}

			// Make sure the data we want to work with is valid
			if (this.gridRows.Count <= 0 ||
				e.RowIndex > this.gridRows.Count - 1)
			{
				return;
			}

			// Handle the default drawing before we start
			e.Paint(e.CellBounds, e.PaintParts);

			Object row = this.gridRows[e.RowIndex];

			Bitmap image = null;

			if (row is Movie)
			{
				Movie movie = (Movie)this.gridRows[e.RowIndex];

				Rectangle expanderRectangle = new Rectangle(e.CellBounds.X + 5, e.CellBounds.Y + ((e.CellBounds.Height - 1) / 2) - 4, 10, 10);

				image = ResourceImages.GetMovie();

				// The expander button
				if (movie.Expanded)
				{
					if (VisualStyleRenderer.IsSupported)
					{
						VisualStyleRenderer renderer = new VisualStyleRenderer(VisualStyleElement.TreeView.Glyph.Opened);
						renderer.DrawBackground(e.Graphics, expanderRectangle);
					}
					else
					{
						using (Pen p = new Pen(SystemBrushes.ControlDark, 1.0F))
						{
							e.Graphics.DrawRectangle(p, expanderRectangle);

							Int32 middle = (expanderRectangle.Height / 2) + expanderRectangle.Top;
							e.Graphics.DrawLine(p, expanderRectangle.Left + 3, middle, expanderRectangle.Right - 3, middle);
						}
					}
				}
				else
				{
					if (VisualStyleRenderer.IsSupported)
					{
						VisualStyleRenderer renderer = new VisualStyleRenderer(VisualStyleElement.TreeView.Glyph.Closed);
						renderer.DrawBackground(e.Graphics, expanderRectangle);
					}
					else
					{
						using (Pen p = new Pen(SystemBrushes.ControlDark, 1.0F))
						{
							Int32 middleh = (expanderRectangle.Height / 2) + expanderRectangle.Top;
							Int32 middlew = (expanderRectangle.Width / 2) + expanderRectangle.Left;

							e.Graphics.DrawRectangle(p, expanderRectangle);
							e.Graphics.DrawLine(p, expanderRectangle.Left + 3, middleh, expanderRectangle.Right - 3, middleh);
							e.Graphics.DrawLine(p, middlew, expanderRectangle.Top + 3, middlew, expanderRectangle.Bottom - 3);
						}
					}
				}
			}
			else if (row is Subtitle)
			{
				image = ResourceImages.GetSubtitle();
			}

			if (image != null)
			{
				Int32 expanderWidth = row is Movie ? 10 : 0;

				Int32 imageX = row is Movie ? (e.CellBounds.X + 5 + expanderWidth + 4) : (e.CellBounds.X + 30);
				Int32 imageY = e.CellBounds.Y + (Int32)((e.CellBounds.Height - image.Height) / 2.0F);
				Rectangle imageRectangle = new Rectangle(imageX, imageY, image.Width, image.Height);

				e.Graphics.DrawImage(image, imageRectangle);

				image.Dispose();
			}

			// Handled stops the grid from painting the cell again over the custom drawing.
			e.Handled = true;
		}

		private void OnDataGridViewColumnHeaderMouseClick(Object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.ColumnIndex != this.FileNameColumn.Index)
			{
				return;
			}

			SortOrder currentSortOrder = this.FileNameColumn.HeaderCell.SortGlyphDirection;

			// Only Ascending and Descending swap; while the glyph is still None, a header click
			// does nothing.
			switch (currentSortOrder)
			{
				case SortOrder.Ascending:
					this.FileNameColumn.HeaderCell.SortGlyphDirection = SortOrder.Descending;
					this.SortFileColumn();
					this.RefreshGrid();
					break;
				case SortOrder.Descending:
					this.FileNameColumn.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
					this.SortFileColumn();
					this.RefreshGrid();
					break;
			}
		}
		#endregion

		#endregion

		/// <summary>
		/// Identifies the running worker; None means the form is idle.
		/// </summary>
		private enum ProcessingMode
		{
			FolderSearcher = 0,
			FileProcessor = 1,
			None = 2
		}

		#endregion
	}
}
