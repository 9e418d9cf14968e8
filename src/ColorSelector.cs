/*
 * Dialog that lays out a grid of numbered color swatches from an array of ARGB values and reports
 * the number of the chosen swatch. The constructor builds one ColorControl per array entry,
 * numbered from 1, and then preselects a number. Each swatch's click event comes back to this
 * form, which keeps only one swatch selected. SelectedColorNumber reads and writes the selection
 * by scanning the grid, and it falls back to 16.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PelsaVik.ShiftSimulator.Utils.Config.Lib;

namespace PelsaVik.ShiftSimulator.Utils.Config
{
    public class ColorSelector : Form
    {
        /// <summary>
        /// Holds ARGB values, where entry k-1 supplies the color for swatch number k.
        /// </summary>
        private readonly int[] _colors;

        private IContainer components;

        private GroupBox groupBox1;

        private Button btnOK;

        private Button btnCancel;

        private TableLayoutPanel tblColors;

        private Label label1;

        public int SelectedColorNumber
        {
            get
            {
                // Returned when no swatch is selected; if several are selected, the last one in
                // control order wins.
                var res = 16;
                if (this.tblColors.Controls != null
                    && this.tblColors.Controls.Count > 0)
                {
                    foreach (var element in this.tblColors.Controls)
                    {
                        if (((ColorControl)element).IsSelected)
                        {
                            res = ((ColorControl)element).ColorNumber;
                        }
                    }
                }
                return res;
            }
            // Selects every swatch whose number equals value and clears the rest, so a value with
            // no matching swatch leaves nothing selected.
            private set
            {
                if (this.tblColors.Controls != null
                    && this.tblColors.Controls.Count > 0)
                {
                    foreach (var element in this.tblColors.Controls)
                    {
                        if (((ColorControl)element).ColorNumber == value)
                        {
                            ((ColorControl)element).IsSelected = true;
                        }
                        else
                        {
                            ((ColorControl)element).IsSelected = false;
                        }
                    }
                }
            }
        }

        public ColorSelector(int selectedColorNumber, int[] colors)
        {
            InitializeComponent();
            this._colors = colors;

            // BackColor serves as a scratch value for each swatch color and is restored after the
            // loop.
            var tempColor = this.BackColor;
            var currentIndex = 1;
            // Cells are filled row by row, so cell (i, j) gets number i * ColumnCount + j + 1.
            // With 4 columns, row 1, column 2 gets number 7 and color _colors[6]. Cells past the
            // end of the array stay empty, but the counter still advances.
            for (int i = 0; i < this.tblColors.RowCount; i++)
                for (int j = 0; j < this.tblColors.ColumnCount; j++)
                {
                    if (this._colors != null && this._colors.Count() >= currentIndex)
                    {
                        this.BackColor = Color.FromArgb(this._colors[currentIndex - 1]);
                        var colorControl = new ColorControl(BackColor, currentIndex.ToString()) 
                        {
                            Dock = DockStyle.Fill
                        };
                        colorControl.ColorSelected += this.ColorControl_ColorSelected;

                        this.tblColors.Controls.Add(colorControl, j, i);
                    }

                    currentIndex++;
                }
            this.BackColor = tempColor;

            // With fewer than 16 colors, the fallback 16 matches no swatch, so nothing starts
            // selected.
            if (!this._colors.IsNullOrEmpty() && this._colors.Count() >= selectedColorNumber)
            {
                this.SelectedColorNumber = selectedColorNumber;
            }
            else
            {
                this.SelectedColorNumber = 16;
            }
        }

        private void ColorControl_ColorSelected(ColorControl sender)
        {
            if (sender != null)
            {
                foreach (Control element in this.tblColors.Controls)
                {
                    if (element is ColorControl)
                    {
                        var colorControl = (element as ColorControl);
                        if (!colorControl.Equals(sender))
                        {
                            colorControl.IsSelected = false;
                        }
                        else
                        {
                            // Setting the number reruns the setter over the whole grid, which
                            // keeps the sender as the only selected swatch.
                            this.SelectedColorNumber =  colorControl.ColorNumber;
                        }
                    }
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and texts come from the form's resources. AcceptButton and CancelButton let Enter
        /// and Escape act as OK and Cancel, and Cancel closes the dialog through its DialogResult
        /// without a click handler.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ColorSelector));
            this.groupBox1 = new GroupBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.tblColors = new TableLayoutPanel();
            this.label1 = new Label();
            this.SuspendLayout();
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.tblColors, "tblColors");
            this.tblColors.Name = "tblColors";
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tblColors);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.Font = PelsaVik.ShiftSimulator.Utils.Config.Properties.Settings.Default.ProActFont;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColorSelector";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
