/*
 * Drives the configuration wizard end to end through its private controls, reached by reflection.
 * The tests cover folder choice, the security-mode step and the database list, adding, editing,
 * deleting, sorting and dragging rows, colour choice, saving and closing. Answering handles modal
 * dialogs with Yes, No or OK, in the order the dialogs open. Tests that save read the files back
 * with Configurator after Run returns, once the wizard has exited.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PelsaVik.ShiftSimulator.Utils.Config.Controls;
using PelsaVik.ShiftSimulator.Utils.Config.Lib;
using Xunit;
using static PelsaVik.ShiftSimulator.Utils.Config.Tests.Wizard;

namespace PelsaVik.ShiftSimulator.Utils.Config.Tests
{
    /// <summary>
    /// The wizard's jobs, driven through the buttons and events of the form that Program.Main
    /// builds, on a copy of the sample install.
    /// </summary>
    public class WizardTests
    {
        /// <summary>
        /// Canned answers for Answering; each one sets the DialogResult of the modal form it is
        /// handed, which closes that form.
        /// </summary>
        private static readonly Action<Form> Yes = Say(DialogResult.Yes);
        private static readonly Action<Form> No = Say(DialogResult.No);
        private static readonly Action<Form> OK = Say(DialogResult.OK);

        /// <summary>
        /// The buttons are fields named by position rather than by job; the tests below show what
        /// each one does on each step, btnSecond serving as Next and, on step three, as Save.
        /// </summary>
        private static Button Next(ConfigUtil form) => Get<Button>(form, "btnSecond");
        private static ListViewEx List(ConfigUtil form) => Get<ListViewEx>(form, "lvDatabases");
        /// <summary>
        /// Reads the first column of each row in display order, which the sorting and dragging
        /// assertions compare.
        /// </summary>
        private static string[] Descriptions(ConfigUtil form) => List(form).Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
        private static bool Shows(ConfigUtil form, string panel) => Get<Panel>(form, panel).Visible;

        /// <summary>
        /// With the folder box already holding the install folder, two Next clicks reach the
        /// database list; the assertion stops the test early if either step refused.
        /// </summary>
        private static void ToStepThree(ConfigUtil form)
        {
            Next(form).PerformClick();
            Next(form).PerformClick();
            Assert.True(Shows(form, "pnConfigurations"));
        }

        /// <summary>
        /// Clears any earlier selection so that the edit, delete and drag handlers see exactly one
        /// selected row.
        /// </summary>
        private static void Select(ConfigUtil form, string description)
        {
            List(form).SelectedItems.Clear();
            List(form).Items.Cast<ListViewItem>().Single(item => item.Text == description).Selected = true;
        }

        /// <summary>
        /// Fills the edit panel for a new row. Setting Text alone does not enable Next, so OnKeyUp
        /// is raised on the database box to let the wizard see all three required fields filled
        /// before Next adds the row.
        /// </summary>
        private static void AddRow(ConfigUtil form, string description)
        {
            Get<Button>(form, "btnFourth").PerformClick();
            Get<TextBox>(form, "txtDatabaseDescription").Text = description;
            Get<TextBox>(form, "txtSQLServerName").Text = "sqlserver09";
            var database = Get<TextBox>(form, "txtDatabaseName");
            database.Text = "ShiftOld";
            Call(database, "OnKeyUp", new KeyEventArgs(Keys.D));
            Next(form).PerformClick();
        }

        /// <summary>
        /// Reads the connections file fresh, so the result reflects only what the wizard actually
        /// saved.
        /// </summary>
        private static string[] SavedDescriptions(string folder) => new Configurator(folder).GetConfigurationList().Select(context => context.DatabaseDescription).ToArray();

        [Fact]
        public void BrowseFillsTheFolderBoxWithTheChosenFolder()
        {
            string folder = CopySample();
            Run(folder, form =>
            {
                var path = Get<TextBox>(form, "txtFolderPath");
                path.Text = Path.Combine(folder, "typed");
                // OK accepts the folder dialog as it opened; the box then holds the install folder
                // rather than the typed subfolder, which does not exist.
                Answering(Get<Button>(form, "btnSelectPath").PerformClick, OK);
                Assert.Equal(folder, path.Text);
            });
        }

        [Fact]
        public void NextWarnsAndStaysOnStepOneForAMissingFolderOrOneWithoutFiles()
        {
            string folder = CopySample();
            string empty = Directory.CreateDirectory(Path.Combine(folder, "empty")).FullName;
            Run(folder, form =>
            {
                var path = Get<TextBox>(form, "txtFolderPath");
                path.Text = Path.Combine(folder, "missing");
                // Each refusal shows one message box, answered with OK; the missing folder is
                // checked first, then the empty one.
                var messages = Answering(Next(form).PerformClick, OK);
                path.Text = empty;
                messages.AddRange(Answering(Next(form).PerformClick, OK));

                Assert.Equal(new[] { "No Directory found!", "Cannot find any configuration file in current directory" }, messages);
                Assert.True(Shows(form, "pnPath"));
            });
        }

        [Fact]
        public void TypedFolderLoadsSecurityModeThenListAddressAndColour()
        {
            string folder = CopySample();
            string start = Directory.CreateDirectory(Path.Combine(folder, "start")).FullName;
            // The start folder becomes the current directory and has no configuration files, yet
            // the box still shows it, so step one fills the box whether or not the folder is
            // valid.
            Run(start, form =>
            {
                var path = Get<TextBox>(form, "txtFolderPath");
                Assert.Equal(start, path.Text);
                path.Text = folder;

                Next(form).PerformClick();
                Assert.True(Shows(form, "pnEncryption"));
                // The sample program file sets Transport as the binding's security mode, and
                // leaving step one shows it in the radio buttons.
                Assert.True(Get<RadioButton>(form, "rbCryptoTransport").Checked);

                Next(form).PerformClick();
                Assert.True(Shows(form, "pnConfigurations"));
                Assert.Equal(new[] { "Archive", "Production", "Training" }, Descriptions(form));
                // The expected address is built from Environment.MachineName, so the check holds
                // on whichever machine runs the tests.
                Assert.Equal(Environment.MachineName + ":8080", Get<TextBox>(form, "txtIIS").Text);
                var color = Get<TextBox>(form, "txtColor");
                // Colour number 3 goes through GetColorIndex to index 2, and Colors[2] is Green,
                // which the box shows as its back colour.
                Assert.Equal("3", color.Text);
                Assert.Equal(Color.Green.ToArgb(), color.BackColor.ToArgb());

                // Another folder, after an unsaved change here, shows its own security mode and
                // none of this folder's databases.
                Get<TextBox>(form, "txtIIS").Text = "simhost:9090";
                // These bare files hold no appSettings, security or connection elements, so
                // Configurator yields None and an empty list for this folder.
                string none = Directory.CreateDirectory(Path.Combine(folder, "none")).FullName;
                File.WriteAllText(Path.Combine(none, Configurator.ProgramConfigFileName), "<configuration />");
                File.WriteAllText(Path.Combine(none, Configurator.ConnectionsFileName), "<connections />");
                // Two Back clicks return from step three to step one without saving, dropping the
                // changed address.
                Get<Button>(form, "btnBack").PerformClick();
                Get<Button>(form, "btnBack").PerformClick();
                path.Text = none;
                Next(form).PerformClick();
                Assert.True(Get<RadioButton>(form, "rbCryptoNone").Checked);
                Next(form).PerformClick();
                // An empty list shows that the list was rebuilt from the newly chosen folder and
                // not kept from the earlier one.
                Assert.Empty(Descriptions(form));
            });
        }

        [Fact]
        public void AddNeedsDescriptionDatabaseAndServer()
        {
            Run(CopySample(), form =>
            {
                ToStepThree(form);
                Get<Button>(form, "btnFourth").PerformClick();
                Assert.True(Shows(form, "pnEditDataContext"));
                // A fresh row starts with Next disabled until the description, the server and the
                // database name are all filled.
                Assert.False(Next(form).Enabled);

                var server = Get<TextBox>(form, "txtSQLServerName");
                var database = Get<TextBox>(form, "txtDatabaseName");
                Get<TextBox>(form, "txtDatabaseDescription").Text = "Reports";
                server.Text = "sqlserver09";
                Call(server, "OnKeyUp", new KeyEventArgs(Keys.D9));
                // The server alone is not enough; Next stays disabled until the database name is
                // typed as well.
                Assert.False(Next(form).Enabled);
                database.Text = "ShiftReports";
                Call(database, "OnKeyUp", new KeyEventArgs(Keys.S));
                Assert.True(Next(form).Enabled);

                Next(form).PerformClick();
                Assert.True(Shows(form, "pnConfigurations"));
                Assert.Contains("Reports", Descriptions(form));

                // The row was added while the list was hidden; its header row is still drawn on
                // screen above the rows, not covered by the list's white background.
                var list = List(form);
                // Pumps messages for about half a second so the panel switch is painted before the
                // screen is read.
                for (int i = 0; i < 10; i++)
                {
                    // Lets the X server show step 3 before the screen is read.
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                // The top 16 pixels of the list's client area, in screen coordinates, are where
                // the header row is drawn.
                Rectangle header = list.RectangleToScreen(new Rectangle(0, 0, list.ClientSize.Width, 16));
                using (var shot = new Bitmap(header.Width, header.Height))
                {
                    using (Graphics graphics = Graphics.FromImage(shot))
                    {
                        graphics.CopyFromScreen(header.Location, Point.Empty, header.Size);
                    }
                    // The middle pixel of that strip must differ from the list's background
                    // colour, so the header has been painted over the background.
                    Assert.NotEqual(list.BackColor.ToArgb(), shot.GetPixel(header.Width / 2, header.Height / 2).ToArgb());
                }
            });
        }

        [Fact]
        public void EditByButtonWritesTheRowAndDoubleClickThenCancelLeavesIt()
        {
            Run(CopySample(), form =>
            {
                ToStepThree(form);
                Select(form, "Production");
                // btnThird opens the selected row in the edit panel with its stored database and
                // failover values.
                Get<Button>(form, "btnThird").PerformClick();
                var database = Get<TextBox>(form, "txtDatabaseName");
                Assert.Equal("ShiftProduction", database.Text);
                Assert.Equal("sqlserver03", Get<TextBox>(form, "txtFailover").Text);
                database.Text = "ShiftLive";
                Next(form).PerformClick();
                // SubItems[2] is the database column, column zero holding the description.
                Assert.Equal("ShiftLive", List(form).Items.Cast<ListViewItem>().Single(item => item.Text == "Production").SubItems[2].Text);

                Select(form, "Training");
                // A double click on the list opens the same editor as btnThird.
                Call(List(form), "OnDoubleClick", EventArgs.Empty);
                Assert.True(Shows(form, "pnEditDataContext"));
                Assert.True(Get<CheckBox>(form, "chkTrusted").Checked);
                database.Text = "Changed";
                // btnFirst on the edit panel discards the edit, so the row keeps its database
                // ShiftTraining.
                Get<Button>(form, "btnFirst").PerformClick();
                Assert.True(Shows(form, "pnConfigurations"));
                Assert.Equal("ShiftTraining", List(form).Items.Cast<ListViewItem>().Single(item => item.Text == "Training").SubItems[2].Text);
            });
        }

        [Fact]
        public void DeleteRemovesTheRowOnlyAfterYes()
        {
            Run(CopySample(), form =>
            {
                ToStepThree(form);
                Select(form, "Training");
                // No leaves the row in place; only the later Yes removes it, and only the selected
                // row.
                Answering(Get<Button>(form, "btnFive").PerformClick, No);
                Assert.Contains("Training", Descriptions(form));
                Answering(Get<Button>(form, "btnFive").PerformClick, Yes);
                Assert.Equal(new[] { "Archive", "Production" }, Descriptions(form));
            });
        }

        [Fact]
        public void ChosenColourNumberComesBackInTheColourBox()
        {
            Run(CopySample(), form =>
            {
                ToStepThree(form);
                Answering(Get<Button>(form, "btnShooseColor").PerformClick, dialog =>
                {
                    // The colour dialog holds one ColorControl per colour in tblColors, numbered 1
                    // to 16 in order, with the current number 3 marked at index 2.
                    var swatches = Get<TableLayoutPanel>(dialog, "tblColors").Controls.Cast<ColorControl>().ToList();
                    Assert.Equal(Enumerable.Range(1, 16), swatches.Select(swatch => swatch.ColorNumber));
                    Assert.True(swatches[2].IsSelected);
                    ((Button)swatches[9].Controls[0]).PerformClick();
                    ((Button)dialog.AcceptButton).PerformClick();
                });
                var color = Get<TextBox>(form, "txtColor");
                // Clicking the tenth swatch and then the accept button returns number 10, and
                // Colors[9] is Red.
                Assert.Equal("10", color.Text);
                Assert.Equal(Color.Red.ToArgb(), color.BackColor.ToArgb());
            });
        }

        [Fact]
        public void ColumnClickSortsNumbersAsNumbersAndASecondClickReverses()
        {
            string folder = CopySample();
            // The file is written before Run, so the wizard loads these three rows.
            File.WriteAllText(Path.Combine(folder, Configurator.ConnectionsFileName),
                "<connections><connection DatabaseDescription='Main' Server='b' Database='x' />" +
                "<connection DatabaseDescription='10' Server='c' Database='y' />" +
                "<connection DatabaseDescription='9' Server='a' Database='z' /></connections>");
            Run(folder, form =>
            {
                ToStepThree(form);
                var list = List(form);
                // On load the list is ordered ascending by description: "9" comes before "10" as
                // numbers, and the non-numeric "Main" comes after both.
                Assert.Equal(new[] { "9", "10", "Main" }, Descriptions(form));

                Call(list, "OnColumnClick", new ColumnClickEventArgs(0));
                // Clicking the column that is already sorted reverses the order, and that column's
                // header shows image 2.
                Assert.Equal(new[] { "Main", "10", "9" }, Descriptions(form));
                Assert.Equal(2, list.Columns[0].ImageIndex);

                Call(list, "OnColumnClick", new ColumnClickEventArgs(1));
                // Column 1 is the server: servers a, b and c give the rows 9, Main, 10; the sorted
                // column then shows image 1 and the others 0.
                Assert.Equal(new[] { "9", "Main", "10" }, Descriptions(form));
                Assert.Equal(new[] { 0, 1, 0 }, list.Columns.Cast<ColumnHeader>().Select(column => column.ImageIndex));
            });
        }

        [Fact]
        public void DraggedRowOrderIsSaved()
        {
            string folder = CopySample();
            Run(folder, form =>
            {
                ToStepThree(form);
                var list = List(form);
                Select(form, "Training");
                // The drop point lies a few pixels inside the first row's bounds, converted to
                // screen coordinates because DragEventArgs carries screen positions.
                Rectangle target = list.Items[0].Bounds;
                Point drop = list.PointToScreen(new Point(target.X + 5, target.Y + 2));
                // A Move drop moves the selected row to the position of the row under the point.
                Call(list, "OnDragDrop", new DragEventArgs(new DataObject("Reorder"), 0, drop.X, drop.Y, DragDropEffects.Move, DragDropEffects.Move));
                Assert.Equal(new[] { "Training", "Archive", "Production" }, Descriptions(form));

                // Next on step three saves, and the result box is answered with OK.
                Answering(Next(form).PerformClick, OK);
            });
            // After the wizard has exited, the order in the file matches the order in the list.
            Assert.Equal(new[] { "Training", "Archive", "Production" }, SavedDescriptions(folder));
        }

        [Fact]
        public void SaveWritesBothFilesAndOpeningAgainShowsThem()
        {
            string folder = CopySample();
            Run(folder, form =>
            {
                Next(form).PerformClick();
                Get<RadioButton>(form, "rbCryptoNone").Checked = true;
                Next(form).PerformClick();
                Get<TextBox>(form, "txtIIS").Text = "simhost:9090";
                // The success text is matched exactly, with its double space.
                var messages = Answering(Next(form).PerformClick, OK);
                Assert.Equal(new[] { "Saving configuration file completed.  Both program configuration file and program connection files .config are saved." }, messages);
            });
            // A second Run on the same folder starts over from step one, so the checked values
            // come from the files on disk, not from the first form.
            Run(folder, form =>
            {
                Next(form).PerformClick();
                Assert.True(Get<RadioButton>(form, "rbCryptoNone").Checked);
                Next(form).PerformClick();
                Assert.Equal("simhost:9090", Get<TextBox>(form, "txtIIS").Text);
                Assert.Equal(new[] { "Archive", "Production", "Training" }, Descriptions(form));
            });
        }

        [Fact]
        public void SaveRefusesDescriptionsEqualAfterTrimAndLowerCaseAndNamesIt()
        {
            string folder = CopySample();
            string saved = File.ReadAllText(Path.Combine(folder, Configurator.ConnectionsFileName));
            Run(folder, form =>
            {
                ToStepThree(form);
                // " ARCHIVE " equals the sample's "Archive" once trimmed and lower-cased.
                AddRow(form, " ARCHIVE ");

                var messages = Answering(Next(form).PerformClick, OK);
                // The single message names the duplicate in its trimmed, lower-case form.
                Assert.Contains("archive", Assert.Single(messages));
            });
            // The refused save leaves the connections file exactly as it was.
            Assert.Equal(saved, File.ReadAllText(Path.Combine(folder, Configurator.ConnectionsFileName)));
        }

        [Fact]
        public void CloseWithUnsavedChangesAsksAndYesSavesThenExits()
        {
            string folder = CopySample();
            Run(folder, form =>
            {
                ToStepThree(form);
                // A refused save keeps the wizard open with the changes.
                AddRow(form, "training");
                // On step three btnFirst asks whether to save (Yes) and then refuses the duplicate
                // "training" with a message (OK), so the form stays open with its changes.
                Answering(Get<Button>(form, "btnFirst").PerformClick, Yes, OK);
                Assert.True(form.Visible);
                Select(form, "training");
                // Removes the duplicate so that the next save can succeed.
                Answering(Get<Button>(form, "btnFive").PerformClick, Yes);

                Select(form, "Archive");
                Answering(Get<Button>(form, "btnFive").PerformClick, Yes);
                // The first box asks to exit; Yes saves, the success box is answered with OK, and
                // the wizard closes.
                var messages = Answering(Get<Button>(form, "btnFirst").PerformClick, Yes, OK);
                Assert.Equal("Exit ShiftSimulator Configuration Utility?", messages[0]);
                Assert.False(form.Visible);
            });
            // The saved list lacks both removed rows and keeps the rest in order.
            Assert.Equal(new[] { "Production", "Training" }, SavedDescriptions(folder));
        }

        [Fact]
        public void BackGoesOneStepBackAndCancelOnStepTwoExits()
        {
            Run(CopySample(), form =>
            {
                ToStepThree(form);
                Select(form, "Training");
                Answering(Get<Button>(form, "btnFive").PerformClick, Yes);
                // Back from step three and then Next on the same folder still lack Training, so
                // the unsaved list is kept rather than reloaded.
                Get<Button>(form, "btnBack").PerformClick();
                Assert.True(Shows(form, "pnEncryption"));
                Next(form).PerformClick();
                Assert.Equal(new[] { "Archive", "Production" }, Descriptions(form));

                Get<Button>(form, "btnBack").PerformClick();
                Get<Button>(form, "btnBack").PerformClick();
                Assert.True(Shows(form, "pnPath"));
                Next(form).PerformClick();
                Assert.True(Shows(form, "pnEncryption"));
                // On step two btnFirst closes the wizard without asking.
                Get<Button>(form, "btnFirst").PerformClick();
                Assert.False(form.Visible);
            });
        }

        [Fact]
        public void UnreadableConfigurationFileIsShownLoggedAndLeadsBackToStepOne()
        {
            string folder = CopySample();
            // An unclosed root element makes the program file unreadable as XML.
            File.WriteAllText(Path.Combine(folder, Configurator.ProgramConfigFileName), "<configuration>");
            string log = Path.Combine(folder, "trace.log");
            // Collects trace output in a file; the test expects the shown message to appear there
            // after "Exception: ".
            var listener = new TextWriterTraceListener(log);
            Trace.Listeners.Add(listener);
            try
            {
                Run(folder, form =>
                {
                    var message = Assert.Single(Answering(Next(form).PerformClick, OK));
                    Assert.True(Shows(form, "pnPath"));
                    // Flushes buffered writes so that the log file holds them before it is read.
                    listener.Flush();
                    Assert.Contains("Exception: " + message, File.ReadAllText(log));
                });
            }
            finally
            {
                // Removing and closing the listener in finally keeps it from capturing output of
                // the tests that run after this one.
                Trace.Listeners.Remove(listener);
                listener.Close();
            }
        }
    }
}
