namespace Calmera.Aweg.Client
{
    partial class ContactDetailForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContactDetailForm));
            this.fullNameLabel = new System.Windows.Forms.Label();
            this.fullNameTextBox = new System.Windows.Forms.TextBox();
            this.number1ChangeButton = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.assistantTelephoneNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.businessTelephoneNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.business2TelephoneNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.businessFaxNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.callbackTelephoneNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.carTelephoneNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.companyMainTelephoneNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.homeTelephoneNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.home2TelephoneNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.homeFaxNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iSDNNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mobileTelephoneNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.otherTelephoneNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.otherFaxNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pagerNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.primaryTelephoneNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.radioTelephoneNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.telexNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tTYTDDTelephoneNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.number1TextBox = new System.Windows.Forms.TextBox();
            this.number2ChangeButton = new System.Windows.Forms.Button();
            this.number2TextBox = new System.Windows.Forms.TextBox();
            this.number3ChangeButton = new System.Windows.Forms.Button();
            this.number3TextBox = new System.Windows.Forms.TextBox();
            this.number4ChangeButton = new System.Windows.Forms.Button();
            this.number4TextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.number1Label = new System.Windows.Forms.Label();
            this.number2Label = new System.Windows.Forms.Label();
            this.number3Label = new System.Windows.Forms.Label();
            this.number4Label = new System.Windows.Forms.Label();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // fullNameLabel
            // 
            resources.ApplyResources(this.fullNameLabel, "fullNameLabel");
            this.fullNameLabel.Name = "fullNameLabel";
            // 
            // fullNameTextBox
            // 
            resources.ApplyResources(this.fullNameTextBox, "fullNameTextBox");
            this.fullNameTextBox.Name = "fullNameTextBox";
            this.fullNameTextBox.TextChanged += new System.EventHandler(this.fullNameTextBox_TextChanged);
            // 
            // number1ChangeButton
            // 
            resources.ApplyResources(this.number1ChangeButton, "number1ChangeButton");
            this.number1ChangeButton.Name = "number1ChangeButton";
            this.number1ChangeButton.UseVisualStyleBackColor = true;
            this.number1ChangeButton.Click += new System.EventHandler(this.button1_Click);
            // 
            // contextMenuStrip1
            // 
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.assistantTelephoneNumberToolStripMenuItem,
            this.businessTelephoneNumberToolStripMenuItem,
            this.business2TelephoneNumberToolStripMenuItem,
            this.businessFaxNumberToolStripMenuItem,
            this.callbackTelephoneNumberToolStripMenuItem,
            this.carTelephoneNumberToolStripMenuItem,
            this.companyMainTelephoneNumberToolStripMenuItem,
            this.homeTelephoneNumberToolStripMenuItem,
            this.home2TelephoneNumberToolStripMenuItem,
            this.homeFaxNumberToolStripMenuItem,
            this.iSDNNumberToolStripMenuItem,
            this.mobileTelephoneNumberToolStripMenuItem,
            this.otherTelephoneNumberToolStripMenuItem,
            this.otherFaxNumberToolStripMenuItem,
            this.pagerNumberToolStripMenuItem,
            this.primaryTelephoneNumberToolStripMenuItem,
            this.radioTelephoneNumberToolStripMenuItem,
            this.telexNumberToolStripMenuItem,
            this.tTYTDDTelephoneNumberToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            this.contextMenuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip1_ItemClicked);
            // 
            // assistantTelephoneNumberToolStripMenuItem
            // 
            resources.ApplyResources(this.assistantTelephoneNumberToolStripMenuItem, "assistantTelephoneNumberToolStripMenuItem");
            this.assistantTelephoneNumberToolStripMenuItem.Name = "assistantTelephoneNumberToolStripMenuItem";
            this.assistantTelephoneNumberToolStripMenuItem.Tag = "AssistantTelephoneNumber";
            // 
            // businessTelephoneNumberToolStripMenuItem
            // 
            resources.ApplyResources(this.businessTelephoneNumberToolStripMenuItem, "businessTelephoneNumberToolStripMenuItem");
            this.businessTelephoneNumberToolStripMenuItem.Name = "businessTelephoneNumberToolStripMenuItem";
            this.businessTelephoneNumberToolStripMenuItem.Tag = "BusinessTelephoneNumber";
            // 
            // business2TelephoneNumberToolStripMenuItem
            // 
            resources.ApplyResources(this.business2TelephoneNumberToolStripMenuItem, "business2TelephoneNumberToolStripMenuItem");
            this.business2TelephoneNumberToolStripMenuItem.Name = "business2TelephoneNumberToolStripMenuItem";
            this.business2TelephoneNumberToolStripMenuItem.Tag = "Business2TelephoneNumber";
            // 
            // businessFaxNumberToolStripMenuItem
            // 
            resources.ApplyResources(this.businessFaxNumberToolStripMenuItem, "businessFaxNumberToolStripMenuItem");
            this.businessFaxNumberToolStripMenuItem.Name = "businessFaxNumberToolStripMenuItem";
            this.businessFaxNumberToolStripMenuItem.Tag = "BusinessFaxNumber";
            // 
            // callbackTelephoneNumberToolStripMenuItem
            // 
            resources.ApplyResources(this.callbackTelephoneNumberToolStripMenuItem, "callbackTelephoneNumberToolStripMenuItem");
            this.callbackTelephoneNumberToolStripMenuItem.Name = "callbackTelephoneNumberToolStripMenuItem";
            this.callbackTelephoneNumberToolStripMenuItem.Tag = "CallbackTelephoneNumber";
            // 
            // carTelephoneNumberToolStripMenuItem
            // 
            resources.ApplyResources(this.carTelephoneNumberToolStripMenuItem, "carTelephoneNumberToolStripMenuItem");
            this.carTelephoneNumberToolStripMenuItem.Name = "carTelephoneNumberToolStripMenuItem";
            this.carTelephoneNumberToolStripMenuItem.Tag = "CarTelephoneNumber";
            // 
            // companyMainTelephoneNumberToolStripMenuItem
            // 
            resources.ApplyResources(this.companyMainTelephoneNumberToolStripMenuItem, "companyMainTelephoneNumberToolStripMenuItem");
            this.companyMainTelephoneNumberToolStripMenuItem.Name = "companyMainTelephoneNumberToolStripMenuItem";
            this.companyMainTelephoneNumberToolStripMenuItem.Tag = "CompanyMainTelephoneNumber";
            // 
            // homeTelephoneNumberToolStripMenuItem
            // 
            resources.ApplyResources(this.homeTelephoneNumberToolStripMenuItem, "homeTelephoneNumberToolStripMenuItem");
            this.homeTelephoneNumberToolStripMenuItem.Name = "homeTelephoneNumberToolStripMenuItem";
            this.homeTelephoneNumberToolStripMenuItem.Tag = "HomeTelephoneNumber";
            // 
            // home2TelephoneNumberToolStripMenuItem
            // 
            resources.ApplyResources(this.home2TelephoneNumberToolStripMenuItem, "home2TelephoneNumberToolStripMenuItem");
            this.home2TelephoneNumberToolStripMenuItem.Name = "home2TelephoneNumberToolStripMenuItem";
            this.home2TelephoneNumberToolStripMenuItem.Tag = "Home2TelephoneNumber";
            // 
            // homeFaxNumberToolStripMenuItem
            // 
            resources.ApplyResources(this.homeFaxNumberToolStripMenuItem, "homeFaxNumberToolStripMenuItem");
            this.homeFaxNumberToolStripMenuItem.Name = "homeFaxNumberToolStripMenuItem";
            this.homeFaxNumberToolStripMenuItem.Tag = "HomeFaxNumber";
            // 
            // iSDNNumberToolStripMenuItem
            // 
            resources.ApplyResources(this.iSDNNumberToolStripMenuItem, "iSDNNumberToolStripMenuItem");
            this.iSDNNumberToolStripMenuItem.Name = "iSDNNumberToolStripMenuItem";
            this.iSDNNumberToolStripMenuItem.Tag = "ISDNNumber";
            // 
            // mobileTelephoneNumberToolStripMenuItem
            // 
            resources.ApplyResources(this.mobileTelephoneNumberToolStripMenuItem, "mobileTelephoneNumberToolStripMenuItem");
            this.mobileTelephoneNumberToolStripMenuItem.Name = "mobileTelephoneNumberToolStripMenuItem";
            this.mobileTelephoneNumberToolStripMenuItem.Tag = "MobileTelephoneNumber";
            // 
            // otherTelephoneNumberToolStripMenuItem
            // 
            resources.ApplyResources(this.otherTelephoneNumberToolStripMenuItem, "otherTelephoneNumberToolStripMenuItem");
            this.otherTelephoneNumberToolStripMenuItem.Name = "otherTelephoneNumberToolStripMenuItem";
            this.otherTelephoneNumberToolStripMenuItem.Tag = "OtherTelephoneNumber";
            // 
            // otherFaxNumberToolStripMenuItem
            // 
            resources.ApplyResources(this.otherFaxNumberToolStripMenuItem, "otherFaxNumberToolStripMenuItem");
            this.otherFaxNumberToolStripMenuItem.Name = "otherFaxNumberToolStripMenuItem";
            this.otherFaxNumberToolStripMenuItem.Tag = "OtherFaxNumber";
            // 
            // pagerNumberToolStripMenuItem
            // 
            resources.ApplyResources(this.pagerNumberToolStripMenuItem, "pagerNumberToolStripMenuItem");
            this.pagerNumberToolStripMenuItem.Name = "pagerNumberToolStripMenuItem";
            this.pagerNumberToolStripMenuItem.Tag = "PagerNumber";
            // 
            // primaryTelephoneNumberToolStripMenuItem
            // 
            resources.ApplyResources(this.primaryTelephoneNumberToolStripMenuItem, "primaryTelephoneNumberToolStripMenuItem");
            this.primaryTelephoneNumberToolStripMenuItem.Name = "primaryTelephoneNumberToolStripMenuItem";
            this.primaryTelephoneNumberToolStripMenuItem.Tag = "PrimaryTelephoneNumber";
            // 
            // radioTelephoneNumberToolStripMenuItem
            // 
            resources.ApplyResources(this.radioTelephoneNumberToolStripMenuItem, "radioTelephoneNumberToolStripMenuItem");
            this.radioTelephoneNumberToolStripMenuItem.Name = "radioTelephoneNumberToolStripMenuItem";
            this.radioTelephoneNumberToolStripMenuItem.Tag = "RadioTelephoneNumber";
            // 
            // telexNumberToolStripMenuItem
            // 
            resources.ApplyResources(this.telexNumberToolStripMenuItem, "telexNumberToolStripMenuItem");
            this.telexNumberToolStripMenuItem.Name = "telexNumberToolStripMenuItem";
            this.telexNumberToolStripMenuItem.Tag = "TelexNumber";
            // 
            // tTYTDDTelephoneNumberToolStripMenuItem
            // 
            resources.ApplyResources(this.tTYTDDTelephoneNumberToolStripMenuItem, "tTYTDDTelephoneNumberToolStripMenuItem");
            this.tTYTDDTelephoneNumberToolStripMenuItem.Name = "tTYTDDTelephoneNumberToolStripMenuItem";
            this.tTYTDDTelephoneNumberToolStripMenuItem.Tag = "TTYTDDTelephoneNumber";
            // 
            // number1TextBox
            // 
            resources.ApplyResources(this.number1TextBox, "number1TextBox");
            this.number1TextBox.Name = "number1TextBox";
            this.number1TextBox.TextChanged += new System.EventHandler(this.numberTextBox_TextChanged);
            // 
            // number2ChangeButton
            // 
            resources.ApplyResources(this.number2ChangeButton, "number2ChangeButton");
            this.number2ChangeButton.Name = "number2ChangeButton";
            this.number2ChangeButton.UseVisualStyleBackColor = true;
            this.number2ChangeButton.Click += new System.EventHandler(this.button1_Click);
            // 
            // number2TextBox
            // 
            resources.ApplyResources(this.number2TextBox, "number2TextBox");
            this.number2TextBox.Name = "number2TextBox";
            this.number2TextBox.TextChanged += new System.EventHandler(this.numberTextBox_TextChanged);
            // 
            // number3ChangeButton
            // 
            resources.ApplyResources(this.number3ChangeButton, "number3ChangeButton");
            this.number3ChangeButton.Name = "number3ChangeButton";
            this.number3ChangeButton.UseVisualStyleBackColor = true;
            this.number3ChangeButton.Click += new System.EventHandler(this.button1_Click);
            // 
            // number3TextBox
            // 
            resources.ApplyResources(this.number3TextBox, "number3TextBox");
            this.number3TextBox.Name = "number3TextBox";
            this.number3TextBox.TextChanged += new System.EventHandler(this.numberTextBox_TextChanged);
            // 
            // number4ChangeButton
            // 
            resources.ApplyResources(this.number4ChangeButton, "number4ChangeButton");
            this.number4ChangeButton.Name = "number4ChangeButton";
            this.number4ChangeButton.UseVisualStyleBackColor = true;
            this.number4ChangeButton.Click += new System.EventHandler(this.button1_Click);
            // 
            // number4TextBox
            // 
            resources.ApplyResources(this.number4TextBox, "number4TextBox");
            this.number4TextBox.Name = "number4TextBox";
            this.number4TextBox.TextChanged += new System.EventHandler(this.numberTextBox_TextChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Name = "label2";
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // saveButton
            // 
            resources.ApplyResources(this.saveButton, "saveButton");
            this.saveButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.saveButton.Name = "saveButton";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // number1Label
            // 
            resources.ApplyResources(this.number1Label, "number1Label");
            this.number1Label.Name = "number1Label";
            // 
            // number2Label
            // 
            resources.ApplyResources(this.number2Label, "number2Label");
            this.number2Label.Name = "number2Label";
            // 
            // number3Label
            // 
            resources.ApplyResources(this.number3Label, "number3Label");
            this.number3Label.Name = "number3Label";
            // 
            // number4Label
            // 
            resources.ApplyResources(this.number4Label, "number4Label");
            this.number4Label.Name = "number4Label";
            // 
            // ContactDetailForm
            // 
            this.AcceptButton = this.saveButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.number1Label);
            this.Controls.Add(this.number2Label);
            this.Controls.Add(this.number3Label);
            this.Controls.Add(this.number4Label);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.number1TextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.number2TextBox);
            this.Controls.Add(this.number3TextBox);
            this.Controls.Add(this.number4TextBox);
            this.Controls.Add(this.number4ChangeButton);
            this.Controls.Add(this.number3ChangeButton);
            this.Controls.Add(this.number2ChangeButton);
            this.Controls.Add(this.number1ChangeButton);
            this.Controls.Add(this.fullNameLabel);
            this.Controls.Add(this.fullNameTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ContactDetailForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ContactDetailForm_FormClosing);
            this.Load += new System.EventHandler(this.ContactDetailForm_Load);
            this.Shown += new System.EventHandler(this.ContactDetailForm_Shown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label fullNameLabel;
        private System.Windows.Forms.TextBox fullNameTextBox;
        private System.Windows.Forms.Button number1ChangeButton;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem assistantTelephoneNumberToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem businessTelephoneNumberToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem business2TelephoneNumberToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem businessFaxNumberToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem callbackTelephoneNumberToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem carTelephoneNumberToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem companyMainTelephoneNumberToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem home2TelephoneNumberToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem homeTelephoneNumberToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem homeFaxNumberToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iSDNNumberToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mobileTelephoneNumberToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem otherTelephoneNumberToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem otherFaxNumberToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pagerNumberToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem primaryTelephoneNumberToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem radioTelephoneNumberToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem telexNumberToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tTYTDDTelephoneNumberToolStripMenuItem;
        private System.Windows.Forms.TextBox number1TextBox;
        private System.Windows.Forms.Button number2ChangeButton;
        private System.Windows.Forms.TextBox number2TextBox;
        private System.Windows.Forms.Button number3ChangeButton;
        private System.Windows.Forms.TextBox number3TextBox;
        private System.Windows.Forms.Button number4ChangeButton;
        private System.Windows.Forms.TextBox number4TextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Label number1Label;
        private System.Windows.Forms.Label number2Label;
        private System.Windows.Forms.Label number3Label;
        private System.Windows.Forms.Label number4Label;
    }
}
