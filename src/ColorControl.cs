/*
 * Shows one color swatch as a flat button labelled with its number and marks selection in two
 * ways: a thick black button border and a dotted outline drawn in the padding around the button.
 * Clicking the swatch selects it and raises ColorSelected, and the subscriber is left to clear the
 * other swatches.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PelsaVik.ShiftSimulator.Utils.Config
{
    public class ColorControl : UserControl
    {
        private IContainer components;

        private Button btnColor;

        private bool _isSelected;

        public event ColorSelectedDelegate ColorSelected;

        public int ColorNumber
        {
            get
            {
                var colorNumber = 16;
                // TryParse overwrites colorNumber with 0 on failure, so a label that is not an
                // integer yields 0 rather than 16.
                int.TryParse(this.btnColor.Text, out colorNumber);
                return colorNumber;
            }
        }

        public bool IsSelected
        {
            get
            {
                return this._isSelected;
            }
            set
            {
                // The field is set before Refresh so that the repaint draws the dotted outline
                // from the new state.
                this._isSelected = value;
                this.Refresh();
                if (this.btnColor == null) return;
                if (this._isSelected)
                {
                    this.btnColor.FlatAppearance.BorderColor = Color.Black;
                    this.btnColor.FlatAppearance.BorderSize = 5;
                }
                else
                {
                    // ARGB 0 is fully transparent, which hides the thin border.
                    this.btnColor.FlatAppearance.BorderColor = Color.FromArgb(0);
                    this.btnColor.FlatAppearance.BorderSize = 1;
                }
            }
        }

        public ColorControl(Color color, string text)
        {
            InitializeComponent();
            // ColorNumber later returns this label text as the swatch's number.
            this.btnColor.Text = text;
            this.btnColor.BackColor = color;
        }

        private void btnColor_Click(object sender, System.EventArgs e)
        {
            this.IsSelected = true;
            if (this.ColorSelected != null)
            {
                this.ColorSelected(this);
            }
        }

        public delegate void ColorSelectedDelegate(ColorControl sender);

        private void ColorControl_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(
                e.Graphics, 
                this.ClientRectangle,
                this._isSelected ? Color.Black : Color.Transparent, 
                ButtonBorderStyle.Dotted);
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
        /// The button fills the control inside a 5-pixel padding, which leaves a ring where the
        /// Paint handler draws the dotted outline.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnColor = new Button();
            this.SuspendLayout();
            this.btnColor.Dock = DockStyle.Fill;
            this.btnColor.FlatStyle = FlatStyle.Popup;
            this.btnColor.Location = new Point(5, 5);
            this.btnColor.Margin = new Padding(0);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new Size(50, 50);
            this.btnColor.TabIndex = 0;
            this.btnColor.TextImageRelation = TextImageRelation.TextAboveImage;
            this.btnColor.UseCompatibleTextRendering = true;
            this.btnColor.UseVisualStyleBackColor = true;
            this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnColor);
            this.Font = PelsaVik.ShiftSimulator.Utils.Config.Properties.Settings.Default.ProActFont;
            this.Margin = new Padding(0);
            this.Name = "ColorControl";
            this.Padding = new Padding(5);
            this.Size = new Size(60, 60);
            this.Paint += new PaintEventHandler(this.ColorControl_Paint);
            this.ResumeLayout(false);
        }
    }
}
