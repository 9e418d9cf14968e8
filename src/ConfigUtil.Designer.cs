namespace PelsaVik.ShiftSimulator.Utils.Config
{
    partial class ConfigUtil
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnPath;
        private System.Windows.Forms.GroupBox gbDevider;
        private System.Windows.Forms.Button btnFirst;
        private System.Windows.Forms.Button btnSecond;
        private System.Windows.Forms.Button btnThird;
        private System.Windows.Forms.Button btnFourth;
        private System.Windows.Forms.Label lblCopyright;
        private System.Windows.Forms.Label lblWarning;
        private System.Windows.Forms.Label lblPath;
        private System.Windows.Forms.Label lblFirstStepDescr;
        private System.Windows.Forms.Button btnSelectPath;
        private System.Windows.Forms.TextBox txtFolderPath;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.Panel pnEditDataContext;
        private System.Windows.Forms.TextBox txtSQLServerName;
        private System.Windows.Forms.Label lblSQLServerName;
        private System.Windows.Forms.Label lblEditDescription;
        private System.Windows.Forms.TextBox txtDatabaseDescription;
        private System.Windows.Forms.Label lblDatabaseDescription;
        private System.Windows.Forms.TextBox txtDatabaseName;
        private System.Windows.Forms.Label lblDatabaseName;
        private System.Windows.Forms.Panel pnConfigurations;
        private PelsaVik.ShiftSimulator.Utils.Config.Controls.ListViewEx lvDatabases;
        private System.Windows.Forms.ColumnHeader DatabaseDescription;
        private System.Windows.Forms.ColumnHeader SQLServerName;
        private System.Windows.Forms.ColumnHeader DatabaseName;
        private System.Windows.Forms.Label lblListDescription;
        private System.Windows.Forms.TextBox txtIIS;
        private System.Windows.Forms.Label lblIIS;
        private System.Windows.Forms.Button btnFive;
        private System.Windows.Forms.Panel pnEncryption;
        private System.Windows.Forms.GroupBox gbEncryption;
        private System.Windows.Forms.Label lblSelectEncryptionType;
        private System.Windows.Forms.RadioButton rbCryptoTransport;
        private System.Windows.Forms.RadioButton rbCryptoNone;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.ImageList imlSmall;
        private System.Windows.Forms.Label lblAppMessage;
        private System.Windows.Forms.CheckBox chkAppMessageBold;
        private System.Windows.Forms.RichTextBox txtAppMessage;
        private System.Windows.Forms.CheckBox chkTrusted;
        private System.Windows.Forms.Label lblFailover;
        private System.Windows.Forms.TextBox txtFailover;
        private System.Windows.Forms.ComboBox cmbLanguage;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.CheckBox chkAPWindowsAuthentication;
        private System.Windows.Forms.Button btnSaveOrder;
        private System.Windows.Forms.TextBox txtColor;
        private System.Windows.Forms.Button btnShooseColor;
        private System.Windows.Forms.Label lblColor;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigUtil));
            this.pnPath = new System.Windows.Forms.Panel();
            this.btnSelectPath = new System.Windows.Forms.Button();
            this.txtFolderPath = new System.Windows.Forms.TextBox();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.lblPath = new System.Windows.Forms.Label();
            this.lblFirstStepDescr = new System.Windows.Forms.Label();
            this.lblWarning = new System.Windows.Forms.Label();
            this.gbDevider = new System.Windows.Forms.GroupBox();
            this.btnFirst = new System.Windows.Forms.Button();
            this.btnSecond = new System.Windows.Forms.Button();
            this.btnThird = new System.Windows.Forms.Button();
            this.btnFourth = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.pnEditDataContext = new System.Windows.Forms.Panel();
            this.txtFailover = new System.Windows.Forms.TextBox();
            this.lblFailover = new System.Windows.Forms.Label();
            this.chkTrusted = new System.Windows.Forms.CheckBox();
            this.txtDatabaseDescription = new System.Windows.Forms.TextBox();
            this.lblDatabaseDescription = new System.Windows.Forms.Label();
            this.txtDatabaseName = new System.Windows.Forms.TextBox();
            this.lblDatabaseName = new System.Windows.Forms.Label();
            this.txtSQLServerName = new System.Windows.Forms.TextBox();
            this.lblSQLServerName = new System.Windows.Forms.Label();
            this.lblEditDescription = new System.Windows.Forms.Label();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.pnConfigurations = new System.Windows.Forms.Panel();
            this.txtColor = new System.Windows.Forms.TextBox();
            this.btnShooseColor = new System.Windows.Forms.Button();
            this.lblColor = new System.Windows.Forms.Label();
            this.btnSaveOrder = new System.Windows.Forms.Button();
            this.chkAPWindowsAuthentication = new System.Windows.Forms.CheckBox();
            this.txtAppMessage = new System.Windows.Forms.RichTextBox();
            this.chkAppMessageBold = new System.Windows.Forms.CheckBox();
            this.lblAppMessage = new System.Windows.Forms.Label();
            this.imlSmall = new System.Windows.Forms.ImageList(this.components);
            this.lblListDescription = new System.Windows.Forms.Label();
            this.txtIIS = new System.Windows.Forms.TextBox();
            this.lblIIS = new System.Windows.Forms.Label();
            this.cmbLanguage = new System.Windows.Forms.ComboBox();
            this.btnFive = new System.Windows.Forms.Button();
            this.pnEncryption = new System.Windows.Forms.Panel();
            this.lblSelectEncryptionType = new System.Windows.Forms.Label();
            this.gbEncryption = new System.Windows.Forms.GroupBox();
            this.rbCryptoTransport = new System.Windows.Forms.RadioButton();
            this.rbCryptoNone = new System.Windows.Forms.RadioButton();
            this.btnBack = new System.Windows.Forms.Button();
            this.lvDatabases = new PelsaVik.ShiftSimulator.Utils.Config.Controls.ListViewEx();
            this.DatabaseDescription = new System.Windows.Forms.ColumnHeader();
            this.SQLServerName = new System.Windows.Forms.ColumnHeader();
            this.DatabaseName = new System.Windows.Forms.ColumnHeader();
            this.pnPath.SuspendLayout();
            this.pnEditDataContext.SuspendLayout();
            this.pnConfigurations.SuspendLayout();
            this.pnEncryption.SuspendLayout();
            this.gbEncryption.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnPath
            // 
            this.pnPath.Controls.Add(this.btnSelectPath);
            this.pnPath.Controls.Add(this.txtFolderPath);
            this.pnPath.Controls.Add(this.lblCopyright);
            this.pnPath.Controls.Add(this.lblPath);
            this.pnPath.Controls.Add(this.lblFirstStepDescr);
            this.pnPath.Controls.Add(this.lblWarning);
            resources.ApplyResources(this.pnPath, "pnPath");
            this.pnPath.Name = "pnPath";
            // 
            // btnSelectPath
            // 
            resources.ApplyResources(this.btnSelectPath, "btnSelectPath");
            this.btnSelectPath.Name = "btnSelectPath";
            this.btnSelectPath.UseVisualStyleBackColor = true;
            this.btnSelectPath.Click += new System.EventHandler(this.btnSelectFolder_Click);
            // 
            // txtFolderPath
            // 
            resources.ApplyResources(this.txtFolderPath, "txtFolderPath");
            this.txtFolderPath.Name = "txtFolderPath";
            this.txtFolderPath.TextChanged += new System.EventHandler(this.txtFolderPath_TextChanged);
            // 
            // lblCopyright
            // 
            resources.ApplyResources(this.lblCopyright, "lblCopyright");
            this.lblCopyright.Name = "lblCopyright";
            // 
            // lblPath
            // 
            resources.ApplyResources(this.lblPath, "lblPath");
            this.lblPath.Name = "lblPath";
            // 
            // lblFirstStepDescr
            // 
            resources.ApplyResources(this.lblFirstStepDescr, "lblFirstStepDescr");
            this.lblFirstStepDescr.Name = "lblFirstStepDescr";
            // 
            // lblWarning
            // 
            resources.ApplyResources(this.lblWarning, "lblWarning");
            this.lblWarning.Name = "lblWarning";
            // 
            // gbDevider
            // 
            resources.ApplyResources(this.gbDevider, "gbDevider");
            this.gbDevider.Name = "gbDevider";
            this.gbDevider.TabStop = false;
            // 
            // btnFirst
            // 
            resources.ApplyResources(this.btnFirst, "btnFirst");
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.UseVisualStyleBackColor = true;
            // 
            // btnSecond
            // 
            resources.ApplyResources(this.btnSecond, "btnSecond");
            this.btnSecond.Name = "btnSecond";
            this.btnSecond.UseVisualStyleBackColor = true;
            // 
            // btnThird
            // 
            resources.ApplyResources(this.btnThird, "btnThird");
            this.btnThird.Name = "btnThird";
            this.btnThird.UseVisualStyleBackColor = true;
            // 
            // btnFourth
            // 
            resources.ApplyResources(this.btnFourth, "btnFourth");
            this.btnFourth.Name = "btnFourth";
            this.btnFourth.UseVisualStyleBackColor = true;
            // 
            // pnEditDataContext
            // 
            this.pnEditDataContext.Controls.Add(this.txtFailover);
            this.pnEditDataContext.Controls.Add(this.lblFailover);
            this.pnEditDataContext.Controls.Add(this.chkTrusted);
            this.pnEditDataContext.Controls.Add(this.txtDatabaseDescription);
            this.pnEditDataContext.Controls.Add(this.lblDatabaseDescription);
            this.pnEditDataContext.Controls.Add(this.txtDatabaseName);
            this.pnEditDataContext.Controls.Add(this.lblDatabaseName);
            this.pnEditDataContext.Controls.Add(this.txtSQLServerName);
            this.pnEditDataContext.Controls.Add(this.lblSQLServerName);
            this.pnEditDataContext.Controls.Add(this.lblEditDescription);
            resources.ApplyResources(this.pnEditDataContext, "pnEditDataContext");
            this.pnEditDataContext.Name = "pnEditDataContext";
            // 
            // txtFailover
            // 
            resources.ApplyResources(this.txtFailover, "txtFailover");
            this.txtFailover.Name = "txtFailover";
            // 
            // lblFailover
            // 
            resources.ApplyResources(this.lblFailover, "lblFailover");
            this.lblFailover.Name = "lblFailover";
            // 
            // chkTrusted
            // 
            resources.ApplyResources(this.chkTrusted, "chkTrusted");
            this.chkTrusted.Name = "chkTrusted";
            this.chkTrusted.UseVisualStyleBackColor = true;
            // 
            // txtDatabaseDescription
            // 
            resources.ApplyResources(this.txtDatabaseDescription, "txtDatabaseDescription");
            this.txtDatabaseDescription.Name = "txtDatabaseDescription";
            // 
            // lblDatabaseDescription
            // 
            resources.ApplyResources(this.lblDatabaseDescription, "lblDatabaseDescription");
            this.lblDatabaseDescription.Name = "lblDatabaseDescription";
            // 
            // txtDatabaseName
            // 
            resources.ApplyResources(this.txtDatabaseName, "txtDatabaseName");
            this.txtDatabaseName.Name = "txtDatabaseName";
            // 
            // lblDatabaseName
            // 
            resources.ApplyResources(this.lblDatabaseName, "lblDatabaseName");
            this.lblDatabaseName.Name = "lblDatabaseName";
            // 
            // txtSQLServerName
            // 
            resources.ApplyResources(this.txtSQLServerName, "txtSQLServerName");
            this.txtSQLServerName.Name = "txtSQLServerName";
            // 
            // lblSQLServerName
            // 
            resources.ApplyResources(this.lblSQLServerName, "lblSQLServerName");
            this.lblSQLServerName.Name = "lblSQLServerName";
            // 
            // lblEditDescription
            // 
            resources.ApplyResources(this.lblEditDescription, "lblEditDescription");
            this.lblEditDescription.Name = "lblEditDescription";
            // 
            // lblLanguage
            // 
            resources.ApplyResources(this.lblLanguage, "lblLanguage");
            this.lblLanguage.Name = "lblLanguage";
            // 
            // pnConfigurations
            // 
            this.pnConfigurations.Controls.Add(this.txtColor);
            this.pnConfigurations.Controls.Add(this.btnShooseColor);
            this.pnConfigurations.Controls.Add(this.lblColor);
            this.pnConfigurations.Controls.Add(this.btnSaveOrder);
            this.pnConfigurations.Controls.Add(this.chkAPWindowsAuthentication);
            this.pnConfigurations.Controls.Add(this.txtAppMessage);
            this.pnConfigurations.Controls.Add(this.chkAppMessageBold);
            this.pnConfigurations.Controls.Add(this.lblAppMessage);
            this.pnConfigurations.Controls.Add(this.lvDatabases);
            this.pnConfigurations.Controls.Add(this.lblListDescription);
            this.pnConfigurations.Controls.Add(this.txtIIS);
            this.pnConfigurations.Controls.Add(this.lblIIS);
            this.pnConfigurations.Controls.Add(this.cmbLanguage);
            this.pnConfigurations.Controls.Add(this.lblLanguage);
            resources.ApplyResources(this.pnConfigurations, "pnConfigurations");
            this.pnConfigurations.Name = "pnConfigurations";
            // 
            // txtColor
            // 
            resources.ApplyResources(this.txtColor, "txtColor");
            this.txtColor.Name = "txtColor";
            this.txtColor.ReadOnly = true;
            this.txtColor.TabStop = false;
            // 
            // btnShooseColor
            // 
            resources.ApplyResources(this.btnShooseColor, "btnShooseColor");
            this.btnShooseColor.Name = "btnShooseColor";
            this.btnShooseColor.UseVisualStyleBackColor = true;
            this.btnShooseColor.Click += new System.EventHandler(this.btnShooseColor_Click);
            // 
            // lblColor
            // 
            resources.ApplyResources(this.lblColor, "lblColor");
            this.lblColor.Name = "lblColor";
            // 
            // btnSaveOrder
            // 
            resources.ApplyResources(this.btnSaveOrder, "btnSaveOrder");
            this.btnSaveOrder.Name = "btnSaveOrder";
            this.btnSaveOrder.UseVisualStyleBackColor = true;
            this.btnSaveOrder.Click += new System.EventHandler(this.btnSaveOrder_Click);
            // 
            // chkAPWindowsAuthentication
            // 
            resources.ApplyResources(this.chkAPWindowsAuthentication, "chkAPWindowsAuthentication");
            this.chkAPWindowsAuthentication.Name = "chkAPWindowsAuthentication";
            this.chkAPWindowsAuthentication.UseVisualStyleBackColor = true;
            this.chkAPWindowsAuthentication.CheckedChanged += new System.EventHandler(this.chkAPWindowsAuthentication_CheckedChanged);
            // 
            // txtAppMessage
            // 
            resources.ApplyResources(this.txtAppMessage, "txtAppMessage");
            this.txtAppMessage.Name = "txtAppMessage";
            this.txtAppMessage.TextChanged += new System.EventHandler(this.txtAppMessage_TextChanged);
            // 
            // chkAppMessageBold
            // 
            resources.ApplyResources(this.chkAppMessageBold, "chkAppMessageBold");
            this.chkAppMessageBold.Name = "chkAppMessageBold";
            this.chkAppMessageBold.UseVisualStyleBackColor = true;
            this.chkAppMessageBold.CheckedChanged += new System.EventHandler(this.chkBox_CheckedChanged);
            // 
            // lblAppMessage
            // 
            resources.ApplyResources(this.lblAppMessage, "lblAppMessage");
            this.lblAppMessage.Name = "lblAppMessage";
            // 
            // imlSmall
            // 
            this.imlSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlSmall.ImageStream")));
            this.imlSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.imlSmall.Images.SetKeyName(0, "blank.png");
            this.imlSmall.Images.SetKeyName(1, "14_layer_raiselayer_4201.png");
            this.imlSmall.Images.SetKeyName(2, "14_layer_lowerlayer_5098.png");
            // 
            // lblListDescription
            // 
            resources.ApplyResources(this.lblListDescription, "lblListDescription");
            this.lblListDescription.Name = "lblListDescription";
            // 
            // txtIIS
            // 
            resources.ApplyResources(this.txtIIS, "txtIIS");
            this.txtIIS.Name = "txtIIS";
            this.txtIIS.TextChanged += new System.EventHandler(this.txtIIS_TextChanged);
            // 
            // lblIIS
            // 
            resources.ApplyResources(this.lblIIS, "lblIIS");
            this.lblIIS.Name = "lblIIS";
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLanguage.FormattingEnabled = true;
            resources.ApplyResources(this.cmbLanguage, "cmbLanguage");
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.SelectedIndexChanged += new System.EventHandler(this.cmbLanguage_SelectedIndexChanged);
            // 
            // btnFive
            // 
            resources.ApplyResources(this.btnFive, "btnFive");
            this.btnFive.Name = "btnFive";
            this.btnFive.UseVisualStyleBackColor = true;
            // 
            // pnEncryption
            // 
            this.pnEncryption.Controls.Add(this.lblSelectEncryptionType);
            this.pnEncryption.Controls.Add(this.gbEncryption);
            resources.ApplyResources(this.pnEncryption, "pnEncryption");
            this.pnEncryption.Name = "pnEncryption";
            // 
            // lblSelectEncryptionType
            // 
            resources.ApplyResources(this.lblSelectEncryptionType, "lblSelectEncryptionType");
            this.lblSelectEncryptionType.Name = "lblSelectEncryptionType";
            // 
            // gbEncryption
            // 
            this.gbEncryption.Controls.Add(this.rbCryptoTransport);
            this.gbEncryption.Controls.Add(this.rbCryptoNone);
            resources.ApplyResources(this.gbEncryption, "gbEncryption");
            this.gbEncryption.Name = "gbEncryption";
            this.gbEncryption.TabStop = false;
            // 
            // rbCryptoTransport
            // 
            resources.ApplyResources(this.rbCryptoTransport, "rbCryptoTransport");
            this.rbCryptoTransport.Name = "rbCryptoTransport";
            this.rbCryptoTransport.UseVisualStyleBackColor = true;
            this.rbCryptoTransport.CheckedChanged += new System.EventHandler(this.rbCryptoTransport_CheckedChanged);
            // 
            // rbCryptoNone
            // 
            resources.ApplyResources(this.rbCryptoNone, "rbCryptoNone");
            this.rbCryptoNone.Checked = true;
            this.rbCryptoNone.Name = "rbCryptoNone";
            this.rbCryptoNone.TabStop = true;
            this.rbCryptoNone.UseVisualStyleBackColor = true;
            this.rbCryptoNone.CheckedChanged += new System.EventHandler(this.rbCryptoNone_CheckedChanged);
            // 
            // btnBack
            // 
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.Name = "btnBack";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // lvDatabases
            // 
            this.lvDatabases.AllowDrop = true;
            this.lvDatabases.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.DatabaseDescription,
            this.SQLServerName,
            this.DatabaseName});
            this.lvDatabases.FullRowSelect = true;
            this.lvDatabases.HideSelection = false;
            this.lvDatabases.IsAllowRowReorder = true;
            resources.ApplyResources(this.lvDatabases, "lvDatabases");
            this.lvDatabases.MultiSelect = false;
            this.lvDatabases.Name = "lvDatabases";
            this.lvDatabases.OwnerDraw = true;
            this.lvDatabases.ShowGroups = false;
            this.lvDatabases.SmallImageList = this.imlSmall;
            this.lvDatabases.UseCompatibleStateImageBehavior = false;
            this.lvDatabases.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvDatabases_ColumnClick);
            this.lvDatabases.DoubleClick += new System.EventHandler(this.lvDatabases_DoubleClick);
            this.lvDatabases.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvDatabases_DragDrop);
            // 
            // DatabaseDescription
            // 
            resources.ApplyResources(this.DatabaseDescription, "DatabaseDescription");
            // 
            // SQLServerName
            // 
            resources.ApplyResources(this.SQLServerName, "SQLServerName");
            // 
            // DatabaseName
            // 
            resources.ApplyResources(this.DatabaseName, "DatabaseName");
            // 
            // ConfigUtil
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnFive);
            this.Controls.Add(this.btnFourth);
            this.Controls.Add(this.btnThird);
            this.Controls.Add(this.btnSecond);
            this.Controls.Add(this.btnFirst);
            this.Controls.Add(this.gbDevider);
            this.Controls.Add(this.pnEditDataContext);
            this.Controls.Add(this.pnPath);
            this.Controls.Add(this.pnEncryption);
            this.Controls.Add(this.pnConfigurations);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigUtil";
            this.pnPath.ResumeLayout(false);
            this.pnPath.PerformLayout();
            this.pnEditDataContext.ResumeLayout(false);
            this.pnEditDataContext.PerformLayout();
            this.pnConfigurations.ResumeLayout(false);
            this.pnConfigurations.PerformLayout();
            this.pnEncryption.ResumeLayout(false);
            this.pnEncryption.PerformLayout();
            this.gbEncryption.ResumeLayout(false);
            this.gbEncryption.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
