/*
 * Builds the main window: four service panels stacked at one spot, logon controls, timers and
 * menus, all bound to one CellData set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using System.Resources;
using System.Threading;

using Version2_0.Components;

namespace Version2_0
{
    public partial class frmMain : System.Windows.Forms.Form
    {

        /// <summary>
        /// Layout stays suspended until every size and anchor is set, so anchoring is applied once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMain));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.timerReconnect = new System.Windows.Forms.Timer(this.components);
            this.picLED = new System.Windows.Forms.PictureBox();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.mnuChangeStatusOnline = new System.Windows.Forms.MenuItem();
            this.mnuChangeStatusBusy = new System.Windows.Forms.MenuItem();
            this.mnuChangeStatusInvisible = new System.Windows.Forms.MenuItem();
            this.pnlPhone2Phone = new System.Windows.Forms.Panel();
            this.butDisconnectPhone2PhoneCalls = new Version2_0.Components.ZButton(this.components);
            this.lstCurrentPhone2PhoneCalls = new System.Windows.Forms.ListBox();
            this.cellData1 = new CellData();
            this.butRefreshCurrentPhone2PhoneCalls = new Version2_0.Components.ZButton(this.components);
            this.butInitiatePhone2Phone = new Version2_0.Components.ZButton(this.components);
            this.label100 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cboPhone2PhonePIN = new System.Windows.Forms.ComboBox();
            this.cboPhone2PhoneFrom = new System.Windows.Forms.ComboBox();
            this.txtPhone2PhoneTO = new Version2_0.Components.ZTextBox(this.components);
            this.lblPhone2PhonePINBalance = new System.Windows.Forms.Label();
            this.butRechargePhone2Phone = new Version2_0.Components.ZLatch(this.components);
            this.pnlPC2Phone = new System.Windows.Forms.Panel();
            this.lblPC2PhoneDesc = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.pnlPC2Phone_Make = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.cboPC2PhonePIN = new System.Windows.Forms.ComboBox();
            this.txtPCPhoneBalance = new System.Windows.Forms.Label();
            this.butRechargePC2Phone = new Version2_0.Components.ZLatch(this.components);
            this.butPC2PhoneCall = new Version2_0.Components.ZButton(this.components);
            this.txtPC2PhoneTo = new Version2_0.Components.ZTextBox(this.components);
            this.pnlPC2Phone_Talking = new System.Windows.Forms.Panel();
            this.lblShowKeypad = new System.Windows.Forms.LinkLabel();
            this.lblKeypadmsg = new System.Windows.Forms.Label();
            this.keyPad1 = new Version2_0.Components.KeyPad();
            this.zButton1 = new Version2_0.Components.ZButton(this.components);
            this.zButton2 = new Version2_0.Components.ZButton(this.components);
            this.zButton3 = new Version2_0.Components.ZButton(this.components);
            this.zButton4 = new Version2_0.Components.ZButton(this.components);
            this.zButton5 = new Version2_0.Components.ZButton(this.components);
            this.zButton6 = new Version2_0.Components.ZButton(this.components);
            this.zButton7 = new Version2_0.Components.ZButton(this.components);
            this.zButton8 = new Version2_0.Components.ZButton(this.components);
            this.zButton9 = new Version2_0.Components.ZButton(this.components);
            this.zButton10 = new Version2_0.Components.ZButton(this.components);
            this.zButton11 = new Version2_0.Components.ZButton(this.components);
            this.zButton12 = new Version2_0.Components.ZButton(this.components);
            this.zButton13 = new Version2_0.Components.ZButton(this.components);
            this.zButton14 = new Version2_0.Components.ZButton(this.components);
            this.zButton15 = new Version2_0.Components.ZButton(this.components);
            this.zButton16 = new Version2_0.Components.ZButton(this.components);
            this.zButton17 = new Version2_0.Components.ZButton(this.components);
            this.zButton18 = new Version2_0.Components.ZButton(this.components);
            this.zButton19 = new Version2_0.Components.ZButton(this.components);
            this.zButton20 = new Version2_0.Components.ZButton(this.components);
            this.zButton21 = new Version2_0.Components.ZButton(this.components);
            this.zButton22 = new Version2_0.Components.ZButton(this.components);
            this.zButton23 = new Version2_0.Components.ZButton(this.components);
            this.zButton24 = new Version2_0.Components.ZButton(this.components);
            this.butPC2PhoneHangup = new Version2_0.Components.ZButton(this.components);
            this.txtPC2PhoneTalkingTo = new Version2_0.Components.ZTextBox(this.components);
            this.pnlPC2PC = new System.Windows.Forms.Panel();
            this.lblPC2PCDesc = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.pnlPC2PC_Make = new System.Windows.Forms.Panel();
            this.butClearMissedCalls = new Version2_0.Components.ZButton(this.components);
            this.lblMissedCalls = new System.Windows.Forms.Label();
            this.lstMissedCalls = new System.Windows.Forms.ListBox();
            this.dataView1 = new System.Data.DataView();
            this.butPC2PC_Call = new Version2_0.Components.ZButton(this.components);
            this.txtPC2PCTo = new Version2_0.Components.ZTextBox(this.components);
            this.pnlPC2PC_Conference = new System.Windows.Forms.Panel();
            this.lstConference = new System.Windows.Forms.ListBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.butPC2PC_LeaveConference = new Version2_0.Components.ZButton(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.butPC2PC_InviteToConference = new Version2_0.Components.ZLatch(this.components);
            this.txtPC2PC_InviteToConference = new Version2_0.Components.ZTextBox(this.components);
            this.pnlPC2PC_Calling = new System.Windows.Forms.Panel();
            this.butPC2PC_Cancel = new Version2_0.Components.ZButton(this.components);
            this.txtPC2PC_Calling = new Version2_0.Components.ZTextBox(this.components);
            this.pnlPC2PC_Talking = new System.Windows.Forms.Panel();
            this.butPC2PC_CreateConference = new Version2_0.Components.ZButton(this.components);
            this.butPC2PC_Hangup = new Version2_0.Components.ZButton(this.components);
            this.txtPC2PC_TalkingTo = new Version2_0.Components.ZTextBox(this.components);
            this.pnlPC2PC_Incomming = new System.Windows.Forms.Panel();
            this.butPC2PC_Answer = new Version2_0.Components.ZButton(this.components);
            this.butPC2PC_DontAnswer = new Version2_0.Components.ZButton(this.components);
            this.txtPC2PC_Incomming = new Version2_0.Components.ZTextBox(this.components);
            this.pnlSMS = new System.Windows.Forms.Panel();
            this.butSMSHistory = new Version2_0.Components.ZButton(this.components);
            this.cboSMSFrom = new System.Windows.Forms.ComboBox();
            this.butSMSSend = new Version2_0.Components.ZButton(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtSMSMsg = new System.Windows.Forms.TextBox();
            this.cboSMSPIN = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtSMSTo = new Version2_0.Components.ZTextBox(this.components);
            this.butRechargeSMS = new Version2_0.Components.ZLatch(this.components);
            this.lblSMSPINBalance = new System.Windows.Forms.Label();
            this.lblSMSSize = new System.Windows.Forms.Label();
            this.timerRinger = new System.Windows.Forms.Timer(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtSecret = new System.Windows.Forms.TextBox();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.timerFlashWindow = new System.Windows.Forms.Timer(this.components);
            this.butOptions = new Version2_0.Components.ZLatch(this.components);
            this.butLogout = new Version2_0.Components.ZLatch(this.components);
            this.zTabPhone2Phone = new Version2_0.Components.ZTab(this.components);
            this.zTabPC2Phone = new Version2_0.Components.ZTab(this.components);
            this.zTabPC2PC = new Version2_0.Components.ZTab(this.components);
            this.zTabSMS = new Version2_0.Components.ZTab(this.components);
            this.butAddContact = new Version2_0.Components.ZNavButton(this.components);
            this.butEditContact = new Version2_0.Components.ZNavButton(this.components);
            this.butRemoveContact = new Version2_0.Components.ZNavButton(this.components);
            this.zNavButton1 = new Version2_0.Components.ZNavButton(this.components);
            this.zNavButton2 = new Version2_0.Components.ZNavButton(this.components);
            this.notifyIconMain = new System.Windows.Forms.NotifyIcon(this.components);
            this.cmNotifyIconMain = new System.Windows.Forms.ContextMenu();
            this.mnuShow = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.mnuOptions = new System.Windows.Forms.MenuItem();
            this.mnuLogout = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.mnuQuit = new System.Windows.Forms.MenuItem();
            this.cmOptions = new System.Windows.Forms.ContextMenu();
            this.mnuGeneralOptions = new System.Windows.Forms.MenuItem();
            this.mnuSecurityOptions = new System.Windows.Forms.MenuItem();
            this.txtPassword = new Version2_0.Components.ZTextBox(this.components);
            this.txtUsername = new Version2_0.Components.ZTextBox(this.components);
            this.linkSignup = new System.Windows.Forms.LinkLabel();
            this.butLogon = new Version2_0.Components.ZButton(this.components);
            this.chkSavePassword = new ZCheckBox(this.components);
            this.lblSystemMessages = new System.Windows.Forms.Label();
            this.chkAutoLogon = new ZCheckBox(this.components);
            this.txtSystemMessages = new Version2_0.Components.ZTextBox(this.components);
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.tmrRefreshData = new System.Windows.Forms.Timer(this.components);
            this.picExpander = new System.Windows.Forms.PictureBox();
            this.dvCallList = new System.Data.DataView();
            this.pnlPhone2Phone.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cellData1)).BeginInit();
            this.pnlPC2Phone.SuspendLayout();
            this.pnlPC2Phone_Make.SuspendLayout();
            this.pnlPC2Phone_Talking.SuspendLayout();
            this.keyPad1.SuspendLayout();
            this.pnlPC2PC.SuspendLayout();
            this.pnlPC2PC_Make.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataView1)).BeginInit();
            this.pnlPC2PC_Conference.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlPC2PC_Calling.SuspendLayout();
            this.pnlPC2PC_Talking.SuspendLayout();
            this.pnlPC2PC_Incomming.SuspendLayout();
            this.pnlSMS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dvCallList)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // timerReconnect
            // 
            this.timerReconnect.Interval = 5000;
            this.timerReconnect.Tick += new System.EventHandler(this.timerReconnect_Tick);
            // 
            // picLED
            // 
            this.picLED.Location = new System.Drawing.Point(389, 3);
            this.picLED.Name = "picLED";
            this.picLED.Size = new System.Drawing.Size(34, 32);
            this.picLED.TabIndex = 15;
            this.picLED.TabStop = false;
            this.picLED.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picLED_MouseUp);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                         this.mnuChangeStatusOnline,
                                                                                         this.mnuChangeStatusBusy,
                                                                                         this.mnuChangeStatusInvisible});
            // 
            // mnuChangeStatusOnline
            // 
            this.mnuChangeStatusOnline.Checked = true;
            this.mnuChangeStatusOnline.Index = 0;
            this.mnuChangeStatusOnline.Text = "Online";
            this.mnuChangeStatusOnline.Click += new System.EventHandler(this.mnuChangeStatusOnline_Click);
            // 
            // mnuChangeStatusBusy
            // 
            this.mnuChangeStatusBusy.Index = 1;
            this.mnuChangeStatusBusy.Text = "Busy";
            this.mnuChangeStatusBusy.Click += new System.EventHandler(this.mnuChangeStatusBusy_Click);
            // 
            // mnuChangeStatusInvisible
            // 
            this.mnuChangeStatusInvisible.Index = 2;
            this.mnuChangeStatusInvisible.Text = "Invisible";
            this.mnuChangeStatusInvisible.Click += new System.EventHandler(this.mnuChangeStatusInvisible_Click);
            // 
            // pnlPhone2Phone
            // 
            this.pnlPhone2Phone.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(235)), ((System.Byte)(236)), ((System.Byte)(225)));
            this.pnlPhone2Phone.Controls.Add(this.butDisconnectPhone2PhoneCalls);
            this.pnlPhone2Phone.Controls.Add(this.lstCurrentPhone2PhoneCalls);
            this.pnlPhone2Phone.Controls.Add(this.butRefreshCurrentPhone2PhoneCalls);
            this.pnlPhone2Phone.Controls.Add(this.butInitiatePhone2Phone);
            this.pnlPhone2Phone.Controls.Add(this.label100);
            this.pnlPhone2Phone.Controls.Add(this.label3);
            this.pnlPhone2Phone.Controls.Add(this.label2);
            this.pnlPhone2Phone.Controls.Add(this.label1);
            this.pnlPhone2Phone.Controls.Add(this.cboPhone2PhonePIN);
            this.pnlPhone2Phone.Controls.Add(this.cboPhone2PhoneFrom);
            this.pnlPhone2Phone.Controls.Add(this.txtPhone2PhoneTO);
            this.pnlPhone2Phone.Controls.Add(this.lblPhone2PhonePINBalance);
            this.pnlPhone2Phone.Controls.Add(this.butRechargePhone2Phone);
            this.pnlPhone2Phone.Location = new System.Drawing.Point(18, 50);
            this.pnlPhone2Phone.Name = "pnlPhone2Phone";
            this.pnlPhone2Phone.Size = new System.Drawing.Size(352, 312);
            this.pnlPhone2Phone.TabIndex = 8;
            // 
            // butDisconnectPhone2PhoneCalls
            // 
            this.butDisconnectPhone2PhoneCalls.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.butDisconnectPhone2PhoneCalls.Enabled = false;
            this.butDisconnectPhone2PhoneCalls.Location = new System.Drawing.Point(181, 288);
            this.butDisconnectPhone2PhoneCalls.Name = "butDisconnectPhone2PhoneCalls";
            this.butDisconnectPhone2PhoneCalls.Size = new System.Drawing.Size(110, 22);
            this.butDisconnectPhone2PhoneCalls.TabIndex = 7;
            this.butDisconnectPhone2PhoneCalls.Text = "Disconnect";
            this.butDisconnectPhone2PhoneCalls.Click += new System.EventHandler(this.butDisconnectPhone2PhoneCalls_Click);
            // 
            // lstCurrentPhone2PhoneCalls
            // 
            this.lstCurrentPhone2PhoneCalls.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lstCurrentPhone2PhoneCalls.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(238)));
            this.lstCurrentPhone2PhoneCalls.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstCurrentPhone2PhoneCalls.IntegralHeight = false;
            this.lstCurrentPhone2PhoneCalls.Location = new System.Drawing.Point(8, 192);
            this.lstCurrentPhone2PhoneCalls.Name = "lstCurrentPhone2PhoneCalls";
            this.lstCurrentPhone2PhoneCalls.Size = new System.Drawing.Size(336, 88);
            this.lstCurrentPhone2PhoneCalls.TabIndex = 5;
            this.lstCurrentPhone2PhoneCalls.ValueMember = "RecordId";
            // 
            // cellData1
            // 
            this.cellData1.DataSetName = "CellData";
            this.cellData1.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // butRefreshCurrentPhone2PhoneCalls
            // 
            this.butRefreshCurrentPhone2PhoneCalls.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.butRefreshCurrentPhone2PhoneCalls.Location = new System.Drawing.Point(61, 288);
            this.butRefreshCurrentPhone2PhoneCalls.Name = "butRefreshCurrentPhone2PhoneCalls";
            this.butRefreshCurrentPhone2PhoneCalls.Size = new System.Drawing.Size(110, 22);
            this.butRefreshCurrentPhone2PhoneCalls.TabIndex = 6;
            this.butRefreshCurrentPhone2PhoneCalls.Text = "Refresh";
            this.butRefreshCurrentPhone2PhoneCalls.Click += new System.EventHandler(this.butRefreshCurrentPhone2PhoneCalls_Click);
            // 
            // butInitiatePhone2Phone
            // 
            this.butInitiatePhone2Phone.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.butInitiatePhone2Phone.Location = new System.Drawing.Point(121, 160);
            this.butInitiatePhone2Phone.Name = "butInitiatePhone2Phone";
            this.butInitiatePhone2Phone.Size = new System.Drawing.Size(110, 22);
            this.butInitiatePhone2Phone.TabIndex = 4;
            this.butInitiatePhone2Phone.Text = "Initiate";
            this.butInitiatePhone2Phone.Click += new System.EventHandler(this.butInitiatePhone2Phone_Click);
            // 
            // label100
            // 
            this.label100.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.label100.Location = new System.Drawing.Point(16, 24);
            this.label100.Name = "label100";
            this.label100.Size = new System.Drawing.Size(328, 40);
            this.label100.TabIndex = 25;
            this.label100.Text = "With Phone to Phone you are initiating a phone call by notifying our network of bo" +
                "th your number and the phone number you are trying to call.";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label3.Location = new System.Drawing.Point(8, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(336, 24);
            this.label3.TabIndex = 24;
            this.label3.Text = "Phone to Phone";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 128);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 21);
            this.label2.TabIndex = 22;
            this.label2.Text = "PIN:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 104);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 21);
            this.label1.TabIndex = 21;
            this.label1.Text = "From:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboPhone2PhonePIN
            // 
            this.cboPhone2PhonePIN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.cboPhone2PhonePIN.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(238)));
            this.cboPhone2PhonePIN.DataSource = this.cellData1.Pin;
            this.cboPhone2PhonePIN.DisplayMember = "Name";
            this.cboPhone2PhonePIN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPhone2PhonePIN.Location = new System.Drawing.Point(48, 128);
            this.cboPhone2PhonePIN.Name = "cboPhone2PhonePIN";
            this.cboPhone2PhonePIN.Size = new System.Drawing.Size(120, 21);
            this.cboPhone2PhonePIN.TabIndex = 3;
            this.cboPhone2PhonePIN.ValueMember = "Type";
            // 
            // cboPhone2PhoneFrom
            // 
            this.cboPhone2PhoneFrom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.cboPhone2PhoneFrom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(238)));
            this.cboPhone2PhoneFrom.DataSource = this.cellData1.Sources;
            this.cboPhone2PhoneFrom.DisplayMember = "Number";
            this.cboPhone2PhoneFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPhone2PhoneFrom.Location = new System.Drawing.Point(48, 104);
            this.cboPhone2PhoneFrom.Name = "cboPhone2PhoneFrom";
            this.cboPhone2PhoneFrom.Size = new System.Drawing.Size(296, 21);
            this.cboPhone2PhoneFrom.TabIndex = 2;
            // 
            // txtPhone2PhoneTO
            // 
            this.txtPhone2PhoneTO.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPhone2PhoneTO.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.txtPhone2PhoneTO.Font_Label = new System.Drawing.Font("Microsoft Sans Serif", 6.5F);
            this.txtPhone2PhoneTO.Label = "To";
            this.txtPhone2PhoneTO.LabelColor = System.Drawing.Color.White;
            this.txtPhone2PhoneTO.Location = new System.Drawing.Point(8, 72);
            this.txtPhone2PhoneTO.Name = "txtPhone2PhoneTO";
            this.txtPhone2PhoneTO.PasswordChar = '\0';
            this.txtPhone2PhoneTO.ReadOnly = false;
            this.txtPhone2PhoneTO.Size = new System.Drawing.Size(336, 29);
            this.txtPhone2PhoneTO.TabIndex = 54;
            this.txtPhone2PhoneTO.TabStop = false;
            this.txtPhone2PhoneTO.Text = "textBox1";
            this.txtPhone2PhoneTO.TextChanged += new System.EventHandler(this.txtPhone2PhoneTO_TextChanged);
            // 
            // lblPhone2PhonePINBalance
            // 
            this.lblPhone2PhonePINBalance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPhone2PhonePINBalance.Location = new System.Drawing.Point(168, 129);
            this.lblPhone2PhonePINBalance.Name = "lblPhone2PhonePINBalance";
            this.lblPhone2PhonePINBalance.Size = new System.Drawing.Size(104, 20);
            this.lblPhone2PhonePINBalance.TabIndex = 26;
            this.lblPhone2PhonePINBalance.Text = "Balance:";
            this.lblPhone2PhonePINBalance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // butRechargePhone2Phone
            // 
            this.butRechargePhone2Phone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butRechargePhone2Phone.ForeColor = System.Drawing.Color.White;
            this.butRechargePhone2Phone.Location = new System.Drawing.Point(272, 128);
            this.butRechargePhone2Phone.Name = "butRechargePhone2Phone";
            this.butRechargePhone2Phone.Size = new System.Drawing.Size(75, 24);
            this.butRechargePhone2Phone.TabIndex = 55;
            this.butRechargePhone2Phone.Text = "Recharge";
            this.butRechargePhone2Phone.Click += new System.EventHandler(this.butRechargePhone2Phone_Click);
            // 
            // pnlPC2Phone
            // 
            this.pnlPC2Phone.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(235)), ((System.Byte)(236)), ((System.Byte)(225)));
            this.pnlPC2Phone.Controls.Add(this.lblPC2PhoneDesc);
            this.pnlPC2Phone.Controls.Add(this.label10);
            this.pnlPC2Phone.Controls.Add(this.pnlPC2Phone_Make);
            this.pnlPC2Phone.Controls.Add(this.pnlPC2Phone_Talking);
            this.pnlPC2Phone.Location = new System.Drawing.Point(18, 50);
            this.pnlPC2Phone.Name = "pnlPC2Phone";
            this.pnlPC2Phone.Size = new System.Drawing.Size(352, 312);
            this.pnlPC2Phone.TabIndex = 29;
            // 
            // lblPC2PhoneDesc
            // 
            this.lblPC2PhoneDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPC2PhoneDesc.Location = new System.Drawing.Point(16, 24);
            this.lblPC2PhoneDesc.Name = "lblPC2PhoneDesc";
            this.lblPC2PhoneDesc.Size = new System.Drawing.Size(320, 40);
            this.lblPC2PhoneDesc.TabIndex = 28;
            this.lblPC2PhoneDesc.Text = "No compatable sound devices detected.";
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label10.Location = new System.Drawing.Point(8, 8);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(336, 24);
            this.label10.TabIndex = 27;
            this.label10.Text = "PC to Phone";
            // 
            // pnlPC2Phone_Make
            // 
            this.pnlPC2Phone_Make.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPC2Phone_Make.Controls.Add(this.label9);
            this.pnlPC2Phone_Make.Controls.Add(this.cboPC2PhonePIN);
            this.pnlPC2Phone_Make.Controls.Add(this.txtPCPhoneBalance);
            this.pnlPC2Phone_Make.Controls.Add(this.butRechargePC2Phone);
            this.pnlPC2Phone_Make.Controls.Add(this.butPC2PhoneCall);
            this.pnlPC2Phone_Make.Controls.Add(this.txtPC2PhoneTo);
            this.pnlPC2Phone_Make.Location = new System.Drawing.Point(0, 64);
            this.pnlPC2Phone_Make.Name = "pnlPC2Phone_Make";
            this.pnlPC2Phone_Make.Size = new System.Drawing.Size(352, 96);
            this.pnlPC2Phone_Make.TabIndex = 30;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(16, 40);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(32, 21);
            this.label9.TabIndex = 59;
            this.label9.Text = "PIN:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboPC2PhonePIN
            // 
            this.cboPC2PhonePIN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.cboPC2PhonePIN.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(238)));
            this.cboPC2PhonePIN.DataSource = this.cellData1.Pin;
            this.cboPC2PhonePIN.DisplayMember = "Name";
            this.cboPC2PhonePIN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPC2PhonePIN.Location = new System.Drawing.Point(48, 40);
            this.cboPC2PhonePIN.Name = "cboPC2PhonePIN";
            this.cboPC2PhonePIN.Size = new System.Drawing.Size(120, 21);
            this.cboPC2PhonePIN.TabIndex = 58;
            this.cboPC2PhonePIN.ValueMember = "Type";
            // 
            // txtPCPhoneBalance
            // 
            this.txtPCPhoneBalance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPCPhoneBalance.Location = new System.Drawing.Point(168, 40);
            this.txtPCPhoneBalance.Name = "txtPCPhoneBalance";
            this.txtPCPhoneBalance.Size = new System.Drawing.Size(104, 20);
            this.txtPCPhoneBalance.TabIndex = 60;
            this.txtPCPhoneBalance.Text = "Balance:";
            this.txtPCPhoneBalance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // butRechargePC2Phone
            // 
            this.butRechargePC2Phone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butRechargePC2Phone.ForeColor = System.Drawing.Color.White;
            this.butRechargePC2Phone.Location = new System.Drawing.Point(272, 40);
            this.butRechargePC2Phone.Name = "butRechargePC2Phone";
            this.butRechargePC2Phone.Size = new System.Drawing.Size(75, 24);
            this.butRechargePC2Phone.TabIndex = 61;
            this.butRechargePC2Phone.Text = "Recharge";
            this.butRechargePC2Phone.Click += new System.EventHandler(this.butRechargePC2Phone_Click);
            // 
            // butPC2PhoneCall
            // 
            this.butPC2PhoneCall.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.butPC2PhoneCall.Location = new System.Drawing.Point(121, 72);
            this.butPC2PhoneCall.Name = "butPC2PhoneCall";
            this.butPC2PhoneCall.Size = new System.Drawing.Size(110, 22);
            this.butPC2PhoneCall.TabIndex = 27;
            this.butPC2PhoneCall.Text = "Call";
            this.butPC2PhoneCall.Click += new System.EventHandler(this.butPC2PhoneCall_Click);
            // 
            // txtPC2PhoneTo
            // 
            this.txtPC2PhoneTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPC2PhoneTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.txtPC2PhoneTo.Font_Label = new System.Drawing.Font("Microsoft Sans Serif", 6.5F);
            this.txtPC2PhoneTo.Label = "To";
            this.txtPC2PhoneTo.LabelColor = System.Drawing.Color.White;
            this.txtPC2PhoneTo.Location = new System.Drawing.Point(8, 8);
            this.txtPC2PhoneTo.Name = "txtPC2PhoneTo";
            this.txtPC2PhoneTo.PasswordChar = '\0';
            this.txtPC2PhoneTo.ReadOnly = false;
            this.txtPC2PhoneTo.Size = new System.Drawing.Size(336, 29);
            this.txtPC2PhoneTo.TabIndex = 54;
            this.txtPC2PhoneTo.TabStop = false;
            this.txtPC2PhoneTo.Text = "textBox1";
            this.txtPC2PhoneTo.TextChanged += new System.EventHandler(this.txtPC2PhoneTo_TextChanged);
            // 
            // pnlPC2Phone_Talking
            // 
            this.pnlPC2Phone_Talking.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPC2Phone_Talking.Controls.Add(this.lblShowKeypad);
            this.pnlPC2Phone_Talking.Controls.Add(this.lblKeypadmsg);
            this.pnlPC2Phone_Talking.Controls.Add(this.keyPad1);
            this.pnlPC2Phone_Talking.Controls.Add(this.butPC2PhoneHangup);
            this.pnlPC2Phone_Talking.Controls.Add(this.txtPC2PhoneTalkingTo);
            this.pnlPC2Phone_Talking.Location = new System.Drawing.Point(0, 64);
            this.pnlPC2Phone_Talking.Name = "pnlPC2Phone_Talking";
            this.pnlPC2Phone_Talking.Size = new System.Drawing.Size(352, 248);
            this.pnlPC2Phone_Talking.TabIndex = 31;
            this.pnlPC2Phone_Talking.Visible = false;
            // 
            // lblShowKeypad
            // 
            this.lblShowKeypad.Location = new System.Drawing.Point(126, 104);
            this.lblShowKeypad.Name = "lblShowKeypad";
            this.lblShowKeypad.TabIndex = 59;
            this.lblShowKeypad.TabStop = true;
            this.lblShowKeypad.Text = "here";
            this.lblShowKeypad.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblShowKeypad.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblShowKeypad_LinkClicked);
            // 
            // lblKeypadmsg
            // 
            this.lblKeypadmsg.Location = new System.Drawing.Point(12, 80);
            this.lblKeypadmsg.Name = "lblKeypadmsg";
            this.lblKeypadmsg.Size = new System.Drawing.Size(328, 23);
            this.lblKeypadmsg.TabIndex = 58;
            this.lblKeypadmsg.Text = "If you require a keypad for services such as phone banking click";
            this.lblKeypadmsg.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // keyPad1
            // 
            this.keyPad1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.keyPad1.Controls.Add(this.zButton1);
            this.keyPad1.Controls.Add(this.zButton2);
            this.keyPad1.Controls.Add(this.zButton3);
            this.keyPad1.Controls.Add(this.zButton4);
            this.keyPad1.Controls.Add(this.zButton5);
            this.keyPad1.Controls.Add(this.zButton6);
            this.keyPad1.Controls.Add(this.zButton7);
            this.keyPad1.Controls.Add(this.zButton8);
            this.keyPad1.Controls.Add(this.zButton9);
            this.keyPad1.Controls.Add(this.zButton10);
            this.keyPad1.Controls.Add(this.zButton11);
            this.keyPad1.Controls.Add(this.zButton12);
            this.keyPad1.Controls.Add(this.zButton13);
            this.keyPad1.Controls.Add(this.zButton14);
            this.keyPad1.Controls.Add(this.zButton15);
            this.keyPad1.Controls.Add(this.zButton16);
            this.keyPad1.Controls.Add(this.zButton17);
            this.keyPad1.Controls.Add(this.zButton18);
            this.keyPad1.Controls.Add(this.zButton19);
            this.keyPad1.Controls.Add(this.zButton20);
            this.keyPad1.Controls.Add(this.zButton21);
            this.keyPad1.Controls.Add(this.zButton22);
            this.keyPad1.Controls.Add(this.zButton23);
            this.keyPad1.Controls.Add(this.zButton24);
            this.keyPad1.Location = new System.Drawing.Point(112, 72);
            this.keyPad1.Name = "keyPad1";
            this.keyPad1.Size = new System.Drawing.Size(128, 168);
            this.keyPad1.TabIndex = 57;
            this.keyPad1.Visible = false;
            this.keyPad1.OnKeyPressed += new Version2_0.Components.KeyPad.KeyPressed(this.keyPad1_OnKeyPressed);
            // 
            // zButton1
            // 
            this.zButton1.Location = new System.Drawing.Point(88, 128);
            this.zButton1.Name = "zButton1";
            this.zButton1.Size = new System.Drawing.Size(32, 32);
            this.zButton1.TabIndex = 78;
            this.zButton1.Text = "#";
            // 
            // zButton2
            // 
            this.zButton2.Location = new System.Drawing.Point(88, 88);
            this.zButton2.Name = "zButton2";
            this.zButton2.Size = new System.Drawing.Size(32, 32);
            this.zButton2.TabIndex = 77;
            this.zButton2.Text = "9";
            // 
            // zButton3
            // 
            this.zButton3.Location = new System.Drawing.Point(88, 48);
            this.zButton3.Name = "zButton3";
            this.zButton3.Size = new System.Drawing.Size(32, 32);
            this.zButton3.TabIndex = 76;
            this.zButton3.Text = "6";
            // 
            // zButton4
            // 
            this.zButton4.Location = new System.Drawing.Point(88, 8);
            this.zButton4.Name = "zButton4";
            this.zButton4.Size = new System.Drawing.Size(32, 32);
            this.zButton4.TabIndex = 75;
            this.zButton4.Text = "3";
            // 
            // zButton5
            // 
            this.zButton5.Location = new System.Drawing.Point(48, 128);
            this.zButton5.Name = "zButton5";
            this.zButton5.Size = new System.Drawing.Size(32, 32);
            this.zButton5.TabIndex = 74;
            this.zButton5.Text = "0";
            // 
            // zButton6
            // 
            this.zButton6.Location = new System.Drawing.Point(48, 88);
            this.zButton6.Name = "zButton6";
            this.zButton6.Size = new System.Drawing.Size(32, 32);
            this.zButton6.TabIndex = 73;
            this.zButton6.Text = "8";
            // 
            // zButton7
            // 
            this.zButton7.Location = new System.Drawing.Point(48, 48);
            this.zButton7.Name = "zButton7";
            this.zButton7.Size = new System.Drawing.Size(32, 32);
            this.zButton7.TabIndex = 72;
            this.zButton7.Text = "5";
            // 
            // zButton8
            // 
            this.zButton8.Location = new System.Drawing.Point(48, 8);
            this.zButton8.Name = "zButton8";
            this.zButton8.Size = new System.Drawing.Size(32, 32);
            this.zButton8.TabIndex = 71;
            this.zButton8.Text = "2";
            // 
            // zButton9
            // 
            this.zButton9.Location = new System.Drawing.Point(8, 128);
            this.zButton9.Name = "zButton9";
            this.zButton9.Size = new System.Drawing.Size(32, 32);
            this.zButton9.TabIndex = 70;
            this.zButton9.Text = "*";
            // 
            // zButton10
            // 
            this.zButton10.Location = new System.Drawing.Point(8, 88);
            this.zButton10.Name = "zButton10";
            this.zButton10.Size = new System.Drawing.Size(32, 32);
            this.zButton10.TabIndex = 69;
            this.zButton10.Text = "7";
            // 
            // zButton11
            // 
            this.zButton11.Location = new System.Drawing.Point(8, 48);
            this.zButton11.Name = "zButton11";
            this.zButton11.Size = new System.Drawing.Size(32, 32);
            this.zButton11.TabIndex = 68;
            this.zButton11.Text = "4";
            // 
            // zButton12
            // 
            this.zButton12.Location = new System.Drawing.Point(8, 8);
            this.zButton12.Name = "zButton12";
            this.zButton12.Size = new System.Drawing.Size(32, 32);
            this.zButton12.TabIndex = 79;
            this.zButton12.Text = "1";
            // 
            // zButton13
            // 
            this.zButton13.Location = new System.Drawing.Point(88, 128);
            this.zButton13.Name = "zButton13";
            this.zButton13.Size = new System.Drawing.Size(32, 32);
            this.zButton13.TabIndex = 78;
            this.zButton13.Text = "#";
            // 
            // zButton14
            // 
            this.zButton14.Location = new System.Drawing.Point(88, 88);
            this.zButton14.Name = "zButton14";
            this.zButton14.Size = new System.Drawing.Size(32, 32);
            this.zButton14.TabIndex = 77;
            this.zButton14.Text = "9";
            // 
            // zButton15
            // 
            this.zButton15.Location = new System.Drawing.Point(88, 48);
            this.zButton15.Name = "zButton15";
            this.zButton15.Size = new System.Drawing.Size(32, 32);
            this.zButton15.TabIndex = 76;
            this.zButton15.Text = "6";
            // 
            // zButton16
            // 
            this.zButton16.Location = new System.Drawing.Point(88, 8);
            this.zButton16.Name = "zButton16";
            this.zButton16.Size = new System.Drawing.Size(32, 32);
            this.zButton16.TabIndex = 75;
            this.zButton16.Text = "3";
            // 
            // zButton17
            // 
            this.zButton17.Location = new System.Drawing.Point(48, 128);
            this.zButton17.Name = "zButton17";
            this.zButton17.Size = new System.Drawing.Size(32, 32);
            this.zButton17.TabIndex = 74;
            this.zButton17.Text = "0";
            // 
            // zButton18
            // 
            this.zButton18.Location = new System.Drawing.Point(48, 88);
            this.zButton18.Name = "zButton18";
            this.zButton18.Size = new System.Drawing.Size(32, 32);
            this.zButton18.TabIndex = 73;
            this.zButton18.Text = "8";
            // 
            // zButton19
            // 
            this.zButton19.Location = new System.Drawing.Point(48, 48);
            this.zButton19.Name = "zButton19";
            this.zButton19.Size = new System.Drawing.Size(32, 32);
            this.zButton19.TabIndex = 72;
            this.zButton19.Text = "5";
            // 
            // zButton20
            // 
            this.zButton20.Location = new System.Drawing.Point(48, 8);
            this.zButton20.Name = "zButton20";
            this.zButton20.Size = new System.Drawing.Size(32, 32);
            this.zButton20.TabIndex = 71;
            this.zButton20.Text = "2";
            // 
            // zButton21
            // 
            this.zButton21.Location = new System.Drawing.Point(8, 128);
            this.zButton21.Name = "zButton21";
            this.zButton21.Size = new System.Drawing.Size(32, 32);
            this.zButton21.TabIndex = 70;
            this.zButton21.Text = "*";
            // 
            // zButton22
            // 
            this.zButton22.Location = new System.Drawing.Point(8, 88);
            this.zButton22.Name = "zButton22";
            this.zButton22.Size = new System.Drawing.Size(32, 32);
            this.zButton22.TabIndex = 69;
            this.zButton22.Text = "7";
            // 
            // zButton23
            // 
            this.zButton23.Location = new System.Drawing.Point(8, 48);
            this.zButton23.Name = "zButton23";
            this.zButton23.Size = new System.Drawing.Size(32, 32);
            this.zButton23.TabIndex = 68;
            this.zButton23.Text = "4";
            // 
            // zButton24
            // 
            this.zButton24.Location = new System.Drawing.Point(8, 8);
            this.zButton24.Name = "zButton24";
            this.zButton24.Size = new System.Drawing.Size(32, 32);
            this.zButton24.TabIndex = 79;
            this.zButton24.Text = "1";
            // 
            // butPC2PhoneHangup
            // 
            this.butPC2PhoneHangup.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.butPC2PhoneHangup.Location = new System.Drawing.Point(121, 48);
            this.butPC2PhoneHangup.Name = "butPC2PhoneHangup";
            this.butPC2PhoneHangup.Size = new System.Drawing.Size(110, 22);
            this.butPC2PhoneHangup.TabIndex = 31;
            this.butPC2PhoneHangup.Text = "Hangup";
            this.butPC2PhoneHangup.Click += new System.EventHandler(this.butPC2PhoneHangup_Click);
            // 
            // txtPC2PhoneTalkingTo
            // 
            this.txtPC2PhoneTalkingTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPC2PhoneTalkingTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.txtPC2PhoneTalkingTo.Font_Label = new System.Drawing.Font("Microsoft Sans Serif", 6.5F);
            this.txtPC2PhoneTalkingTo.Label = "Talking To";
            this.txtPC2PhoneTalkingTo.LabelColor = System.Drawing.Color.White;
            this.txtPC2PhoneTalkingTo.Location = new System.Drawing.Point(8, 8);
            this.txtPC2PhoneTalkingTo.Name = "txtPC2PhoneTalkingTo";
            this.txtPC2PhoneTalkingTo.PasswordChar = '\0';
            this.txtPC2PhoneTalkingTo.ReadOnly = false;
            this.txtPC2PhoneTalkingTo.Size = new System.Drawing.Size(336, 29);
            this.txtPC2PhoneTalkingTo.TabIndex = 54;
            this.txtPC2PhoneTalkingTo.TabStop = false;
            this.txtPC2PhoneTalkingTo.Text = "textBox1";
            // 
            // pnlPC2PC
            // 
            this.pnlPC2PC.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(235)), ((System.Byte)(236)), ((System.Byte)(225)));
            this.pnlPC2PC.Controls.Add(this.lblPC2PCDesc);
            this.pnlPC2PC.Controls.Add(this.label12);
            this.pnlPC2PC.Controls.Add(this.pnlPC2PC_Make);
            this.pnlPC2PC.Controls.Add(this.pnlPC2PC_Conference);
            this.pnlPC2PC.Controls.Add(this.pnlPC2PC_Calling);
            this.pnlPC2PC.Controls.Add(this.pnlPC2PC_Talking);
            this.pnlPC2PC.Controls.Add(this.pnlPC2PC_Incomming);
            this.pnlPC2PC.Location = new System.Drawing.Point(18, 50);
            this.pnlPC2PC.Name = "pnlPC2PC";
            this.pnlPC2PC.Size = new System.Drawing.Size(352, 312);
            this.pnlPC2PC.TabIndex = 30;
            // 
            // lblPC2PCDesc
            // 
            this.lblPC2PCDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPC2PCDesc.Location = new System.Drawing.Point(16, 24);
            this.lblPC2PCDesc.Name = "lblPC2PCDesc";
            this.lblPC2PCDesc.Size = new System.Drawing.Size(320, 40);
            this.lblPC2PCDesc.TabIndex = 30;
            this.lblPC2PCDesc.Text = "No compatable sound devices detected.";
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label12.Location = new System.Drawing.Point(8, 8);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(336, 24);
            this.label12.TabIndex = 29;
            this.label12.Text = "PC to PC";
            // 
            // pnlPC2PC_Make
            // 
            this.pnlPC2PC_Make.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPC2PC_Make.Controls.Add(this.butClearMissedCalls);
            this.pnlPC2PC_Make.Controls.Add(this.lblMissedCalls);
            this.pnlPC2PC_Make.Controls.Add(this.lstMissedCalls);
            this.pnlPC2PC_Make.Controls.Add(this.butPC2PC_Call);
            this.pnlPC2PC_Make.Controls.Add(this.txtPC2PCTo);
            this.pnlPC2PC_Make.Location = new System.Drawing.Point(0, 64);
            this.pnlPC2PC_Make.Name = "pnlPC2PC_Make";
            this.pnlPC2PC_Make.Size = new System.Drawing.Size(352, 248);
            this.pnlPC2PC_Make.TabIndex = 33;
            this.pnlPC2PC_Make.Visible = false;
            // 
            // butClearMissedCalls
            // 
            this.butClearMissedCalls.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.butClearMissedCalls.Location = new System.Drawing.Point(121, 224);
            this.butClearMissedCalls.Name = "butClearMissedCalls";
            this.butClearMissedCalls.Size = new System.Drawing.Size(110, 22);
            this.butClearMissedCalls.TabIndex = 35;
            this.butClearMissedCalls.Text = "Clear";
            this.butClearMissedCalls.Visible = false;
            this.butClearMissedCalls.Click += new System.EventHandler(this.butClearMissedCalls_Click);
            // 
            // lblMissedCalls
            // 
            this.lblMissedCalls.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblMissedCalls.Location = new System.Drawing.Point(8, 80);
            this.lblMissedCalls.Name = "lblMissedCalls";
            this.lblMissedCalls.Size = new System.Drawing.Size(100, 16);
            this.lblMissedCalls.TabIndex = 34;
            this.lblMissedCalls.Text = "Missed Calls";
            this.lblMissedCalls.Visible = false;
            // 
            // lstMissedCalls
            // 
            this.lstMissedCalls.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lstMissedCalls.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(235)), ((System.Byte)(236)), ((System.Byte)(225)));
            this.lstMissedCalls.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstMissedCalls.DataSource = this.dataView1;
            this.lstMissedCalls.DisplayMember = "MSG";
            this.lstMissedCalls.IntegralHeight = false;
            this.lstMissedCalls.Location = new System.Drawing.Point(8, 96);
            this.lstMissedCalls.Name = "lstMissedCalls";
            this.lstMissedCalls.Size = new System.Drawing.Size(336, 120);
            this.lstMissedCalls.TabIndex = 33;
            this.lstMissedCalls.Visible = false;
            // 
            // dataView1
            // 
            this.dataView1.Table = this.cellData1.MissedCalls;
            // 
            // butPC2PC_Call
            // 
            this.butPC2PC_Call.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.butPC2PC_Call.Location = new System.Drawing.Point(121, 48);
            this.butPC2PC_Call.Name = "butPC2PC_Call";
            this.butPC2PC_Call.Size = new System.Drawing.Size(110, 22);
            this.butPC2PC_Call.TabIndex = 32;
            this.butPC2PC_Call.Text = "Call";
            this.butPC2PC_Call.Click += new System.EventHandler(this.butPC2PC_Call_Click);
            // 
            // txtPC2PCTo
            // 
            this.txtPC2PCTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.txtPC2PCTo.Font_Label = new System.Drawing.Font("Microsoft Sans Serif", 6.5F);
            this.txtPC2PCTo.Label = "To";
            this.txtPC2PCTo.LabelColor = System.Drawing.Color.White;
            this.txtPC2PCTo.Location = new System.Drawing.Point(8, 8);
            this.txtPC2PCTo.Name = "txtPC2PCTo";
            this.txtPC2PCTo.PasswordChar = '\0';
            this.txtPC2PCTo.ReadOnly = false;
            this.txtPC2PCTo.Size = new System.Drawing.Size(336, 29);
            this.txtPC2PCTo.TabIndex = 53;
            this.txtPC2PCTo.TabStop = false;
            this.txtPC2PCTo.Text = "textBox1";
            this.txtPC2PCTo.TextChanged += new System.EventHandler(this.txtPC2PCTo_TextChanged);
            // 
            // pnlPC2PC_Conference
            // 
            this.pnlPC2PC_Conference.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPC2PC_Conference.Controls.Add(this.lstConference);
            this.pnlPC2PC_Conference.Controls.Add(this.panel3);
            this.pnlPC2PC_Conference.Controls.Add(this.panel2);
            this.pnlPC2PC_Conference.Location = new System.Drawing.Point(0, 72);
            this.pnlPC2PC_Conference.Name = "pnlPC2PC_Conference";
            this.pnlPC2PC_Conference.Size = new System.Drawing.Size(352, 240);
            this.pnlPC2PC_Conference.TabIndex = 35;
            this.pnlPC2PC_Conference.Visible = false;
            // 
            // lstConference
            // 
            this.lstConference.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(235)), ((System.Byte)(236)), ((System.Byte)(225)));
            this.lstConference.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstConference.DisplayMember = "ContactName";
            this.lstConference.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstConference.Location = new System.Drawing.Point(0, 48);
            this.lstConference.Name = "lstConference";
            this.lstConference.Size = new System.Drawing.Size(352, 156);
            this.lstConference.TabIndex = 31;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.butPC2PC_LeaveConference);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 208);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(352, 32);
            this.panel3.TabIndex = 30;
            // 
            // butPC2PC_LeaveConference
            // 
            this.butPC2PC_LeaveConference.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.butPC2PC_LeaveConference.Location = new System.Drawing.Point(121, 5);
            this.butPC2PC_LeaveConference.Name = "butPC2PC_LeaveConference";
            this.butPC2PC_LeaveConference.Size = new System.Drawing.Size(110, 22);
            this.butPC2PC_LeaveConference.TabIndex = 0;
            this.butPC2PC_LeaveConference.Text = "Leave";
            this.butPC2PC_LeaveConference.Click += new System.EventHandler(this.butPC2PC_Hangup_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.butPC2PC_InviteToConference);
            this.panel2.Controls.Add(this.txtPC2PC_InviteToConference);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(352, 48);
            this.panel2.TabIndex = 29;
            // 
            // butPC2PC_InviteToConference
            // 
            this.butPC2PC_InviteToConference.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butPC2PC_InviteToConference.ForeColor = System.Drawing.Color.White;
            this.butPC2PC_InviteToConference.Location = new System.Drawing.Point(272, 16);
            this.butPC2PC_InviteToConference.Name = "butPC2PC_InviteToConference";
            this.butPC2PC_InviteToConference.Size = new System.Drawing.Size(77, 28);
            this.butPC2PC_InviteToConference.TabIndex = 30;
            this.butPC2PC_InviteToConference.Text = "Invite";
            this.butPC2PC_InviteToConference.Click += new System.EventHandler(this.butPC2PC_InviteToConference_Click);
            // 
            // txtPC2PC_InviteToConference
            // 
            this.txtPC2PC_InviteToConference.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPC2PC_InviteToConference.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.txtPC2PC_InviteToConference.Font_Label = new System.Drawing.Font("Microsoft Sans Serif", 6.5F);
            this.txtPC2PC_InviteToConference.Label = "Invite";
            this.txtPC2PC_InviteToConference.LabelColor = System.Drawing.Color.White;
            this.txtPC2PC_InviteToConference.Location = new System.Drawing.Point(8, 8);
            this.txtPC2PC_InviteToConference.Name = "txtPC2PC_InviteToConference";
            this.txtPC2PC_InviteToConference.PasswordChar = '\0';
            this.txtPC2PC_InviteToConference.ReadOnly = false;
            this.txtPC2PC_InviteToConference.Size = new System.Drawing.Size(256, 29);
            this.txtPC2PC_InviteToConference.TabIndex = 53;
            this.txtPC2PC_InviteToConference.TabStop = false;
            this.txtPC2PC_InviteToConference.Text = "textBox1";
            // 
            // pnlPC2PC_Calling
            // 
            this.pnlPC2PC_Calling.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPC2PC_Calling.Controls.Add(this.butPC2PC_Cancel);
            this.pnlPC2PC_Calling.Controls.Add(this.txtPC2PC_Calling);
            this.pnlPC2PC_Calling.Location = new System.Drawing.Point(0, 72);
            this.pnlPC2PC_Calling.Name = "pnlPC2PC_Calling";
            this.pnlPC2PC_Calling.Size = new System.Drawing.Size(352, 80);
            this.pnlPC2PC_Calling.TabIndex = 37;
            this.pnlPC2PC_Calling.Visible = false;
            // 
            // butPC2PC_Cancel
            // 
            this.butPC2PC_Cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.butPC2PC_Cancel.Location = new System.Drawing.Point(121, 48);
            this.butPC2PC_Cancel.Name = "butPC2PC_Cancel";
            this.butPC2PC_Cancel.Size = new System.Drawing.Size(110, 22);
            this.butPC2PC_Cancel.TabIndex = 32;
            this.butPC2PC_Cancel.Text = "Cancel";
            this.butPC2PC_Cancel.Click += new System.EventHandler(this.butPC2PC_Cancel_Click);
            // 
            // txtPC2PC_Calling
            // 
            this.txtPC2PC_Calling.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPC2PC_Calling.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.txtPC2PC_Calling.Font_Label = new System.Drawing.Font("Microsoft Sans Serif", 6.5F);
            this.txtPC2PC_Calling.Label = "To";
            this.txtPC2PC_Calling.LabelColor = System.Drawing.Color.White;
            this.txtPC2PC_Calling.Location = new System.Drawing.Point(8, 8);
            this.txtPC2PC_Calling.Name = "txtPC2PC_Calling";
            this.txtPC2PC_Calling.PasswordChar = '\0';
            this.txtPC2PC_Calling.ReadOnly = false;
            this.txtPC2PC_Calling.Size = new System.Drawing.Size(336, 29);
            this.txtPC2PC_Calling.TabIndex = 53;
            this.txtPC2PC_Calling.TabStop = false;
            this.txtPC2PC_Calling.Text = "textBox1";
            // 
            // pnlPC2PC_Talking
            // 
            this.pnlPC2PC_Talking.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPC2PC_Talking.Controls.Add(this.butPC2PC_CreateConference);
            this.pnlPC2PC_Talking.Controls.Add(this.butPC2PC_Hangup);
            this.pnlPC2PC_Talking.Controls.Add(this.txtPC2PC_TalkingTo);
            this.pnlPC2PC_Talking.Location = new System.Drawing.Point(0, 64);
            this.pnlPC2PC_Talking.Name = "pnlPC2PC_Talking";
            this.pnlPC2PC_Talking.Size = new System.Drawing.Size(352, 80);
            this.pnlPC2PC_Talking.TabIndex = 34;
            this.pnlPC2PC_Talking.Visible = false;
            // 
            // butPC2PC_CreateConference
            // 
            this.butPC2PC_CreateConference.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.butPC2PC_CreateConference.Location = new System.Drawing.Point(181, 48);
            this.butPC2PC_CreateConference.Name = "butPC2PC_CreateConference";
            this.butPC2PC_CreateConference.Size = new System.Drawing.Size(110, 22);
            this.butPC2PC_CreateConference.TabIndex = 35;
            this.butPC2PC_CreateConference.Text = "Create Conference";
            this.butPC2PC_CreateConference.Click += new System.EventHandler(this.butPC2PC_CreateConference_Click);
            // 
            // butPC2PC_Hangup
            // 
            this.butPC2PC_Hangup.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.butPC2PC_Hangup.Location = new System.Drawing.Point(61, 48);
            this.butPC2PC_Hangup.Name = "butPC2PC_Hangup";
            this.butPC2PC_Hangup.Size = new System.Drawing.Size(110, 22);
            this.butPC2PC_Hangup.TabIndex = 34;
            this.butPC2PC_Hangup.Text = "Hangup";
            this.butPC2PC_Hangup.Click += new System.EventHandler(this.butPC2PC_Hangup_Click);
            // 
            // txtPC2PC_TalkingTo
            // 
            this.txtPC2PC_TalkingTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPC2PC_TalkingTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.txtPC2PC_TalkingTo.Font_Label = new System.Drawing.Font("Microsoft Sans Serif", 6.5F);
            this.txtPC2PC_TalkingTo.Label = "Talking To";
            this.txtPC2PC_TalkingTo.LabelColor = System.Drawing.Color.White;
            this.txtPC2PC_TalkingTo.Location = new System.Drawing.Point(8, 8);
            this.txtPC2PC_TalkingTo.Name = "txtPC2PC_TalkingTo";
            this.txtPC2PC_TalkingTo.PasswordChar = '\0';
            this.txtPC2PC_TalkingTo.ReadOnly = true;
            this.txtPC2PC_TalkingTo.Size = new System.Drawing.Size(336, 29);
            this.txtPC2PC_TalkingTo.TabIndex = 53;
            this.txtPC2PC_TalkingTo.TabStop = false;
            this.txtPC2PC_TalkingTo.Text = "textBox1";
            // 
            // pnlPC2PC_Incomming
            // 
            this.pnlPC2PC_Incomming.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPC2PC_Incomming.Controls.Add(this.butPC2PC_Answer);
            this.pnlPC2PC_Incomming.Controls.Add(this.butPC2PC_DontAnswer);
            this.pnlPC2PC_Incomming.Controls.Add(this.txtPC2PC_Incomming);
            this.pnlPC2PC_Incomming.Location = new System.Drawing.Point(0, 64);
            this.pnlPC2PC_Incomming.Name = "pnlPC2PC_Incomming";
            this.pnlPC2PC_Incomming.Size = new System.Drawing.Size(352, 80);
            this.pnlPC2PC_Incomming.TabIndex = 36;
            this.pnlPC2PC_Incomming.Visible = false;
            // 
            // butPC2PC_Answer
            // 
            this.butPC2PC_Answer.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.butPC2PC_Answer.Location = new System.Drawing.Point(181, 48);
            this.butPC2PC_Answer.Name = "butPC2PC_Answer";
            this.butPC2PC_Answer.Size = new System.Drawing.Size(110, 22);
            this.butPC2PC_Answer.TabIndex = 37;
            this.butPC2PC_Answer.Text = "Answer";
            this.butPC2PC_Answer.Click += new System.EventHandler(this.butPC2PC_Answer_Click);
            // 
            // butPC2PC_DontAnswer
            // 
            this.butPC2PC_DontAnswer.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.butPC2PC_DontAnswer.Location = new System.Drawing.Point(61, 48);
            this.butPC2PC_DontAnswer.Name = "butPC2PC_DontAnswer";
            this.butPC2PC_DontAnswer.Size = new System.Drawing.Size(110, 22);
            this.butPC2PC_DontAnswer.TabIndex = 36;
            this.butPC2PC_DontAnswer.Text = "Don\'t Answer";
            this.butPC2PC_DontAnswer.Click += new System.EventHandler(this.butPC2PC_DontAnswer_Click);
            // 
            // txtPC2PC_Incomming
            // 
            this.txtPC2PC_Incomming.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPC2PC_Incomming.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.txtPC2PC_Incomming.Font_Label = new System.Drawing.Font("Microsoft Sans Serif", 6.5F);
            this.txtPC2PC_Incomming.Label = "Incomming Call";
            this.txtPC2PC_Incomming.LabelColor = System.Drawing.Color.White;
            this.txtPC2PC_Incomming.Location = new System.Drawing.Point(8, 8);
            this.txtPC2PC_Incomming.Name = "txtPC2PC_Incomming";
            this.txtPC2PC_Incomming.PasswordChar = '\0';
            this.txtPC2PC_Incomming.ReadOnly = true;
            this.txtPC2PC_Incomming.Size = new System.Drawing.Size(336, 29);
            this.txtPC2PC_Incomming.TabIndex = 53;
            this.txtPC2PC_Incomming.TabStop = false;
            this.txtPC2PC_Incomming.Text = "textBox1";
            // 
            // pnlSMS
            // 
            this.pnlSMS.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(235)), ((System.Byte)(236)), ((System.Byte)(225)));
            this.pnlSMS.Controls.Add(this.butSMSHistory);
            this.pnlSMS.Controls.Add(this.cboSMSFrom);
            this.pnlSMS.Controls.Add(this.butSMSSend);
            this.pnlSMS.Controls.Add(this.label7);
            this.pnlSMS.Controls.Add(this.label8);
            this.pnlSMS.Controls.Add(this.txtSMSMsg);
            this.pnlSMS.Controls.Add(this.cboSMSPIN);
            this.pnlSMS.Controls.Add(this.label5);
            this.pnlSMS.Controls.Add(this.label6);
            this.pnlSMS.Controls.Add(this.txtSMSTo);
            this.pnlSMS.Controls.Add(this.butRechargeSMS);
            this.pnlSMS.Controls.Add(this.lblSMSPINBalance);
            this.pnlSMS.Controls.Add(this.lblSMSSize);
            this.pnlSMS.Location = new System.Drawing.Point(18, 50);
            this.pnlSMS.Name = "pnlSMS";
            this.pnlSMS.Size = new System.Drawing.Size(352, 312);
            this.pnlSMS.TabIndex = 31;
            // 
            // butSMSHistory
            // 
            this.butSMSHistory.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.butSMSHistory.Location = new System.Drawing.Point(8, 288);
            this.butSMSHistory.Name = "butSMSHistory";
            this.butSMSHistory.Size = new System.Drawing.Size(110, 22);
            this.butSMSHistory.TabIndex = 57;
            this.butSMSHistory.Text = "History";
            this.butSMSHistory.Click += new System.EventHandler(this.butSMSHistory_Click);
            // 
            // cboSMSFrom
            // 
            this.cboSMSFrom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.cboSMSFrom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(238)));
            this.cboSMSFrom.DataSource = this.cellData1.SmsRegNum;
            this.cboSMSFrom.DisplayMember = "Number";
            this.cboSMSFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSMSFrom.Location = new System.Drawing.Point(48, 104);
            this.cboSMSFrom.Name = "cboSMSFrom";
            this.cboSMSFrom.Size = new System.Drawing.Size(296, 21);
            this.cboSMSFrom.TabIndex = 29;
            // 
            // butSMSSend
            // 
            this.butSMSSend.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.butSMSSend.Location = new System.Drawing.Point(232, 288);
            this.butSMSSend.Name = "butSMSSend";
            this.butSMSSend.Size = new System.Drawing.Size(110, 22);
            this.butSMSSend.TabIndex = 36;
            this.butSMSSend.Text = "Send";
            this.butSMSSend.Click += new System.EventHandler(this.butSMSSend_Click);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(16, 128);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(32, 21);
            this.label7.TabIndex = 34;
            this.label7.Text = "PIN:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(8, 104);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(40, 21);
            this.label8.TabIndex = 33;
            this.label8.Text = "From:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSMSMsg
            // 
            this.txtSMSMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSMSMsg.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(238)));
            this.txtSMSMsg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSMSMsg.Location = new System.Drawing.Point(8, 160);
            this.txtSMSMsg.Multiline = true;
            this.txtSMSMsg.Name = "txtSMSMsg";
            this.txtSMSMsg.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSMSMsg.Size = new System.Drawing.Size(336, 120);
            this.txtSMSMsg.TabIndex = 32;
            this.txtSMSMsg.Text = "";
            this.txtSMSMsg.TextChanged += new System.EventHandler(this.txtSMSMsg_TextChanged);
            // 
            // cboSMSPIN
            // 
            this.cboSMSPIN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.cboSMSPIN.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(238)));
            this.cboSMSPIN.DataSource = this.cellData1.Pin;
            this.cboSMSPIN.DisplayMember = "Name";
            this.cboSMSPIN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSMSPIN.Location = new System.Drawing.Point(48, 128);
            this.cboSMSPIN.Name = "cboSMSPIN";
            this.cboSMSPIN.Size = new System.Drawing.Size(120, 21);
            this.cboSMSPIN.TabIndex = 30;
            this.cboSMSPIN.ValueMember = "Type";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.Location = new System.Drawing.Point(16, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(320, 32);
            this.label5.TabIndex = 27;
            this.label5.Text = "SMS (Short Message Service) is a service for sending messages of up to 160 charac" +
                "ters.";
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label6.Location = new System.Drawing.Point(8, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(336, 24);
            this.label6.TabIndex = 26;
            this.label6.Text = "Short Message System";
            // 
            // txtSMSTo
            // 
            this.txtSMSTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSMSTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.txtSMSTo.Font_Label = new System.Drawing.Font("Microsoft Sans Serif", 6.5F);
            this.txtSMSTo.Label = "To";
            this.txtSMSTo.LabelColor = System.Drawing.Color.White;
            this.txtSMSTo.Location = new System.Drawing.Point(8, 72);
            this.txtSMSTo.Name = "txtSMSTo";
            this.txtSMSTo.PasswordChar = '\0';
            this.txtSMSTo.ReadOnly = false;
            this.txtSMSTo.Size = new System.Drawing.Size(336, 29);
            this.txtSMSTo.TabIndex = 54;
            this.txtSMSTo.TabStop = false;
            this.txtSMSTo.Text = "zTextBox1";
            this.txtSMSTo.TextChanged += new System.EventHandler(this.txtSMSTo_TextChanged);
            // 
            // butRechargeSMS
            // 
            this.butRechargeSMS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butRechargeSMS.ForeColor = System.Drawing.Color.White;
            this.butRechargeSMS.Location = new System.Drawing.Point(272, 128);
            this.butRechargeSMS.Name = "butRechargeSMS";
            this.butRechargeSMS.Size = new System.Drawing.Size(75, 24);
            this.butRechargeSMS.TabIndex = 56;
            this.butRechargeSMS.Text = "Recharge";
            this.butRechargeSMS.Click += new System.EventHandler(this.butRechargeSMS_Click);
            // 
            // lblSMSPINBalance
            // 
            this.lblSMSPINBalance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSMSPINBalance.BackColor = System.Drawing.Color.Transparent;
            this.lblSMSPINBalance.Location = new System.Drawing.Point(168, 129);
            this.lblSMSPINBalance.Name = "lblSMSPINBalance";
            this.lblSMSPINBalance.Size = new System.Drawing.Size(104, 20);
            this.lblSMSPINBalance.TabIndex = 37;
            this.lblSMSPINBalance.Text = "Balance:";
            this.lblSMSPINBalance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSMSSize
            // 
            this.lblSMSSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSMSSize.Location = new System.Drawing.Point(128, 288);
            this.lblSMSSize.Name = "lblSMSSize";
            this.lblSMSSize.Size = new System.Drawing.Size(96, 22);
            this.lblSMSSize.TabIndex = 35;
            this.lblSMSSize.Text = "160/1";
            this.lblSMSSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timerRinger
            // 
            this.timerRinger.Interval = 25000;
            this.timerRinger.Tick += new System.EventHandler(this.timerRinger_Tick);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(15, 15);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(127, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 15);
            this.label4.TabIndex = 0;
            this.label4.Text = "zCheckBox1";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSecret
            // 
            this.txtSecret.Location = new System.Drawing.Point(756, 72);
            this.txtSecret.Name = "txtSecret";
            this.txtSecret.TabIndex = 33;
            this.txtSecret.TabStop = false;
            this.txtSecret.Text = "";
            this.txtSecret.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSecret_KeyPress);
            this.txtSecret.TextChanged += new System.EventHandler(this.txtSecret_TextChanged);
            // 
            // picLogo
            // 
            this.picLogo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picLogo.Location = new System.Drawing.Point(481, 0);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(45, 48);
            this.picLogo.TabIndex = 35;
            this.picLogo.TabStop = false;
            this.picLogo.Click += new System.EventHandler(this.pnlLogo_Click);
            this.picLogo.MouseEnter += new System.EventHandler(this.tristate_MouseEnter);
            this.picLogo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tristate_MouseUp);
            this.picLogo.MouseLeave += new System.EventHandler(this.tristate_MouseLeave);
            this.picLogo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tristate_MouseDown);
            // 
            // timerFlashWindow
            // 
            this.timerFlashWindow.Interval = 500;
            this.timerFlashWindow.Tick += new System.EventHandler(this.timerFlashWindow_Tick);
            // 
            // butOptions
            // 
            this.butOptions.ForeColor = System.Drawing.Color.White;
            this.butOptions.Location = new System.Drawing.Point(16, 408);
            this.butOptions.Name = "butOptions";
            this.butOptions.Size = new System.Drawing.Size(77, 28);
            this.butOptions.TabIndex = 9;
            this.butOptions.Text = "Options";
            this.butOptions.MouseUp += new System.Windows.Forms.MouseEventHandler(this.butOptions_MouseUp);
            // 
            // butLogout
            // 
            this.butLogout.ForeColor = System.Drawing.Color.White;
            this.butLogout.Location = new System.Drawing.Point(296, 408);
            this.butLogout.Name = "butLogout";
            this.butLogout.Size = new System.Drawing.Size(77, 28);
            this.butLogout.TabIndex = 10;
            this.butLogout.Text = "Logout";
            this.butLogout.Click += new System.EventHandler(this.butLogout_Click);
            // 
            // zTabPhone2Phone
            // 
            this.zTabPhone2Phone.Flash = false;
            this.zTabPhone2Phone.Location = new System.Drawing.Point(13, 26);
            this.zTabPhone2Phone.Name = "zTabPhone2Phone";
            this.zTabPhone2Phone.Selected = false;
            this.zTabPhone2Phone.Size = new System.Drawing.Size(90, 23);
            this.zTabPhone2Phone.TabIndex = 10;
            this.zTabPhone2Phone.Text = "phone to phone";
            // 
            // zTabPC2Phone
            // 
            this.zTabPC2Phone.Flash = false;
            this.zTabPC2Phone.Location = new System.Drawing.Point(103, 26);
            this.zTabPC2Phone.Name = "zTabPC2Phone";
            this.zTabPC2Phone.Selected = false;
            this.zTabPC2Phone.Size = new System.Drawing.Size(90, 23);
            this.zTabPC2Phone.TabIndex = 11;
            this.zTabPC2Phone.Text = "pc to phone";
            // 
            // zTabPC2PC
            // 
            this.zTabPC2PC.Flash = false;
            this.zTabPC2PC.Location = new System.Drawing.Point(193, 26);
            this.zTabPC2PC.Name = "zTabPC2PC";
            this.zTabPC2PC.Selected = false;
            this.zTabPC2PC.Size = new System.Drawing.Size(90, 23);
            this.zTabPC2PC.TabIndex = 12;
            this.zTabPC2PC.Text = "pc to pc";
            this.zTabPC2PC.Click += new System.EventHandler(this.zTabPC2PC_Click);
            // 
            // zTabSMS
            // 
            this.zTabSMS.Flash = false;
            this.zTabSMS.Location = new System.Drawing.Point(283, 26);
            this.zTabSMS.Name = "zTabSMS";
            this.zTabSMS.Selected = false;
            this.zTabSMS.Size = new System.Drawing.Size(90, 23);
            this.zTabSMS.TabIndex = 13;
            this.zTabSMS.Text = "SMS";
            // 
            // butAddContact
            // 
            this.butAddContact.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butAddContact.BackgroundImage")));
            this.butAddContact.Image_Disabled = ((System.Drawing.Image)(resources.GetObject("butAddContact.Image_Disabled")));
            this.butAddContact.Image_Down = ((System.Drawing.Image)(resources.GetObject("butAddContact.Image_Down")));
            this.butAddContact.Image_Focus = ((System.Drawing.Image)(resources.GetObject("butAddContact.Image_Focus")));
            this.butAddContact.Image_Over = ((System.Drawing.Image)(resources.GetObject("butAddContact.Image_Over")));
            this.butAddContact.Image_Up = ((System.Drawing.Image)(resources.GetObject("butAddContact.Image_Up")));
            this.butAddContact.Location = new System.Drawing.Point(395, 432);
            this.butAddContact.Name = "butAddContact";
            this.butAddContact.Size = new System.Drawing.Size(70, 20);
            this.butAddContact.TabIndex = 7;
            this.butAddContact.Text = "zNavButton1";
            this.butAddContact.Visible = false;
            this.butAddContact.Click += new System.EventHandler(this.butAddContact_Click);
            // 
            // butEditContact
            // 
            this.butEditContact.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butEditContact.BackgroundImage")));
            this.butEditContact.Image_Disabled = ((System.Drawing.Image)(resources.GetObject("butEditContact.Image_Disabled")));
            this.butEditContact.Image_Down = ((System.Drawing.Image)(resources.GetObject("butEditContact.Image_Down")));
            this.butEditContact.Image_Focus = ((System.Drawing.Image)(resources.GetObject("butEditContact.Image_Focus")));
            this.butEditContact.Image_Over = ((System.Drawing.Image)(resources.GetObject("butEditContact.Image_Over")));
            this.butEditContact.Image_Up = ((System.Drawing.Image)(resources.GetObject("butEditContact.Image_Up")));
            this.butEditContact.Location = new System.Drawing.Point(468, 432);
            this.butEditContact.Name = "butEditContact";
            this.butEditContact.Size = new System.Drawing.Size(70, 20);
            this.butEditContact.TabIndex = 8;
            this.butEditContact.Text = "zNavButton2";
            this.butEditContact.Visible = false;
            this.butEditContact.Click += new System.EventHandler(this.butEditContact_Click);
            // 
            // butRemoveContact
            // 
            this.butRemoveContact.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butRemoveContact.BackgroundImage")));
            this.butRemoveContact.Image_Disabled = ((System.Drawing.Image)(resources.GetObject("butRemoveContact.Image_Disabled")));
            this.butRemoveContact.Image_Down = ((System.Drawing.Image)(resources.GetObject("butRemoveContact.Image_Down")));
            this.butRemoveContact.Image_Focus = ((System.Drawing.Image)(resources.GetObject("butRemoveContact.Image_Focus")));
            this.butRemoveContact.Image_Over = ((System.Drawing.Image)(resources.GetObject("butRemoveContact.Image_Over")));
            this.butRemoveContact.Image_Up = ((System.Drawing.Image)(resources.GetObject("butRemoveContact.Image_Up")));
            this.butRemoveContact.Location = new System.Drawing.Point(541, 432);
            this.butRemoveContact.Name = "butRemoveContact";
            this.butRemoveContact.Size = new System.Drawing.Size(70, 20);
            this.butRemoveContact.TabIndex = 9;
            this.butRemoveContact.Text = "zNavButton3";
            this.butRemoveContact.Visible = false;
            this.butRemoveContact.Click += new System.EventHandler(this.butRemoveContact_Click);
            // 
            // zNavButton1
            // 
            this.zNavButton1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("zNavButton1.BackgroundImage")));
            this.zNavButton1.Image_Disabled = ((System.Drawing.Image)(resources.GetObject("zNavButton1.Image_Disabled")));
            this.zNavButton1.Image_Down = ((System.Drawing.Image)(resources.GetObject("zNavButton1.Image_Down")));
            this.zNavButton1.Image_Focus = ((System.Drawing.Image)(resources.GetObject("zNavButton1.Image_Focus")));
            this.zNavButton1.Image_Over = ((System.Drawing.Image)(resources.GetObject("zNavButton1.Image_Over")));
            this.zNavButton1.Image_Up = ((System.Drawing.Image)(resources.GetObject("zNavButton1.Image_Up")));
            this.zNavButton1.Location = new System.Drawing.Point(574, 4);
            this.zNavButton1.Name = "zNavButton1";
            this.zNavButton1.Size = new System.Drawing.Size(18, 17);
            this.zNavButton1.TabIndex = 42;
            this.zNavButton1.Text = "zNavButton1";
            this.zNavButton1.Click += new System.EventHandler(this.butMinimize_Click);
            // 
            // zNavButton2
            // 
            this.zNavButton2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("zNavButton2.BackgroundImage")));
            this.zNavButton2.Image_Disabled = ((System.Drawing.Image)(resources.GetObject("zNavButton2.Image_Disabled")));
            this.zNavButton2.Image_Down = ((System.Drawing.Image)(resources.GetObject("zNavButton2.Image_Down")));
            this.zNavButton2.Image_Focus = ((System.Drawing.Image)(resources.GetObject("zNavButton2.Image_Focus")));
            this.zNavButton2.Image_Over = ((System.Drawing.Image)(resources.GetObject("zNavButton2.Image_Over")));
            this.zNavButton2.Image_Up = ((System.Drawing.Image)(resources.GetObject("zNavButton2.Image_Up")));
            this.zNavButton2.Location = new System.Drawing.Point(594, 4);
            this.zNavButton2.Name = "zNavButton2";
            this.zNavButton2.Size = new System.Drawing.Size(18, 17);
            this.zNavButton2.TabIndex = 43;
            this.zNavButton2.Text = "zNavButton2";
            this.zNavButton2.Click += new System.EventHandler(this.butClose_Click);
            // 
            // notifyIconMain
            // 
            this.notifyIconMain.ContextMenu = this.cmNotifyIconMain;
            this.notifyIconMain.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIconMain.Icon")));
            this.notifyIconMain.Text = "[ProductName]";
            this.notifyIconMain.Click += new System.EventHandler(this.notifyIconMain_Click);
            // 
            // cmNotifyIconMain
            // 
            this.cmNotifyIconMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                              this.mnuShow,
                                                                                              this.menuItem8,
                                                                                              this.mnuOptions,
                                                                                              this.mnuLogout,
                                                                                              this.menuItem7,
                                                                                              this.mnuQuit});
            this.cmNotifyIconMain.Popup += new System.EventHandler(this.cmNotifyIconMain_Popup);
            // 
            // mnuShow
            // 
            this.mnuShow.Index = 0;
            this.mnuShow.Text = "Show";
            this.mnuShow.Click += new System.EventHandler(this.mnuShow_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 1;
            this.menuItem8.Text = "-";
            // 
            // mnuOptions
            // 
            this.mnuOptions.Index = 2;
            this.mnuOptions.Text = "Options";
            this.mnuOptions.Click += new System.EventHandler(this.mnuOptions_Click);
            // 
            // mnuLogout
            // 
            this.mnuLogout.Index = 3;
            this.mnuLogout.Text = "Logout";
            this.mnuLogout.Click += new System.EventHandler(this.butLogout_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 4;
            this.menuItem7.Text = "-";
            // 
            // mnuQuit
            // 
            this.mnuQuit.Index = 5;
            this.mnuQuit.Text = "Quit";
            this.mnuQuit.Click += new System.EventHandler(this.mnuQuit_Click);
            // 
            // cmOptions
            // 
            this.cmOptions.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                      this.mnuGeneralOptions,
                                                                                      this.mnuSecurityOptions});
            // 
            // mnuGeneralOptions
            // 
            this.mnuGeneralOptions.Index = 0;
            this.mnuGeneralOptions.Text = "General";
            this.mnuGeneralOptions.Click += new System.EventHandler(this.mnuGeneralOptions_Click);
            // 
            // mnuSecurityOptions
            // 
            this.mnuSecurityOptions.Index = 1;
            this.mnuSecurityOptions.Text = "Security";
            this.mnuSecurityOptions.Click += new System.EventHandler(this.mnuSecurityOptions_Click);
            // 
            // txtPassword
            // 
            this.txtPassword.BackColor = System.Drawing.Color.White;
            this.txtPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtPassword.Font_Label = new System.Drawing.Font("Microsoft Sans Serif", 6.5F);
            this.txtPassword.Label = "Password";
            this.txtPassword.LabelColor = System.Drawing.Color.White;
            this.txtPassword.Location = new System.Drawing.Point(415, 144);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.ReadOnly = false;
            this.txtPassword.Size = new System.Drawing.Size(184, 29);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.TabStop = false;
            this.txtPassword.Text = "textBox1";
            this.txtPassword.Visible = false;
            this.txtPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUsername_KeyPress);
            // 
            // txtUsername
            // 
            this.txtUsername.BackColor = System.Drawing.Color.White;
            this.txtUsername.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.txtUsername.Font_Label = new System.Drawing.Font("Microsoft Sans Serif", 6.5F);
            this.txtUsername.Label = "Username";
            this.txtUsername.LabelColor = System.Drawing.Color.White;
            this.txtUsername.Location = new System.Drawing.Point(415, 104);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.PasswordChar = '\0';
            this.txtUsername.ReadOnly = false;
            this.txtUsername.Size = new System.Drawing.Size(184, 29);
            this.txtUsername.TabIndex = 0;
            this.txtUsername.TabStop = false;
            this.txtUsername.Text = "textBox1";
            this.txtUsername.Visible = false;
            this.txtUsername.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUsername_KeyPress);
            // 
            // linkSignup
            // 
            this.linkSignup.BackColor = System.Drawing.Color.White;
            this.linkSignup.Location = new System.Drawing.Point(415, 264);
            this.linkSignup.Name = "linkSignup";
            this.linkSignup.Size = new System.Drawing.Size(184, 23);
            this.linkSignup.TabIndex = 5;
            this.linkSignup.TabStop = true;
            this.linkSignup.Text = "Create Account";
            this.linkSignup.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkSignup.Visible = false;
            this.linkSignup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSignup_LinkClicked);
            // 
            // butLogon
            // 
            this.butLogon.Location = new System.Drawing.Point(452, 232);
            this.butLogon.Name = "butLogon";
            this.butLogon.Size = new System.Drawing.Size(110, 22);
            this.butLogon.TabIndex = 4;
            this.butLogon.Text = "Logon";
            this.butLogon.Visible = false;
            this.butLogon.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUsername_KeyPress);
            this.butLogon.Click += new System.EventHandler(this.butLogon_Click);
            // 
            // chkSavePassword
            // 
            this.chkSavePassword.BackColor = System.Drawing.Color.White;
            this.chkSavePassword.ButtonStyle = ZCheckBox.Style.TickBox;
            this.chkSavePassword.Checked = true;
            this.chkSavePassword.Location = new System.Drawing.Point(424, 184);
            this.chkSavePassword.Name = "chkSavePassword";
            this.chkSavePassword.Size = new System.Drawing.Size(136, 15);
            this.chkSavePassword.TabIndex = 2;
            this.chkSavePassword.Text = "Remember Password";
            this.chkSavePassword.Visible = false;
            this.chkSavePassword.Click += new System.EventHandler(this.chkSavePassword_OnCheckChanged);
            this.chkSavePassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUsername_KeyPress);
            // 
            // lblSystemMessages
            // 
            this.lblSystemMessages.BackColor = System.Drawing.Color.White;
            this.lblSystemMessages.Location = new System.Drawing.Point(408, 312);
            this.lblSystemMessages.Name = "lblSystemMessages";
            this.lblSystemMessages.Size = new System.Drawing.Size(200, 23);
            this.lblSystemMessages.TabIndex = 52;
            this.lblSystemMessages.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblSystemMessages.Visible = false;
            // 
            // chkAutoLogon
            // 
            this.chkAutoLogon.BackColor = System.Drawing.Color.White;
            this.chkAutoLogon.ButtonStyle = ZCheckBox.Style.TickBox;
            this.chkAutoLogon.Checked = false;
            this.chkAutoLogon.Location = new System.Drawing.Point(424, 200);
            this.chkAutoLogon.Name = "chkAutoLogon";
            this.chkAutoLogon.Size = new System.Drawing.Size(88, 15);
            this.chkAutoLogon.TabIndex = 3;
            this.chkAutoLogon.Text = "Auto Logon";
            this.chkAutoLogon.Visible = false;
            this.chkAutoLogon.Click += new System.EventHandler(this.chkAutoLogon_OnCheckChanged);
            this.chkAutoLogon.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUsername_KeyPress);
            // 
            // txtSystemMessages
            // 
            this.txtSystemMessages.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(235)), ((System.Byte)(236)), ((System.Byte)(225)));
            this.txtSystemMessages.Font_Label = new System.Drawing.Font("Microsoft Sans Serif", 6.5F);
            this.txtSystemMessages.Label = "System Messages";
            this.txtSystemMessages.LabelColor = System.Drawing.Color.White;
            this.txtSystemMessages.Location = new System.Drawing.Point(16, 376);
            this.txtSystemMessages.Name = "txtSystemMessages";
            this.txtSystemMessages.PasswordChar = '\0';
            this.txtSystemMessages.ReadOnly = true;
            this.txtSystemMessages.Size = new System.Drawing.Size(352, 29);
            this.txtSystemMessages.TabIndex = 53;
            this.txtSystemMessages.TabStop = false;
            this.txtSystemMessages.Text = "textBox1";
            // 
            // treeView1
            // 
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeView1.HideSelection = false;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(400, 80);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(216, 336);
            this.treeView1.TabIndex = 6;
            this.treeView1.Visible = false;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // tmrRefreshData
            // 
            this.tmrRefreshData.Interval = 30000;
            this.tmrRefreshData.Tick += new System.EventHandler(this.tmrRefreshData_Tick);
            // 
            // picExpander
            // 
            this.picExpander.Location = new System.Drawing.Point(384, 209);
            this.picExpander.Name = "picExpander";
            this.picExpander.Size = new System.Drawing.Size(10, 40);
            this.picExpander.TabIndex = 54;
            this.picExpander.TabStop = false;
            this.picExpander.MouseEnter += new System.EventHandler(this.picExpander_MouseEnter);
            this.picExpander.MouseLeave += new System.EventHandler(this.picExpander_MouseLeave);
            this.picExpander.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picExpander_MouseDown);
            // 
            // dvCallList
            // 
            this.dvCallList.Table = this.cellData1.CallList;
            this.dvCallList.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.dvCallList_ListChanged);
            // 
            // frmMain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(632, 462);
            this.Controls.Add(this.picExpander);
            this.Controls.Add(this.txtSystemMessages);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtUsername);
            this.Controls.Add(this.linkSignup);
            this.Controls.Add(this.butLogon);
            this.Controls.Add(this.chkSavePassword);
            this.Controls.Add(this.lblSystemMessages);
            this.Controls.Add(this.chkAutoLogon);
            this.Controls.Add(this.zNavButton2);
            this.Controls.Add(this.zNavButton1);
            this.Controls.Add(this.butRemoveContact);
            this.Controls.Add(this.butEditContact);
            this.Controls.Add(this.butAddContact);
            this.Controls.Add(this.zTabSMS);
            this.Controls.Add(this.zTabPC2PC);
            this.Controls.Add(this.zTabPC2Phone);
            this.Controls.Add(this.zTabPhone2Phone);
            this.Controls.Add(this.butLogout);
            this.Controls.Add(this.butOptions);
            this.Controls.Add(this.picLogo);
            this.Controls.Add(this.txtSecret);
            this.Controls.Add(this.picLED);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.pnlPhone2Phone);
            this.Controls.Add(this.pnlSMS);
            this.Controls.Add(this.pnlPC2PC);
            this.Controls.Add(this.pnlPC2Phone);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.Text = "frmMain";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.frmMain_MouseDown);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.StyleChanged += new System.EventHandler(this.frmMain_StyleChanged);
            this.pnlPhone2Phone.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cellData1)).EndInit();
            this.pnlPC2Phone.ResumeLayout(false);
            this.pnlPC2Phone_Make.ResumeLayout(false);
            this.pnlPC2Phone_Talking.ResumeLayout(false);
            this.keyPad1.ResumeLayout(false);
            this.pnlPC2PC.ResumeLayout(false);
            this.pnlPC2PC_Make.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataView1)).EndInit();
            this.pnlPC2PC_Conference.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pnlPC2PC_Calling.ResumeLayout(false);
            this.pnlPC2PC_Talking.ResumeLayout(false);
            this.pnlPC2PC_Incomming.ResumeLayout(false);
            this.pnlSMS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dvCallList)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
