/*
 * A WinForms wizard that edits the configuration files under a chosen folder through a
 * Configurator. Step First picks the folder. Step Second validates the folder, reads the files
 * into the controls and shows the web service security mode. Step Thrid manages the list of
 * database entries and shared settings, and step Fourth edits one entry. GoNextStep moves between
 * the steps, showing one panel and rebinding the bottom buttons to that step's handlers. Change
 * handlers set IsFormChanged, which drives the "*" in the title and the prompt in Cancel, and
 * Finish turns the list rows back into configuration objects and saves them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Windows.Forms;

using PelsaVik.ShiftSimulator.Utils.Config.Lib;
using PelsaVik.ShiftSimulator.Utils.Config.Properties;

namespace PelsaVik.ShiftSimulator.Utils.Config
{
    public partial class ConfigUtil : Form
    {
        #region Constants.

        /// <summary>
        /// Window title layout: the application title, a space, then "*" while there are unsaved
        /// changes or an empty string otherwise, so an unchanged form shows the title with a
        /// trailing space.
        /// </summary>
        private const string cHeaderTextFormat = "{0} {1}";

        #endregion Constants.

        #region Fileds.

        /// <summary>
        /// Trimmed copy of txtFolderPath, kept current by txtFolderPath_TextChanged; step Second
        /// builds and validates the Configurator from it.
        /// </summary>
        private string _path = string.Empty;
        /// <summary>
        /// True only while FillControlsFromConfigFiles runs; the IsFormChanged setter ignores
        /// writes then, so change events raised by loading values do not mark the form dirty.
        /// </summary>
        private bool _isLoading;
        private bool _isFormChanged;

        /// <summary>
        /// Comparer installed on lvDatabases; lvDatabases_ColumnClick switches its SortColumn and
        /// Order.
        /// </summary>
        private readonly ListViewColumnSorter lvwColumnSorter;

        /// <summary>
        /// Current wizard step; read and written through UtilStep so the title is refreshed on
        /// every move.
        /// </summary>
        private ConfigUtil.Step _utilStep = Step.First;
        /// <summary>
        /// Null until the first arrival at step Second, which creates it, and replaced there when
        /// the chosen folder differs from its ConfigurationDirectoryPath.
        /// </summary>
        private Configurator _configurator;
        /// <summary>
        /// Set by Add and cleared by Edit, CancelEdit and Save; Save uses it to append a new row
        /// instead of overwriting the selected one.
        /// </summary>
        private bool isCreateMode;

        #endregion Fileds.

        #region Constructors.

        public ConfigUtil()
        {
            // Controls must exist before Initialize sets their texts, visibility and button
            // handlers.
            this.InitializeComponent();
            this.Initialize();

            // txtColor shows a 1-based colour number and its back colour is Colors at that number
            // minus one, so index 15 pairs with the text 16; btnShooseColor_Click and
            // FillControlsFromConfigFiles keep the same offset.
            txtColor.BackColor = Color.FromArgb(ContextProperty.Colors[15]);
            txtColor.Text = 16.ToString();

            // Start sorted ascending on the first column, with image 1 of imlSmall as its marker,
            // which is the state lvDatabases_ColumnClick toggles from.
            this.lvwColumnSorter = new ListViewColumnSorter();
            this.lvDatabases.ListViewItemSorter = this.lvwColumnSorter;
            this.lvwColumnSorter.Order = SortOrder.Ascending;
            this.lvwColumnSorter.SortColumn = 0;
            lvDatabases.Columns[this.lvwColumnSorter.SortColumn].ImageIndex = 1;
            this.lvDatabases.Sort();

            // Setting the text raises txtFolderPath_TextChanged, which is what fills _path before
            // the user touches the box.
            txtFolderPath.Text = GetApplicationPath(); // by default...
            if (!string.IsNullOrEmpty(txtFolderPath.Text))
            {
                // The folder dialog then opens at the default path.
                folderBrowserDialog.SelectedPath = txtFolderPath.Text;
            }
            // Only repaints the title here; the flag is already false after Initialize.
            IsFormChanged = false;
        }

        #endregion Constructors.

        #region Handlers.

        /// <summary>
        /// Clicking the sorted column flips its direction; clicking another column sorts it
        /// ascending. Image index 1 marks ascending and 2 descending. For example, two clicks on
        /// column 1 sort it ascending then descending, and a later click on column 0 sorts column 0
        /// ascending again.
        /// </summary>
        private void lvDatabases_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Runs before the marker for the clicked column is set below.
            lvDatabases.ClearSortImagesIntoColumn();

            // Determing if clicked column is already the column that is being sorted.
            if (e.Column == this.lvwColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (this.lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    this.lvwColumnSorter.Order = SortOrder.Descending;
                    this.lvDatabases.Columns[e.Column].ImageIndex = 2;
                }
                else
                {
                    this.lvwColumnSorter.Order = SortOrder.Ascending;
                    this.lvDatabases.Columns[e.Column].ImageIndex = 1;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                this.lvwColumnSorter.SortColumn = e.Column;
                this.lvwColumnSorter.Order = SortOrder.Ascending;
                this.lvDatabases.Columns[e.Column].ImageIndex = 1;
            }

            // Perform the sort with these new sort options.
            this.lvDatabases.ListViewItemSorter = this.lvwColumnSorter;
            // Only the display order changes here; IsFormChanged is not touched.
            this.lvDatabases.Sort();
        }

        #region Configuration events.

        private void btnSelectFolder_Click(object sender, EventArgs e)
        {
            folderBrowserDialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
            folderBrowserDialog.ShowNewFolderButton = true;
            folderBrowserDialog.ShowDialog(this);

            // The dialog result is not checked; whatever SelectedPath holds after closing, when
            // non-empty, goes to the text box, which also updates _path.
            if (!string.IsNullOrEmpty(folderBrowserDialog.SelectedPath))
            {
                txtFolderPath.Text = folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// On the database-list step, unsaved changes prompt to save before exit. The application
        /// exits when the user answers No, or Yes and Finish saves; a refused or failed save keeps
        /// it open.
        /// </summary>
        private void Cancel(object sender, EventArgs e)
        {
            // IsFormChanged is consulted only on step Thrid; from any other step the application
            // exits at once.
            if (_utilStep == Step.Thrid)
            {
                if (IsFormChanged)
                {
                    if (MessageBox.Show(this,
                            string.Format(Resources.IDS_CONFIRM_EXIT, ApplicationTitle),
                            ApplicationTitle,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Finish clears IsFormChanged only when SaveConfiguration reports success,
                        // so a leftover true means the duplicate check refused, the save failed,
                        // or an exception was caught.
                        this.Finish(sender, e);
                        if (IsFormChanged)
                        {
                            return;
                        }
                    }

                    Application.Exit();
                }
                else
                {
                    Application.Exit();
                }
            }
            else
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// Bound to btnSecond on steps First and Second, moving on to steps Second and Thrid.
        /// </summary>
        private void Next(object sender, EventArgs e)
        {
            this.GoNextStep(Direction.Forward);
        }

        /// <summary>
        /// Bound to btnFirst on step Fourth; returns to step Thrid without touching the list.
        /// </summary>
        private void CancelEdit(object sender, EventArgs e)
        {
            isCreateMode = false;
            this.GoNextStep(Direction.Backward);
        }

        /// <summary>
        /// Clears the edit fields and opens step Fourth in create mode, so Save appends a new row.
        /// </summary>
        private void Add(object sender, EventArgs e)
        {
            isCreateMode = true;

            txtDatabaseDescription.Text = string.Empty;
            txtDatabaseName.Text = string.Empty;
            txtSQLServerName.Text = string.Empty;
            txtFailover.Text = string.Empty;
            chkTrusted.Checked = false;

            this.GoNextStep(Direction.Forward);
            // Hooks key checks on the edit fields and runs one check now, which disables OK while
            // the required fields are empty, as they are after the clearing above.
            this.FillValidation(true);
            this.ValidateOnEvent(null, null);
        }

        /// <summary>
        /// btnBack is shown only on steps Second and Thrid.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            this.GoNextStep(Direction.Backward);
        }

        /// <summary>
        /// Copies the selected row into the edit fields and opens step Fourth; without exactly one
        /// selected row nothing happens. Columns map as 0 description, 1 server, 2 database, 3
        /// trusted flag, 4 failover server.
        /// </summary>
        private void Edit(object sender, EventArgs e)
        {
            isCreateMode = false;

            if (lvDatabases.Items.Count > 0 && lvDatabases.SelectedItems.Count == 1)
            {
                ListViewItem listViewItem = lvDatabases.SelectedItems[0];
                txtDatabaseDescription.Text = listViewItem.Text;
                txtSQLServerName.Text = listViewItem.SubItems[1].Text;
                txtDatabaseName.Text = listViewItem.SubItems[2].Text;
                // bool.Parse reads the "True" or "False" written by bool.ToString in Save and
                // FillControlsFromConfigFiles.
                chkTrusted.Checked = bool.Parse(listViewItem.SubItems[3].Text);
                txtFailover.Text = listViewItem.SubItems[4].Text;

                GoNextStep(Direction.Forward);
                this.FillValidation(true);
                this.ValidateOnEvent(null, null);
            }
        }

        /// <summary>
        /// Enables OK on step Fourth only when description, database name and server name are all
        /// non-empty; the text is not trimmed here, so Save rechecks trimmed values before writing.
        /// </summary>
        private void ValidateOnEvent(object sender, KeyEventArgs e)
        {
            btnSecond.Enabled = !string.IsNullOrEmpty(txtDatabaseDescription.Text) &&
                !string.IsNullOrEmpty(txtDatabaseName.Text) &&
                !string.IsNullOrEmpty(txtSQLServerName.Text);
        }

        /// <summary>
        /// true subscribes ValidateOnEvent to KeyUp on the edit fields and the trusted checkbox;
        /// false removes those subscriptions.
        /// </summary>
        private void FillValidation(bool set)
        {
            if (set)
            {
                txtDatabaseDescription.KeyUp += new KeyEventHandler(ValidateOnEvent);
                txtDatabaseName.KeyUp += new KeyEventHandler(ValidateOnEvent);
                txtSQLServerName.KeyUp += new KeyEventHandler(ValidateOnEvent);
                chkTrusted.KeyUp += new KeyEventHandler(ValidateOnEvent);
            }
            else
            {
                txtDatabaseDescription.KeyUp -= new KeyEventHandler(ValidateOnEvent);
                txtDatabaseName.KeyUp -= new KeyEventHandler(ValidateOnEvent);
                txtSQLServerName.KeyUp -= new KeyEventHandler(ValidateOnEvent);
                chkTrusted.KeyUp -= new KeyEventHandler(ValidateOnEvent);
            }
        }

        /// <summary>
        /// Asks before removing the single selected row; the removal reaches the files only when
        /// Finish saves, and it marks the form changed.
        /// </summary>
        private void Delete(object sender, EventArgs e)
        {
            if (lvDatabases.Items.Count > 0 && lvDatabases.SelectedItems.Count == 1)
            {
                string database = lvDatabases.SelectedItems[0].Text;
                string message = string.Format(Resources.IDS_DELETE_CONFIRM, database);

                if (MessageBox.Show(this,
                        message,
                        ApplicationTitle,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    lvDatabases.Items.Remove(lvDatabases.SelectedItems[0]);
                    IsFormChanged = true;
                }
            }
        }

        /// <summary>
        /// Builds configurations from the rows, refuses to save when two descriptions match after
        /// trimming and lower-casing, maps the radio buttons to a WebHttpSecurityMode, and saves
        /// only if something changed. Example: rows "Main" and "MAIN" both become "main", that
        /// group has two entries, "main" is reported and nothing is written.
        /// </summary>
        private void Finish(object sender, EventArgs e)
        {
            try
            {
                List<FilesConfiguration.DatabaseContextConfiguration> configurations = GetDataBasesItems();
                if (!configurations.IsNullOrEmpty())
                {
                    var duplicateDescription = configurations.Select(context => context.DatabaseDescription.Trim().ToLower())
                        .GroupBy(n => n)
                        .Where(duplicate => duplicate.Count() > 1)
                        .Select(duplicate => duplicate.Last()).FirstOrDefault();

                    if (!duplicateDescription.IsNullOrEmpty())
                    {
                        MessageBox.Show(this, string.Format(Resources.IDS_DUPLICATE_ERROR_MESSAGE, duplicateDescription), ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                // Stays None when neither radio button is checked.
                System.ServiceModel.WebHttpSecurityMode wcfServiceMode = System.ServiceModel.WebHttpSecurityMode.None;
                if (rbCryptoNone.Checked)
                {
                    wcfServiceMode = System.ServiceModel.WebHttpSecurityMode.None;
                }
                else if (rbCryptoTransport.Checked)
                {
                    wcfServiceMode = System.ServiceModel.WebHttpSecurityMode.Transport;
                }

                if (IsFormChanged)
                {
                    // Passes the trimmed service address; a true result clears IsFormChanged and
                    // with it the "*" in the title.
                    var result = _configurator.SaveConfiguration(configurations, txtIIS.Text.Trim(), wcfServiceMode, true);
                    IsFormChanged = !result;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown and logged while IsFormChanged keeps its value, so Cancel stays
                // open after a failed save.
                MessageBox.Show(this, ex.Message, ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorHandling.WriteToLogFile(ex);
            }
        }

        /// <summary>
        /// Bound to OK on step Fourth. With all three required fields filled after trimming, it
        /// appends a row in create mode or when the list is empty, otherwise overwrites the
        /// selected row, then returns to step Thrid.
        /// </summary>
        private void Save(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtSQLServerName.Text.Trim()) &&
                !string.IsNullOrEmpty(txtDatabaseDescription.Text.Trim()) &&
                !string.IsNullOrEmpty(txtDatabaseName.Text.Trim()))
            {
                ListViewItem listViewItem = null;
                // An empty list has no selected row to overwrite, so a new row is made even
                // outside create mode.
                if (lvDatabases.Items.Count == 0 || isCreateMode)
                {
                    listViewItem = new ListViewItem(txtDatabaseDescription.Text.Trim()) { UseItemStyleForSubItems = false };
                    listViewItem.SubItems.Add(txtSQLServerName.Text.Trim());
                    listViewItem.SubItems.Add(txtDatabaseName.Text.Trim());
                    listViewItem.SubItems.Add(chkTrusted.Checked.ToString());
                    listViewItem.SubItems.Add(txtFailover.Text.Trim());
                    // New rows carry an identifier in sub-item 5; GetDataBasesItems reads only
                    // sub-items 0 to 4.
                    listViewItem.SubItems.Add(Guid.NewGuid().ToString());
                    listViewItem.Selected = true;
                    lvDatabases.Items.Add(listViewItem);
                }
                else
                {
                    // Relies on the row chosen in Edit still being the selected one.
                    listViewItem = lvDatabases.SelectedItems[0];
                    listViewItem.Text = txtDatabaseDescription.Text.Trim();
                    listViewItem.SubItems[1].Text = txtSQLServerName.Text.Trim();
                    listViewItem.SubItems[2].Text = txtDatabaseName.Text.Trim();
                    listViewItem.SubItems[3].Text = chkTrusted.Checked.ToString();
                    listViewItem.SubItems[4].Text = txtFailover.Text.Trim();
                    listViewItem.Selected = true;
                }

                IsFormChanged = true;
                // isCreateMode is cleared after the step change, and focus then goes to the list.
                GoNextStep(Direction.Backward);
                isCreateMode = false;
                lvDatabases.Select();
            }
        }

        private void txtFolderPath_TextChanged(object sender, EventArgs e)
        {
            // Keeps _path in step with the box, including text set by the folder dialog and the
            // constructor.
            _path = txtFolderPath.Text.Trim();
        }

        private void lvDatabases_DoubleClick(object sender, EventArgs e)
        {
            // A double click opens the same editor as the Edit button, with the same
            // single-selection check.
            this.Edit(this, null);
        }

        /// <summary>
        /// A row dragged to another place changes the order that Finish saves.
        /// </summary>
        private void lvDatabases_DragDrop(object sender, DragEventArgs e)
        {
            IsFormChanged = true;
        }

        /// <summary>
        /// Switching radio buttons raises CheckedChanged on both the newly checked and the
        /// unchecked one; either marks the form changed unless values are being loaded.
        /// </summary>
        private void rbCryptoTransport_CheckedChanged(object sender, EventArgs e)
        {
            IsFormChanged = true;
        }

        private void rbCryptoNone_CheckedChanged(object sender, EventArgs e)
        {
            IsFormChanged = true;
        }

        /// <summary>
        /// Also raised when FillControlsFromConfigFiles fills the box, which _isLoading filters
        /// out.
        /// </summary>
        private void txtIIS_TextChanged(object sender, EventArgs e)
        {
            IsFormChanged = true;
        }

        /// <summary>
        /// Keeps at most eight lines. Example: pasting nine lines keeps the first eight and puts
        /// the caret at the end; assigning Lines raises this handler again, which then finds eight
        /// lines and stops.
        /// </summary>
        private void txtAppMessage_TextChanged(object sender, EventArgs e)
        {
            IsFormChanged = true;
            var lineMax = 8;
            if (txtAppMessage.Lines != null && txtAppMessage.Lines.Count() > lineMax)
            {
                txtAppMessage.Lines = txtAppMessage.Lines.Take(lineMax).ToArray();
                txtAppMessage.SelectionStart = txtAppMessage.Text.Length;
            }
        }

        /// <summary>
        /// Shared CheckedChanged handler; only the bold checkbox also restyles the message box,
        /// rebuilding its font with bold or regular style.
        /// </summary>
        private void chkBox_CheckedChanged(object sender, EventArgs e)
        {
            IsFormChanged = true;
            if (sender != null)
            {
                CheckBox chk = sender as CheckBox;
                if (chk != null)
                {
                    if (chk.Name == chkAppMessageBold.Name)
                    {
                        txtAppMessage.Font = new Font(txtAppMessage.Font, chkAppMessageBold.Checked ? FontStyle.Bold : FontStyle.Regular);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the colour picker at the current 1-based number. Example: text "16" starts it at
        /// 16; choosing 3 shows Colors[2] and the text "3". A number above the palette size is
        /// ignored and nothing changes.
        /// </summary>
        private void btnShooseColor_Click(object sender, EventArgs e)
        {
            int num = 16;
            int.TryParse(txtColor.Text, out num);

            using (var selector = new ColorSelector(num, ContextProperty.Colors))
            {
                if (selector.ShowDialog(this) == DialogResult.OK)
                {
                    if (selector.SelectedColorNumber <= ContextProperty.Colors.Count())
                    {
                        this.txtColor.BackColor = Color.FromArgb(ContextProperty.Colors[selector.SelectedColorNumber - 1]);
                        this.txtColor.Text = selector.SelectedColorNumber.ToString();
                        IsFormChanged = true;
                    }
                }
            }
        }

        private void cmbLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            IsFormChanged = true;
        }

        private void chkAPWindowsAuthentication_CheckedChanged(object sender, EventArgs e)
        {
            IsFormChanged = true;
        }

        private void btnSaveOrder_Click(object sender, EventArgs e)
        {
        }

        #endregion Configuration events.

        #endregion Handlers.

        #region Properties.

        /// <summary>
        /// Writes are ignored while _isLoading, but the title is always redrawn from the stored
        /// value, so the "*" matches what is stored.
        /// </summary>
        private bool IsFormChanged
        {
            get
            {
                return _isFormChanged;
            }
            set
            {
                if (!_isLoading)
                {
                    _isFormChanged = value;
                }
                this.Text = string.Format(cHeaderTextFormat, ApplicationTitle, _isFormChanged ? "*" : string.Empty);
            }
        }
        /// <summary>
        /// Every step change also refreshes the title with the current change marker.
        /// </summary>
        private Step UtilStep
        {
            get
            {
                return _utilStep;
            }

            set
            {
                _utilStep = value;
                this.Text = string.Format(cHeaderTextFormat, ApplicationTitle, IsFormChanged ? "*" : string.Empty);
            }
        }

        /// <summary>
        /// Reads AssemblyDescriptionAttribute from the entry assembly on each use; First throws if
        /// the attribute is missing.
        /// </summary>
        private static string ApplicationTitle => ((AssemblyDescriptionAttribute)Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), true).First()).Description;

        #endregion Properties.

        #region Service methods.

        /// <summary>
        /// Asks a Configurator over the current directory for the install path, falling back to the
        /// current directory when that is null or empty.
        /// </summary>
        private static string GetApplicationPath()
        {
            string result;
            var config = new Configurator(Directory.GetCurrentDirectory());
            result = config.GetInstallPath();

            if (string.IsNullOrEmpty(result))
            {
                result = Directory.GetCurrentDirectory();
            }

            return result;
        }

        /// <summary>
        /// Moves one step, clamps to First through Fourth, removes every handler the buttons can
        /// carry, then shows the panel and binds the buttons for the new step. Removing before
        /// adding keeps each handler bound once, even though Initialize bound some already.
        /// Example: Backward on First gives 0, which is clamped back to First.
        /// </summary>
        private void GoNextStep(Direction direction)
        {
            if (direction == Direction.Forward)
            {
                // Step values run 1 to 4 in order, so adding or subtracting one reaches the
                // neighbouring step.
                UtilStep = UtilStep + 1;
            }
            else
            {
                UtilStep = UtilStep - 1;
            }

            if (UtilStep < Step.First)
            {
                UtilStep = Step.First;
            }
            else
                if (UtilStep > Step.Fourth)
                {
                    UtilStep = Step.Fourth;
                }

            this.btnFirst.Click -= new EventHandler(Cancel);
            this.btnFirst.Click -= new EventHandler(CancelEdit);
            this.btnFirst.Click -= new EventHandler(Finish);

            this.btnSecond.Click -= new EventHandler(Next);
            this.btnSecond.Click -= new EventHandler(Delete);
            this.btnSecond.Click -= new EventHandler(Save);
            this.btnSecond.Click -= new EventHandler(Finish);

            this.btnThird.Click -= new EventHandler(Edit);
            this.btnFourth.Click -= new EventHandler(Add);
            this.btnFive.Click -= new EventHandler(Delete);
            // Undoes a disable left by ValidateOnEvent on step Fourth, since btnSecond serves as
            // Next or Save on the other steps.
            btnSecond.Enabled = true;

            switch (UtilStep)
            {
                // Folder step: Cancel exits, Next validates the folder on the way to step Second.
                case Step.First:
                    {
                        this.btnFirst.Text = "&Cancel";
                        this.btnFirst.Visible = true;
                        this.btnFirst.Click += new EventHandler(Cancel);

                        this.btnSecond.Text = "&Next >";
                        this.btnSecond.Visible = true;
                        this.btnSecond.Click += new EventHandler(Next);

                        this.btnThird.Visible = false;
                        this.btnFourth.Visible = false;
                        this.btnFive.Visible = false;
                        this.btnBack.Visible = false;

                        this.pnPath.Visible = true;
                        this.pnConfigurations.Visible = false;
                        this.pnEditDataContext.Visible = false;
                        this.pnEncryption.Visible = false;

                        this.txtFolderPath.Focus();
                    }

                    break;
                case Step.Second:
                    {
                        // Checking path...
                        string message = string.Empty;
                        // Step Second validates the path and, moving forward, loads the config
                        // files, so Back from step Thrid keeps unsaved edits. On failure it calls
                        // GoNextStep backward and returns early, so the button bindings below are
                        // skipped; the recursive call has already bound the buttons for step First.
                        if (_configurator == null)
                        {
                            this._configurator = new Configurator(this._path);
                        }
                        // IsPathValid fills message with the text shown when the path is rejected.
                        bool resultPath = this._configurator.IsPathValid(this._path, ref message);
                        if (!resultPath)
                        {
                            MessageBox.Show(this,
                                message,
                                ApplicationTitle,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);

                            this.GoNextStep(Direction.Backward);
                            return;
                        }
                        else
                        {
                            // A configurator built for an earlier path is replaced when the folder
                            // changed, with case ignored, so files from the old folder are not
                            // reused, and the old folder's unsaved changes no longer count.
                            if (!string.Equals(this._path, _configurator.ConfigurationDirectoryPath, StringComparison.InvariantCultureIgnoreCase))
                            {
                                this._configurator = new Configurator(this._path);
                                IsFormChanged = false;
                            }

                            // Files are read only when moving forward; a read failure sends the
                            // wizard back to step First.
                            if (direction == Direction.Forward && !FillControlsFromConfigFiles())
                            {
                                this.GoNextStep(Direction.Backward);
                                return;
                            }
                        }

                        this.btnSecond.Text = "&Next >";
                        this.btnSecond.Visible = true;
                        this.btnSecond.Click += new EventHandler(Next);

                        this.btnFirst.Text = "&Cancel";
                        this.btnFirst.Visible = true;
                        this.btnFirst.Click += new EventHandler(Cancel);

                        this.btnBack.Visible = true;
                        this.btnThird.Visible = false;
                        this.btnFourth.Visible = false;
                        this.btnFive.Visible = false;

                        this.pnPath.Visible = false;
                        this.pnConfigurations.Visible = false;
                        this.pnEditDataContext.Visible = false;
                        this.pnEncryption.Visible = true;
                    }

                    break;
                // List step: Save runs Finish, Close runs Cancel with its unsaved-changes prompt,
                // and Edit, Add and Delete act on the list.
                case Step.Thrid:
                    {
                        btnBack.Visible = true;
                        btnSecond.Text = "&Save";
                        btnSecond.Visible = true;
                        btnSecond.Click += new EventHandler(Finish);

                        btnFirst.Text = "&Close";
                        btnFirst.Visible = true;
                        btnFirst.Click += new EventHandler(Cancel);

                        btnThird.Text = "&Edit";
                        btnThird.Visible = true;
                        btnThird.Click += new EventHandler(Edit);

                        btnFourth.Text = "&Add";
                        btnFourth.Visible = true;
                        btnFourth.Click += new EventHandler(Add);

                        btnFive.Text = "&Delete";
                        btnFive.Visible = true;
                        btnFive.Click += new EventHandler(Delete);

                        pnPath.Visible = false;
                        pnConfigurations.Visible = true;
                        pnEncryption.Visible = false;
                        pnEditDataContext.Visible = false;

                        if (txtIIS.Visible)
                        {
                            txtIIS.Focus();
                        }
                        else
                            if (cmbLanguage.CanFocus)
                            {
                                cmbLanguage.Focus();
                            }
                    }

                    break;
                case Step.Fourth:
                    {
                        // Back is hidden while editing; step Fourth is left only through
                        // CancelEdit or Save.
                        this.btnBack.Visible = false;

                        this.btnFirst.Text = "&Cancel";
                        this.btnFirst.Visible = true;
                        this.btnFirst.Click += new EventHandler(CancelEdit);

                        this.btnSecond.Text = "&OK";
                        this.btnSecond.Visible = true;
                        this.btnSecond.Click += new EventHandler(Save);

                        btnThird.Visible = false;
                        btnFourth.Visible = false;
                        btnFive.Visible = false;

                        this.pnPath.Visible = false;
                        this.pnEncryption.Visible = false;
                        this.pnConfigurations.Visible = false;
                        this.pnEditDataContext.Visible = true;
                        this.txtSQLServerName.Focus();
                    }

                    break;
            }
        }

        /// <summary>
        /// Sets localized texts, puts the buttons and panels in the step First layout and binds the
        /// step First handlers plus Edit, Add and Delete, which GoNextStep removes on its first
        /// run. The language list, message box, its bold option, the authentication option and the
        /// save-order button start hidden.
        /// </summary>
        private void Initialize()
        {
            folderBrowserDialog.Description = string.Format(Resources.IDS_SELECT_PATH_DIALOG_CAPT, Resources.IDS_SHIFTSIMULATOR);
            lblWarning.Text = Resources.IDS_COPY_WARNING;
            lblFirstStepDescr.Text = string.Format(Resources.IDS_PROGRAM_DESCR, ApplicationTitle, Resources.IDS_SHIFTSIMULATOR);
            lblPath.Text = string.Format(Resources.IDS_SELECT_PATH, Resources.IDS_SHIFTSIMULATOR);

            var copyright = (AssemblyCopyrightAttribute)Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), true).First();
            lblCopyright.Text = copyright.Copyright;
            // Plain title for now; the IsFormChanged assignment below rewrites it in the
            // title-and-marker format.
            this.Text = ApplicationTitle;
            lblIIS.Text = Resources.IDS_IIS_DESCRIPTION;

            lblListDescription.Text = Resources.IDS_DATABASE_LIST_DESCRIPTION;
            lblSQLServerName.Text = Resources.IDS_SQL_SERVER_NAME_LABEL;
            lblDatabaseDescription.Text = Resources.IDS_DATABASE_DESCR_LABEL;
            lblDatabaseName.Text = Resources.IDS_DATABASE_NAME_LABEL;
            lblColor.Text = Resources.IDS_COLOR_LOGIN_LABEL;
            lblEditDescription.Text = Resources.IDS_EDIT_FORM_DESCRIPTION;
            lblFailover.Text = Resources.IDS_FAILOVER_PARTNER;
            btnFirst.Text = "&Cancel";
            btnSecond.Text = "&Next >";
            btnThird.Text = "&Edit";
            btnFourth.Text = "&Add";
            btnFive.Text = "&Delete";

            btnBack.Visible = false;
            btnFirst.Visible = true;
            btnSecond.Visible = true;
            btnThird.Visible = false;
            btnFourth.Visible = false;
            btnFive.Visible = false;

            btnFirst.Click += new EventHandler(Cancel);
            btnSecond.Click += new EventHandler(Next);
            btnThird.Click += new EventHandler(Edit);
            btnFourth.Click += new EventHandler(Add);
            btnFive.Click += new EventHandler(Delete);

            pnPath.Visible = true;
            pnEncryption.Visible = false;
            pnConfigurations.Visible = false;
            pnEditDataContext.Visible = false;

            txtAppMessage.Visible = false;
            cmbLanguage.Visible = false;
            chkAppMessageBold.Visible = false;
            chkAPWindowsAuthentication.Visible = false;

            btnSaveOrder.Visible = false;

            // Both go through their setters, so the title is redrawn; step First is set without
            // calling GoNextStep.
            IsFormChanged = false;
            UtilStep = Step.First;
        }

        /// <summary>
        /// Reads the service address, database list, colour and security mode from the config files
        /// into the controls. _isLoading stops the change handlers fired here from marking the form
        /// dirty. It returns false and logs on any exception.
        /// </summary>
        private bool FillControlsFromConfigFiles()
        {
            bool result = true;
            try
            {
                _isLoading = true;
                string iisAddress = this._configurator.IISAddress ?? IPAddress.Loopback.ToString();
                if (iisAddress.StartsWith(IPAddress.Loopback.ToString()))
                {
                    this.txtIIS.Text = string.Format("{0}:{1}", Environment.MachineName, this._configurator.GetWebSitePort());
                }
                else
                {
                    this.txtIIS.Text = iisAddress;
                }

                List<FilesConfiguration.DatabaseContextConfiguration> list = this._configurator.GetConfigurationList();
                // Rows are rebuilt from the files each time, replacing whatever the list held.
                lvDatabases.Items.Clear();
                if (!list.IsNullOrEmpty())
                {
                    ListViewItem item = null;
                    foreach (FilesConfiguration.DatabaseContextConfiguration context in list)
                    {
                        item = new ListViewItem(context.DatabaseDescription) { UseItemStyleForSubItems = false };
                        item.SubItems.Add(context.Server);
                        item.SubItems.Add(context.Database);
                        item.SubItems.Add(context.IsTrustedConnection.ToString());
                        item.SubItems.Add(context.FailoverServer);
                        // Loaded rows carry the description again in sub-item 5.
                        item.SubItems.Add(context.DatabaseDescription);

                        lvDatabases.Items.Add(item);
                    }

                    if (lvDatabases.Items.Count > 0)
                    {
                        lvDatabases.Items[0].Selected = true;
                        // The colour comes from the first entry only; GetColorIndex gives a
                        // 0-based index, which is shown plus one.
                        this.txtColor.BackColor = Color.FromArgb(ContextProperty.Colors[Configurator.GetColorIndex(list.First().Color)]);
                        this.txtColor.Text = (Configurator.GetColorIndex(list.First().Color) + 1).ToString();
                    }
                }

                // The security mode from the files is applied only while there are no unsaved
                // changes, so returning to step Second with pending changes leaves the radio
                // buttons as they are.
                if (!IsFormChanged)
                {
                    WebHttpSecurityMode wcfServiceSecurityMode = this._configurator.GetWCFServiceSecurityModeFromWSHttpBinding();
                    if (wcfServiceSecurityMode == System.ServiceModel.WebHttpSecurityMode.None)
                    {
                        rbCryptoNone.Checked = true;
                    }
                    else if (wcfServiceSecurityMode == System.ServiceModel.WebHttpSecurityMode.Transport)
                    {
                        rbCryptoTransport.Checked = true;
                    }
                }
            }
            catch (Exception ex)
            {
                result = false;
                // Returning false makes step Second go back to step First.
                ErrorHandling.LogException(this, ex);
            }
            finally
            {
                // Change tracking is re-enabled even after an exception.
                _isLoading = false;
            }
            return result;
        }

        /// <summary>
        /// Converts each row, in list order, into a configuration; every entry shares the colour
        /// number from txtColor and the authentication checkbox, and DatabaseContext repeats the
        /// description. With no rows it returns an empty list, not null.
        /// </summary>
        private List<FilesConfiguration.DatabaseContextConfiguration> GetDataBasesItems()
        {
            if (lvDatabases.Items != null && lvDatabases.Items.Count > 0)
            {
                int colorNumber = 15;
                // colorNumber is the 1-based number shown in txtColor.
                int.TryParse(txtColor.Text, out colorNumber);
                List<FilesConfiguration.DatabaseContextConfiguration> list = new List<FilesConfiguration.DatabaseContextConfiguration>(lvDatabases.Items.Count);
                foreach (ListViewItem item in lvDatabases.Items)
                {
                    list.Add(new FilesConfiguration.DatabaseContextConfiguration
                    {
                        DatabaseDescription = item.Text,
                        Server = item.SubItems[1].Text,
                        Database = item.SubItems[2].Text,
                        Color = colorNumber,
                        IsTrustedConnection = bool.Parse(item.SubItems[3].Text),
                        FailoverServer = item.SubItems[4].Text,
                        IsActiveDirectoryAuthentication = chkAPWindowsAuthentication.Checked,
                        DatabaseContext = item.Text
                    });
                }
                return list;
            }

            return new List<FilesConfiguration.DatabaseContextConfiguration>();
        }

        #endregion Service methods.

        #region Nested types.

        /// <summary>
        /// Values start at 1 so GoNextStep can step by one and clamp against First and Fourth.
        /// </summary>
        private enum Step
        {
            First = 1,
            Second = 2,
            Thrid = 3,
            Fourth = 4,
        }

        private enum Direction
        {
            Forward,
            Backward
        }

        #endregion Nested types.
    }
}
