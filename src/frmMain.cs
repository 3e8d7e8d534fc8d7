/*
 * Watches one folder with a FileSystemWatcher and, when a matching file or folder is created,
 * changed or deleted, runs one chosen action: a popup, opening the file with its associated
 * application, a cmd.exe command, an ftp script, or an HTTP POST. The settings live under a Config
 * key in HKEY_LOCAL_MACHINE. The load handler reads them and the save button writes them back. A
 * trial expiry date is also kept there, DES-encrypted under a separate key, and is checked at
 * load. StartAudit builds the watcher from the settings panel and locks the panel; the stop button
 * disposes the watcher and unlocks it. Watcher events reach the UI thread through
 * SynchronizingObject. For each matched event, the handler fills the public string fields, which
 * the read-only properties and the static instance expose to the popup.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Net;
using Microsoft.Win32;
using System.Security.Cryptography;

namespace AuditFolder
{
	/// <summary>
	/// フォルダ監視するメインフォーム
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Backing field for frmMainInstance; assigned only in frmMain_Load, so it stays null until
		/// the form has loaded.
		/// </summary>
		static public frmMain _frmMainInstance;
		/// <summary>
		/// Null whenever monitoring is off. StartAudit treats a non-null value as "already
		/// running", and btnFinish_Click disposes it and sets it back to null.
		/// </summary>
		private System.IO.FileSystemWatcher watcher;
		/// <summary>
		/// Full path of the most recent watcher event; set by every Changed/Created/Deleted event
		/// and by renames, even when no action fires.
		/// </summary>
		public string strFullPath="";
		public string strTargetName="";
		/// <summary>
		/// Japanese event word for the last matched event; it is what replaces %2 in the popup
		/// texts and is passed to SendPostData.
		/// </summary>
		public string strBehave="";
		public string strChgTime="";
		/// <summary>
		/// Main and sub popup texts after %1 and %2 substitution; they are rebuilt from the tab-2
		/// text boxes on each matched event.
		/// </summary>
		public string strMainComment="";
		public string strSubComment="";

		/// <summary>
		/// Created once with the form and reused for every event, so the popup keeps its state
		/// between notifications.
		/// </summary>
		public System.Windows.Forms.Form frmPopupForm=new frmPopup();

		#region メインフォームプロパティ
		static public frmMain frmMainInstance
		{
			get
			{
				return _frmMainInstance;
			}
			set
			{
				_frmMainInstance=value;
			}
		}
		
		/// <summary>
		/// ポップアップで表示するメインメッセージを得るプロパティです。
		/// </summary>
		/// <value>ﾎﾟｯﾌﾟｱｯﾌﾟ表示メイン通知文字列</value>
		public string MainComment
		{
			get
			{
				return this.strMainComment;
			}
		}

		/// <summary>
		/// ポップアップで表示するサブメッセージを得るプロパティです。
		/// </summary>
		/// <value>ﾎﾟｯﾌﾟｱｯﾌﾟ表示サブ通知文字列</value>
		public string SubComment
		{
			get
			{
				return this.strSubComment;
			}
		}

		/// <summary>
		/// ポップアップに表示する日時文字列を得るプロパティです。
		/// </summary>
		/// <value>日時文字列</value>
		public string ChangeTime
		{
			get
			{
				return this.strChgTime;
			}
		}

		/// <summary>
		/// Returns the raw combo text, which is either one of the sample formats in the list or
		/// whatever the user typed.
		/// </summary>
		public string DateTimeFmt
		{
			get
			{
				return this.cmbDateFmt.Text;
			}
		}
		#endregion

		#region メインフォームVisualStudioコード
		private System.Windows.Forms.Panel pnlSetting1;
		private System.Windows.Forms.TextBox txtExt1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtTargetPath;
		private System.Windows.Forms.Button btnRef;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnQuit;
		private System.Windows.Forms.Button btnFinish;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.GroupBox grpBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox cmbTargetEvent;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cmbTargetType;
		private System.Windows.Forms.ComboBox cmbAction;
		private System.Windows.Forms.TextBox txtTargetName;
		private System.Windows.Forms.Button btnToTaskTray;
		private System.Windows.Forms.ToolStripMenuItem FileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem SaveLogToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem QuitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem DisplayToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ToTaskTrayToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem HelpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem DispVerToolStripMenuItem;
		private System.Windows.Forms.CheckBox chkSubDir;
		private System.Windows.Forms.NotifyIcon notifyIcon1;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem DispMainToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem 終了QToolStripMenuItem;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem ファイルFToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
		private System.Windows.Forms.ToolStripMenuItem ログ保存SToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem 終了XToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 表示DToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem タスクバーTToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ヘルプHToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem バージョン情報AToolStripMenuItem;
		private System.Windows.Forms.Button btnSaveEnv;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ListBox lstLogView1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtSubComment;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox cmbDateFmt;
		private System.Windows.Forms.TextBox txtMainComment;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TextBox txtCmdLine;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox txtCmdResult;
		private System.Windows.Forms.Button btnClearDosResult;
		private System.Windows.Forms.CheckBox chkStartAudit;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.TextBox txtFtpCmdPath;
		private System.Windows.Forms.Button btnRef2;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.TextBox txtFtpCmdLine;
		private System.Windows.Forms.Button btnSaveFtpCmd;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox txtServerUrl;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox txtPostData;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.ComboBox cmbEncode;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox txtRcvData;
		private System.Windows.Forms.CheckBox chkStartOnBoot;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.CheckBox chkTaskTray;

		private System.ComponentModel.IContainer components;
		public frmMain()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースを解放します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Hides the tray icon before the container disposes it, so the icon is removed from
			// the notification area when the form goes away.
			if( disposing && components != null )
			{
				notifyIcon1.Visible=false;
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.pnlSetting1 = new System.Windows.Forms.Panel();
			this.chkTaskTray = new System.Windows.Forms.CheckBox();
			this.chkStartOnBoot = new System.Windows.Forms.CheckBox();
			this.chkStartAudit = new System.Windows.Forms.CheckBox();
			this.chkSubDir = new System.Windows.Forms.CheckBox();
			this.grpBox = new System.Windows.Forms.GroupBox();
			this.txtTargetName = new System.Windows.Forms.TextBox();
			this.cmbAction = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.cmbTargetEvent = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cmbTargetType = new System.Windows.Forms.ComboBox();
			this.txtExt1 = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtTargetPath = new System.Windows.Forms.TextBox();
			this.btnRef = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.btnQuit = new System.Windows.Forms.Button();
			this.btnFinish = new System.Windows.Forms.Button();
			this.btnStart = new System.Windows.Forms.Button();
			this.btnToTaskTray = new System.Windows.Forms.Button();
			this.FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SaveLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.QuitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.DisplayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ToTaskTrayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.DispVerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.DispMainToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.終了QToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.ファイルFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.ログ保存SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.終了XToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.表示DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.タスクバーTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ヘルプHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.バージョン情報AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.btnSaveEnv = new System.Windows.Forms.Button();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.label6 = new System.Windows.Forms.Label();
			this.lstLogView1 = new System.Windows.Forms.ListBox();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.label7 = new System.Windows.Forms.Label();
			this.txtSubComment = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.cmbDateFmt = new System.Windows.Forms.ComboBox();
			this.txtMainComment = new System.Windows.Forms.TextBox();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.btnClearDosResult = new System.Windows.Forms.Button();
			this.label18 = new System.Windows.Forms.Label();
			this.txtCmdResult = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.txtCmdLine = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.label21 = new System.Windows.Forms.Label();
			this.btnSaveFtpCmd = new System.Windows.Forms.Button();
			this.txtFtpCmdLine = new System.Windows.Forms.TextBox();
			this.txtFtpCmdPath = new System.Windows.Forms.TextBox();
			this.btnRef2 = new System.Windows.Forms.Button();
			this.label12 = new System.Windows.Forms.Label();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.label22 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.txtRcvData = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.cmbEncode = new System.Windows.Forms.ComboBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.txtPostData = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.txtServerUrl = new System.Windows.Forms.TextBox();
			this.pnlSetting1.SuspendLayout();
			this.grpBox.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.SuspendLayout();
			// pnlSetting1
			this.pnlSetting1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlSetting1.Controls.Add(this.chkTaskTray);
			this.pnlSetting1.Controls.Add(this.chkStartOnBoot);
			this.pnlSetting1.Controls.Add(this.chkStartAudit);
			this.pnlSetting1.Controls.Add(this.chkSubDir);
			this.pnlSetting1.Controls.Add(this.grpBox);
			this.pnlSetting1.Controls.Add(this.txtExt1);
			this.pnlSetting1.Controls.Add(this.label2);
			this.pnlSetting1.Controls.Add(this.txtTargetPath);
			this.pnlSetting1.Controls.Add(this.btnRef);
			this.pnlSetting1.Controls.Add(this.label1);
			this.pnlSetting1.Location = new System.Drawing.Point(5, 30);
			this.pnlSetting1.Name = "pnlSetting1";
			this.pnlSetting1.Size = new System.Drawing.Size(485, 164);
			this.pnlSetting1.TabIndex = 19;
			// chkTaskTray
			this.chkTaskTray.AutoSize = true;
			this.chkTaskTray.Location = new System.Drawing.Point(180, 55);
			this.chkTaskTray.Name = "chkTaskTray";
			this.chkTaskTray.Size = new System.Drawing.Size(238, 16);
			this.chkTaskTray.TabIndex = 16;
			this.chkTaskTray.Text = "アプリケーション起動時にタスクトレイに入れる。";
			this.chkTaskTray.UseVisualStyleBackColor = true;
			// chkStartOnBoot
			this.chkStartOnBoot.AutoSize = true;
			this.chkStartOnBoot.Location = new System.Drawing.Point(180, 94);
			this.chkStartOnBoot.Name = "chkStartOnBoot";
			this.chkStartOnBoot.Size = new System.Drawing.Size(168, 16);
			this.chkStartOnBoot.TabIndex = 15;
			this.chkStartOnBoot.Text = "OS起動時に監視を開始する。";
			this.chkStartOnBoot.UseVisualStyleBackColor = true;
			// chkStartAudit
			this.chkStartAudit.AutoSize = true;
			this.chkStartAudit.Location = new System.Drawing.Point(180, 74);
			this.chkStartAudit.Name = "chkStartAudit";
			this.chkStartAudit.Size = new System.Drawing.Size(222, 16);
			this.chkStartAudit.TabIndex = 14;
			this.chkStartAudit.Text = "アプリケーション起動時に監視を開始する。";
			this.chkStartAudit.UseVisualStyleBackColor = true;
			// chkSubDir
			this.chkSubDir.AutoSize = true;
			this.chkSubDir.Location = new System.Drawing.Point(180, 36);
			this.chkSubDir.Name = "chkSubDir";
			this.chkSubDir.Size = new System.Drawing.Size(152, 16);
			this.chkSubDir.TabIndex = 13;
			this.chkSubDir.Text = "サブディレクトリも監視する。";
			this.chkSubDir.UseVisualStyleBackColor = true;
			// grpBox
			this.grpBox.Controls.Add(this.txtTargetName);
			this.grpBox.Controls.Add(this.cmbAction);
			this.grpBox.Controls.Add(this.label4);
			this.grpBox.Controls.Add(this.cmbTargetEvent);
			this.grpBox.Controls.Add(this.label3);
			this.grpBox.Controls.Add(this.cmbTargetType);
			this.grpBox.Location = new System.Drawing.Point(8, 109);
			this.grpBox.Name = "grpBox";
			this.grpBox.Size = new System.Drawing.Size(470, 45);
			this.grpBox.TabIndex = 12;
			this.grpBox.TabStop = false;
			this.grpBox.Text = "変化時の動作";
			// txtTargetName
			this.txtTargetName.Location = new System.Drawing.Point(107, 16);
			this.txtTargetName.Name = "txtTargetName";
			this.txtTargetName.Size = new System.Drawing.Size(111, 19);
			this.txtTargetName.TabIndex = 11;
			this.txtTargetName.Text = "(無指定)";
			// cmbAction
			this.cmbAction.FormattingEnabled = true;
			this.cmbAction.Items.AddRange(new object[] {
				"ポップアップ通知する",
				"関連付けアプリで開く",
				"DOSコマンドを実行する",
				"FTPコマンドを実行する",
				"POSTでﾃﾞｰﾀ送信する",
				"何もしない"});
			this.cmbAction.Location = new System.Drawing.Point(338, 16);
			this.cmbAction.Name = "cmbAction";
			this.cmbAction.Size = new System.Drawing.Size(120, 20);
			this.cmbAction.TabIndex = 4;
			this.cmbAction.Text = "ポップアップ通知する";
			this.cmbAction.Leave += new System.EventHandler(this.cmbAction_Leave);
			this.cmbAction.SelectedValueChanged += new System.EventHandler(this.cmbAction_SelectedValueChanged);
			// label4
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(294, 21);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(41, 12);
			this.label4.TabIndex = 3;
			this.label4.Text = "されたら";
			// cmbTargetEvent
			this.cmbTargetEvent.FormattingEnabled = true;
			this.cmbTargetEvent.Items.AddRange(new object[] {
				"作成",
				"変更",
				"削除"});
			this.cmbTargetEvent.Location = new System.Drawing.Point(237, 16);
			this.cmbTargetEvent.Name = "cmbTargetEvent";
			this.cmbTargetEvent.Size = new System.Drawing.Size(51, 20);
			this.cmbTargetEvent.TabIndex = 2;
			this.cmbTargetEvent.Text = "作成";
			// label3
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(220, 21);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(15, 12);
			this.label3.TabIndex = 1;
			this.label3.Text = "が";
			// cmbTargetType
			this.cmbTargetType.FormattingEnabled = true;
			this.cmbTargetType.Items.AddRange(new object[] {
				"ﾌｧｲﾙ",
				"ﾌｫﾙﾀﾞ",
				"ﾌｧｲﾙとﾌｫﾙﾀﾞ"});
			this.cmbTargetType.Location = new System.Drawing.Point(10, 16);
			this.cmbTargetType.Name = "cmbTargetType";
			this.cmbTargetType.Size = new System.Drawing.Size(91, 20);
			this.cmbTargetType.TabIndex = 0;
			this.cmbTargetType.Text = "ﾌｧｲﾙ";
			// txtExt1
			this.txtExt1.Location = new System.Drawing.Point(98, 36);
			this.txtExt1.Name = "txtExt1";
			this.txtExt1.Size = new System.Drawing.Size(50, 19);
			this.txtExt1.TabIndex = 9;
			this.txtExt1.Leave += new System.EventHandler(this.txtExt1_Leave);
			// label2
			this.label2.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label2.Location = new System.Drawing.Point(12, 37);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 19);
			this.label2.TabIndex = 8;
			this.label2.Text = "対象拡張子";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// txtTargetPath
			this.txtTargetPath.Location = new System.Drawing.Point(97, 11);
			this.txtTargetPath.Name = "txtTargetPath";
			this.txtTargetPath.Size = new System.Drawing.Size(330, 19);
			this.txtTargetPath.TabIndex = 5;
			this.txtTargetPath.Text = "C:\\";
			// btnRef
			this.btnRef.Location = new System.Drawing.Point(433, 11);
			this.btnRef.Name = "btnRef";
			this.btnRef.Size = new System.Drawing.Size(40, 20);
			this.btnRef.TabIndex = 7;
			this.btnRef.Text = "参照";
			this.btnRef.UseVisualStyleBackColor = true;
			this.btnRef.Click += new System.EventHandler(this.btnRef_Click);
			// label1
			this.label1.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label1.Location = new System.Drawing.Point(12, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 19);
			this.label1.TabIndex = 6;
			this.label1.Text = "監視フォルダ";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// btnQuit
			this.btnQuit.Location = new System.Drawing.Point(493, 142);
			this.btnQuit.Name = "btnQuit";
			this.btnQuit.Size = new System.Drawing.Size(79, 25);
			this.btnQuit.TabIndex = 18;
			this.btnQuit.Text = "終  了";
			this.btnQuit.UseVisualStyleBackColor = true;
			this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
			// btnFinish
			this.btnFinish.Enabled = false;
			this.btnFinish.Location = new System.Drawing.Point(493, 59);
			this.btnFinish.Name = "btnFinish";
			this.btnFinish.Size = new System.Drawing.Size(80, 27);
			this.btnFinish.TabIndex = 17;
			this.btnFinish.Text = "監視終了";
			this.btnFinish.UseVisualStyleBackColor = true;
			this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
			// btnStart
			this.btnStart.Location = new System.Drawing.Point(493, 30);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(80, 27);
			this.btnStart.TabIndex = 16;
			this.btnStart.Text = "監視開始";
			this.btnStart.UseVisualStyleBackColor = true;
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// btnToTaskTray
			this.btnToTaskTray.Location = new System.Drawing.Point(493, 88);
			this.btnToTaskTray.Name = "btnToTaskTray";
			this.btnToTaskTray.Size = new System.Drawing.Size(79, 25);
			this.btnToTaskTray.TabIndex = 22;
			this.btnToTaskTray.Text = "タスクトレイへ";
			this.btnToTaskTray.UseVisualStyleBackColor = true;
			this.btnToTaskTray.Click += new System.EventHandler(this.btnToTaskTray_Click);
			// FileToolStripMenuItem
			this.FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.SaveLogToolStripMenuItem,
				this.toolStripSeparator2,
				this.QuitToolStripMenuItem});
			this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
			this.FileToolStripMenuItem.Size = new System.Drawing.Size(66, 20);
			this.FileToolStripMenuItem.Text = "ファイル(&F)";
			// SaveLogToolStripMenuItem
			this.SaveLogToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("SaveLogToolStripMenuItem.Image")));
			this.SaveLogToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.SaveLogToolStripMenuItem.Name = "SaveLogToolStripMenuItem";
			this.SaveLogToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
			this.SaveLogToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
			this.SaveLogToolStripMenuItem.Text = "ログの保存(&S)";
			this.SaveLogToolStripMenuItem.Click += new System.EventHandler(this.SaveLogToolStripMenuItem_Click);
			// toolStripSeparator2
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(171, 6);
			// QuitToolStripMenuItem
			this.QuitToolStripMenuItem.Name = "QuitToolStripMenuItem";
			this.QuitToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
			this.QuitToolStripMenuItem.Text = "終了(&X)";
			this.QuitToolStripMenuItem.Click += new System.EventHandler(this.btnQuit_Click);
			// DisplayToolStripMenuItem
			this.DisplayToolStripMenuItem.Name = "DisplayToolStripMenuItem";
			this.DisplayToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
			this.DisplayToolStripMenuItem.Text = "表示(&D)";
			// ToTaskTrayToolStripMenuItem
			this.ToTaskTrayToolStripMenuItem.Name = "ToTaskTrayToolStripMenuItem";
			this.ToTaskTrayToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.ToTaskTrayToolStripMenuItem.Text = "タスクトレイへ(&T)";
			// HelpToolStripMenuItem
			this.HelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.DispVerToolStripMenuItem});
			this.HelpToolStripMenuItem.Name = "HelpToolStripMenuItem";
			this.HelpToolStripMenuItem.Size = new System.Drawing.Size(62, 20);
			this.HelpToolStripMenuItem.Text = "ヘルプ(&H)";
			// DispVerToolStripMenuItem
			this.DispVerToolStripMenuItem.Name = "DispVerToolStripMenuItem";
			this.DispVerToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
			this.DispVerToolStripMenuItem.Text = "バージョン情報(&A)...";
			// notifyIcon1
			this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
			this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
			this.notifyIcon1.Text = "ﾌｫﾙﾀﾞ監視";
			this.notifyIcon1.Visible = true;
			// contextMenuStrip1
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.DispMainToolStripMenuItem,
				this.toolStripMenuItem1,
				this.終了QToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(145, 54);
			// DispMainToolStripMenuItem
			this.DispMainToolStripMenuItem.Name = "DispMainToolStripMenuItem";
			this.DispMainToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
			this.DispMainToolStripMenuItem.Text = "メイン画面表示";
			this.DispMainToolStripMenuItem.Click += new System.EventHandler(this.DispMainToolStripMenuItem_Click);
			// toolStripMenuItem1
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(141, 6);
			// 終了QToolStripMenuItem
			this.終了QToolStripMenuItem.Name = "終了QToolStripMenuItem";
			this.終了QToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
			this.終了QToolStripMenuItem.Text = "終\u3000了(&Q)";
			this.終了QToolStripMenuItem.Click += new System.EventHandler(this.btnQuit_Click);
			// menuStrip1
			this.menuStrip1.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ファイルFToolStripMenuItem,
				this.表示DToolStripMenuItem,
				this.ヘルプHToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(578, 24);
			this.menuStrip1.TabIndex = 23;
			this.menuStrip1.Text = "menuStrip1";
			// ファイルFToolStripMenuItem
			this.ファイルFToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripSeparator,
				this.ログ保存SToolStripMenuItem,
				this.toolStripSeparator1,
				this.終了XToolStripMenuItem});
			this.ファイルFToolStripMenuItem.Name = "ファイルFToolStripMenuItem";
			this.ファイルFToolStripMenuItem.Size = new System.Drawing.Size(66, 20);
			this.ファイルFToolStripMenuItem.Text = "ファイル(&F)";
			// toolStripSeparator
			this.toolStripSeparator.Name = "toolStripSeparator";
			this.toolStripSeparator.Size = new System.Drawing.Size(171, 6);
			// ログ保存SToolStripMenuItem
			this.ログ保存SToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("ログ保存SToolStripMenuItem.Image")));
			this.ログ保存SToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ログ保存SToolStripMenuItem.Name = "ログ保存SToolStripMenuItem";
			this.ログ保存SToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
			this.ログ保存SToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
			this.ログ保存SToolStripMenuItem.Text = "ログの保存(&S)";
			this.ログ保存SToolStripMenuItem.Click += new System.EventHandler(this.SaveLogToolStripMenuItem_Click);
			// toolStripSeparator1
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(171, 6);
			// 終了XToolStripMenuItem
			this.終了XToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("終了XToolStripMenuItem.Image")));
			this.終了XToolStripMenuItem.Name = "終了XToolStripMenuItem";
			this.終了XToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
			this.終了XToolStripMenuItem.Text = "終了(&X)";
			this.終了XToolStripMenuItem.Click += new System.EventHandler(this.btnQuit_Click);
			// 表示DToolStripMenuItem
			this.表示DToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.タスクバーTToolStripMenuItem});
			this.表示DToolStripMenuItem.Name = "表示DToolStripMenuItem";
			this.表示DToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
			this.表示DToolStripMenuItem.Text = "表示(&D)";
			// タスクバーTToolStripMenuItem
			this.タスクバーTToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("タスクバーTToolStripMenuItem.Image")));
			this.タスクバーTToolStripMenuItem.Name = "タスクバーTToolStripMenuItem";
			this.タスクバーTToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
			this.タスクバーTToolStripMenuItem.Text = "タスクバーへ(&T)";
			this.タスクバーTToolStripMenuItem.Click += new System.EventHandler(this.btnToTaskTray_Click);
			// ヘルプHToolStripMenuItem
			this.ヘルプHToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.バージョン情報AToolStripMenuItem});
			this.ヘルプHToolStripMenuItem.Name = "ヘルプHToolStripMenuItem";
			this.ヘルプHToolStripMenuItem.Size = new System.Drawing.Size(62, 20);
			this.ヘルプHToolStripMenuItem.Text = "ヘルプ(&H)";
			// バージョン情報AToolStripMenuItem
			this.バージョン情報AToolStripMenuItem.Name = "バージョン情報AToolStripMenuItem";
			this.バージョン情報AToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
			this.バージョン情報AToolStripMenuItem.Text = "バージョン情報(&A)...";
			this.バージョン情報AToolStripMenuItem.Click += new System.EventHandler(this.バージョン情報AToolStripMenuItem_Click);
			// btnSaveEnv
			this.btnSaveEnv.Location = new System.Drawing.Point(493, 115);
			this.btnSaveEnv.Name = "btnSaveEnv";
			this.btnSaveEnv.Size = new System.Drawing.Size(79, 25);
			this.btnSaveEnv.TabIndex = 26;
			this.btnSaveEnv.Text = "環境保存";
			this.btnSaveEnv.UseVisualStyleBackColor = true;
			this.btnSaveEnv.Click += new System.EventHandler(this.btnSaveEnv_Click);
			// tabControl1
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Controls.Add(this.tabPage5);
			this.tabControl1.Location = new System.Drawing.Point(0, 197);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(578, 193);
			this.tabControl1.TabIndex = 28;
			// tabPage1
			this.tabPage1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tabPage1.Controls.Add(this.label6);
			this.tabPage1.Controls.Add(this.lstLogView1);
			this.tabPage1.Location = new System.Drawing.Point(4, 21);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(570, 168);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "ログ情報";
			this.tabPage1.UseVisualStyleBackColor = true;
			// label6
			this.label6.AutoEllipsis = true;
			this.label6.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
			this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label6.Location = new System.Drawing.Point(9, 5);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(551, 19);
			this.label6.TabIndex = 23;
			this.label6.Text = "ログ情報";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// lstLogView1
			this.lstLogView1.FormattingEnabled = true;
			this.lstLogView1.ItemHeight = 12;
			this.lstLogView1.Location = new System.Drawing.Point(9, 25);
			this.lstLogView1.Name = "lstLogView1";
			this.lstLogView1.Size = new System.Drawing.Size(551, 136);
			this.lstLogView1.TabIndex = 22;
			// tabPage2
			this.tabPage2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tabPage2.Controls.Add(this.label7);
			this.tabPage2.Controls.Add(this.txtSubComment);
			this.tabPage2.Controls.Add(this.label11);
			this.tabPage2.Controls.Add(this.label10);
			this.tabPage2.Controls.Add(this.label9);
			this.tabPage2.Controls.Add(this.label8);
			this.tabPage2.Controls.Add(this.cmbDateFmt);
			this.tabPage2.Controls.Add(this.txtMainComment);
			this.tabPage2.Location = new System.Drawing.Point(4, 21);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(570, 168);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "ﾎﾟｯﾌﾟｱｯﾌﾟ編集";
			this.tabPage2.UseVisualStyleBackColor = true;
			// label7
			this.label7.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
			this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label7.Location = new System.Drawing.Point(10, 8);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(100, 20);
			this.label7.TabIndex = 23;
			this.label7.Text = "ｲﾍﾞﾝﾄ日時書式";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// txtSubComment
			this.txtSubComment.Location = new System.Drawing.Point(113, 58);
			this.txtSubComment.Name = "txtSubComment";
			this.txtSubComment.Size = new System.Drawing.Size(447, 19);
			this.txtSubComment.TabIndex = 21;
			this.txtSubComment.Text = "が%2されました。";
			// label11
			this.label11.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
			this.label11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label11.Location = new System.Drawing.Point(10, 58);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(100, 20);
			this.label11.TabIndex = 20;
			this.label11.Text = "発生時副コメント";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// label10
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(15, 99);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(306, 12);
			this.label10.TabIndex = 19;
			this.label10.Text = "※\"%2\"の表記で「作成/変更/削除」の事象名に置換されます。";
			// label9
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(15, 85);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(234, 12);
			this.label9.TabIndex = 18;
			this.label9.Text = "※\"%1\"の表記で対象ファイル名に置換されます。";
			// label8
			this.label8.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
			this.label8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label8.Location = new System.Drawing.Point(10, 33);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(100, 20);
			this.label8.TabIndex = 17;
			this.label8.Text = "発生時主コメント";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// cmbDateFmt
			this.cmbDateFmt.FormattingEnabled = true;
			this.cmbDateFmt.Items.AddRange(new object[] {
				"2009/06/15 10:54.34",
				"2009年06月15日 10時54分34秒",
				"表示しない"});
			this.cmbDateFmt.Location = new System.Drawing.Point(113, 8);
			this.cmbDateFmt.Name = "cmbDateFmt";
			this.cmbDateFmt.Size = new System.Drawing.Size(203, 20);
			this.cmbDateFmt.TabIndex = 16;
			this.cmbDateFmt.Text = "2009/06/15 10:54.34";
			// txtMainComment
			this.txtMainComment.Location = new System.Drawing.Point(113, 33);
			this.txtMainComment.Name = "txtMainComment";
			this.txtMainComment.Size = new System.Drawing.Size(447, 19);
			this.txtMainComment.TabIndex = 15;
			this.txtMainComment.Text = "%1";
			// tabPage3
			this.tabPage3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tabPage3.Controls.Add(this.btnClearDosResult);
			this.tabPage3.Controls.Add(this.label18);
			this.tabPage3.Controls.Add(this.txtCmdResult);
			this.tabPage3.Controls.Add(this.label19);
			this.tabPage3.Controls.Add(this.txtCmdLine);
			this.tabPage3.Controls.Add(this.label5);
			this.tabPage3.Location = new System.Drawing.Point(4, 21);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(570, 168);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "DOSコマンド編集";
			this.tabPage3.UseVisualStyleBackColor = true;
			// btnClearDosResult
			this.btnClearDosResult.Location = new System.Drawing.Point(9, 138);
			this.btnClearDosResult.Name = "btnClearDosResult";
			this.btnClearDosResult.Size = new System.Drawing.Size(70, 23);
			this.btnClearDosResult.TabIndex = 32;
			this.btnClearDosResult.Text = "クリア";
			this.btnClearDosResult.UseVisualStyleBackColor = true;
			this.btnClearDosResult.Click += new System.EventHandler(this.btnClearDosResult_Click);
			// label18
			this.label18.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
			this.label18.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label18.Location = new System.Drawing.Point(9, 48);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(70, 87);
			this.label18.TabIndex = 31;
			this.label18.Text = "出力結果";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// txtCmdResult
			this.txtCmdResult.Location = new System.Drawing.Point(82, 49);
			this.txtCmdResult.Multiline = true;
			this.txtCmdResult.Name = "txtCmdResult";
			this.txtCmdResult.Size = new System.Drawing.Size(478, 113);
			this.txtCmdResult.TabIndex = 30;
			// label19
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(117, 30);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(275, 12);
			this.label19.TabIndex = 27;
			this.label19.Text = "※\"%1\"の表記で対象ファイルの絶対パスに置換されます。";
			// txtCmdLine
			this.txtCmdLine.Location = new System.Drawing.Point(118, 8);
			this.txtCmdLine.Name = "txtCmdLine";
			this.txtCmdLine.Size = new System.Drawing.Size(442, 19);
			this.txtCmdLine.TabIndex = 26;
			this.txtCmdLine.Text = "DIR %1 ";
			// label5
			this.label5.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
			this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label5.Location = new System.Drawing.Point(8, 8);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(108, 20);
			this.label5.TabIndex = 25;
			this.label5.Text = "変化時DOSコマンド";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// tabPage4
			this.tabPage4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tabPage4.Controls.Add(this.label21);
			this.tabPage4.Controls.Add(this.btnSaveFtpCmd);
			this.tabPage4.Controls.Add(this.txtFtpCmdLine);
			this.tabPage4.Controls.Add(this.txtFtpCmdPath);
			this.tabPage4.Controls.Add(this.btnRef2);
			this.tabPage4.Controls.Add(this.label12);
			this.tabPage4.Location = new System.Drawing.Point(4, 21);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage4.Size = new System.Drawing.Size(570, 168);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Text = "FTPコマンド編集";
			this.tabPage4.UseVisualStyleBackColor = true;
			// label21
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(7, 149);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(275, 12);
			this.label21.TabIndex = 28;
			this.label21.Text = "※\"%1\"の表記で対象ファイルの絶対パスに置換されます。";
			// btnSaveFtpCmd
			this.btnSaveFtpCmd.Location = new System.Drawing.Point(486, 27);
			this.btnSaveFtpCmd.Name = "btnSaveFtpCmd";
			this.btnSaveFtpCmd.Size = new System.Drawing.Size(79, 20);
			this.btnSaveFtpCmd.TabIndex = 27;
			this.btnSaveFtpCmd.Text = "保存";
			this.btnSaveFtpCmd.UseVisualStyleBackColor = true;
			this.btnSaveFtpCmd.Click += new System.EventHandler(this.btnSaveFtpCmd_Click);
			// txtFtpCmdLine
			this.txtFtpCmdLine.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtFtpCmdLine.Location = new System.Drawing.Point(7, 28);
			this.txtFtpCmdLine.Multiline = true;
			this.txtFtpCmdLine.Name = "txtFtpCmdLine";
			this.txtFtpCmdLine.Size = new System.Drawing.Size(475, 118);
			this.txtFtpCmdLine.TabIndex = 11;
			// txtFtpCmdPath
			this.txtFtpCmdPath.Location = new System.Drawing.Point(111, 6);
			this.txtFtpCmdPath.Name = "txtFtpCmdPath";
			this.txtFtpCmdPath.Size = new System.Drawing.Size(370, 19);
			this.txtFtpCmdPath.TabIndex = 8;
			this.txtFtpCmdPath.Text = "C:\\";
			// btnRef2
			this.btnRef2.Location = new System.Drawing.Point(486, 6);
			this.btnRef2.Name = "btnRef2";
			this.btnRef2.Size = new System.Drawing.Size(78, 20);
			this.btnRef2.TabIndex = 10;
			this.btnRef2.Text = "参照";
			this.btnRef2.UseVisualStyleBackColor = true;
			this.btnRef2.Click += new System.EventHandler(this.btnRef2_Click);
			// label12
			this.label12.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
			this.label12.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label12.Location = new System.Drawing.Point(7, 6);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(103, 20);
			this.label12.TabIndex = 9;
			this.label12.Text = "FTPｺﾏﾝﾄﾞﾌｧｲﾙ";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// tabPage5
			this.tabPage5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tabPage5.Controls.Add(this.label22);
			this.tabPage5.Controls.Add(this.label20);
			this.tabPage5.Controls.Add(this.txtRcvData);
			this.tabPage5.Controls.Add(this.label17);
			this.tabPage5.Controls.Add(this.cmbEncode);
			this.tabPage5.Controls.Add(this.label15);
			this.tabPage5.Controls.Add(this.label16);
			this.tabPage5.Controls.Add(this.label14);
			this.tabPage5.Controls.Add(this.txtPostData);
			this.tabPage5.Controls.Add(this.label13);
			this.tabPage5.Controls.Add(this.txtServerUrl);
			this.tabPage5.Location = new System.Drawing.Point(4, 21);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage5.Size = new System.Drawing.Size(570, 168);
			this.tabPage5.TabIndex = 4;
			this.tabPage5.Text = "POST送信編集";
			this.tabPage5.UseVisualStyleBackColor = true;
			// label22
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(266, 58);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(242, 12);
			this.label22.TabIndex = 28;
			this.label22.Text = "※\"%3\"の表記でｲﾍﾞﾝﾄ発生日時に置換されます。";
			// label20
			this.label20.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
			this.label20.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label20.Location = new System.Drawing.Point(9, 73);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(80, 90);
			this.label20.TabIndex = 27;
			this.label20.Text = "受信ﾃﾞｰﾀ";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// txtRcvData
			this.txtRcvData.Location = new System.Drawing.Point(92, 73);
			this.txtRcvData.Multiline = true;
			this.txtRcvData.Name = "txtRcvData";
			this.txtRcvData.Size = new System.Drawing.Size(468, 90);
			this.txtRcvData.TabIndex = 26;
			// label17
			this.label17.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
			this.label17.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label17.Location = new System.Drawing.Point(10, 50);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(80, 20);
			this.label17.TabIndex = 25;
			this.label17.Text = "ｴﾝｺｰﾄﾞ";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// cmbEncode
			this.cmbEncode.FormattingEnabled = true;
			this.cmbEncode.Items.AddRange(new object[] {
				"shift_jis",
				"utf-8",
				"euc-jp"});
			this.cmbEncode.Location = new System.Drawing.Point(92, 50);
			this.cmbEncode.Name = "cmbEncode";
			this.cmbEncode.Size = new System.Drawing.Size(95, 20);
			this.cmbEncode.TabIndex = 24;
			this.cmbEncode.Text = "shift_jis";
			// label15
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(266, 43);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(306, 12);
			this.label15.TabIndex = 23;
			this.label15.Text = "※\"%2\"の表記で「作成/変更/削除」の事象名に置換されます。";
			// label16
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(266, 29);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(234, 12);
			this.label16.TabIndex = 22;
			this.label16.Text = "※\"%1\"の表記で対象ファイル名に置換されます。";
			// label14
			this.label14.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
			this.label14.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label14.Location = new System.Drawing.Point(10, 28);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(80, 20);
			this.label14.TabIndex = 21;
			this.label14.Text = "POSTﾃﾞｰﾀ";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// txtPostData
			this.txtPostData.Location = new System.Drawing.Point(92, 28);
			this.txtPostData.Name = "txtPostData";
			this.txtPostData.Size = new System.Drawing.Size(173, 19);
			this.txtPostData.TabIndex = 20;
			// label13
			this.label13.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
			this.label13.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label13.Location = new System.Drawing.Point(10, 6);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(80, 20);
			this.label13.TabIndex = 19;
			this.label13.Text = "ｻｰﾊﾞｰURL";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// txtServerUrl
			this.txtServerUrl.Location = new System.Drawing.Point(92, 6);
			this.txtServerUrl.Name = "txtServerUrl";
			this.txtServerUrl.Size = new System.Drawing.Size(361, 19);
			this.txtServerUrl.TabIndex = 18;
			// frmMain
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(578, 388);
			this.Controls.Add(this.btnSaveEnv);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.menuStrip1);
			this.Controls.Add(this.btnToTaskTray);
			this.Controls.Add(this.pnlSetting1);
			this.Controls.Add(this.btnQuit);
			this.Controls.Add(this.btnFinish);
			this.Controls.Add(this.btnStart);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMain";
			this.Text = "Audit Folder Pro - フォルダ監視";
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.pnlSetting1.ResumeLayout(false);
			this.pnlSetting1.PerformLayout();
			this.grpBox.ResumeLayout(false);
			this.grpBox.PerformLayout();
			this.contextMenuStrip1.ResumeLayout(false);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.tabPage4.ResumeLayout(false);
			this.tabPage4.PerformLayout();
			this.tabPage5.ResumeLayout(false);
			this.tabPage5.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// メインフォームロード時のイベントハンドラ
		/// </summary>
		/// <param name="sender">メインからの引き数</param>
		/// <param name="e">その他の引き数</param>
		private void frmMain_Load(object sender, System.EventArgs e)
		{
			Rectangle rect;
			int ScreenW;
			int ScreenH;
			// WorkingArea excludes the taskbar, so the placement at the end of this handler puts
			// the window in the bottom-right corner just above the taskbar.
			rect=System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
			ScreenW=rect.Width;
			ScreenH=System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;
			string strLCode="";
			string strUserID="";
			string strLKey="";
			string strMsg="使用期限のお知らせ";
			string strWork="";
			
			RegistryKey regkeyLcns;
			// Opened read-only; a null key means no licence data has been stored yet and a trial
			// period is started.
			regkeyLcns=Registry.LocalMachine.OpenSubKey(@"SOFTWARE\AuditFolderPro\Acount",false);
			if(regkeyLcns== null)
			{
				// First run: the expiry is today plus 60 days, written as a culture-dependent
				// short date string and then encrypted with a key made from the user id and a
				// fixed suffix.
				DateTime dtmOffTime=DateTime.Today;
				dtmOffTime=dtmOffTime.AddDays(60);
				strLCode=dtmOffTime.ToShortDateString();
				strUserID="Unknown";
				strLKey=EncryptString(strLCode,strUserID+"_AuditFolderPro");
				// No try block surrounds this write, so a registry exception here leaves the Load
				// handler without placing the window or reading the Config settings.
				RegistryKey regKey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\AuditFolderPro\Acount");
				regKey.SetValue("LicenseKey",strLKey);
				regKey.SetValue("UserID",strUserID);
				
			}
			else
			{
				strLKey=(string)regkeyLcns.GetValue("LicenseKey");
				strUserID=(string)regkeyLcns.GetValue("UserID");
				// Decrypting with the user id read back from the registry reverses EncryptString;
				// the result is the short date string written on first run.
				strLCode=DecryptString(strLKey,strUserID+"_AuditFolderPro");

				// DateTime.Parse uses the current culture, the same one ToShortDateString used
				// when writing, so the stored text round-trips only under the same regional
				// settings.
				TimeSpan OffTime=DateTime.Parse(strLCode) - DateTime.Today ;
			
				// Both dates are at midnight, so Days is a whole count. For example, 5 days left
				// shows the expiry notice, 30 days shows nothing, and 0 or fewer days is treated
				// as expired.
				if( OffTime.Days>0)
				{
					if(OffTime.Days<10)
					{
						strWork="使用期限は " + strLCode + "迄です。\n";
						MessageBox.Show(strWork,strMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
				else
				{
					strWork="使用期限は終了しました。引き続きご使用する場合は、ユーザー登録を申請下さい。";
					MessageBox.Show(strWork,strMsg, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					frmVersion frmVer=new frmVersion();
					frmVer.ShowDialog(this);
					// Application.Exit closes the forms but returns normally, so the rest of this
					// handler still runs afterwards.
					Application.Exit();
				}
			}
			this.Left=ScreenW-this.Width;
			this.Top=ScreenH-this.Height;
			// Published here rather than in the constructor, so other forms see the instance only
			// after load.
			_frmMainInstance=this;
			RegistryKey regKey2;
			// When the Config key is missing, the designer defaults stay in place and only the FTP
			// script path gets a default.
			regKey2 = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\AuditFolderPro\Config",false);
			if(regKey2!= null)
			{
				try
				{
					// GetValue returns null for a missing value, and ToString then throws into the
					// catch below. Any setting after the failing one keeps its designer default.
					txtTargetPath.Text       =regKey2.GetValue("TargetPath").ToString();
					txtExt1.Text             =regKey2.GetValue("TargetExt").ToString();
					chkSubDir.Checked        =Convert.ToBoolean(regKey2.GetValue("CheckSubDir"));
					chkStartAudit.Checked    =Convert.ToBoolean(regKey2.GetValue("StartAudit"));
					chkStartOnBoot.Checked   =Convert.ToBoolean(regKey2.GetValue("StartOnBoot"));
					cmbTargetType.Text       =regKey2.GetValue("TargetType").ToString();
					txtTargetName.Text       =regKey2.GetValue("TargetName").ToString();
					cmbTargetEvent.Text      =regKey2.GetValue("TargetEvent").ToString();
					cmbAction.Text           =regKey2.GetValue("Action").ToString();
					// Shows the tab that edits the chosen action, using the same index mapping as
					// cmbAction_Leave.
					switch(cmbAction.Text)
					{
						case "ポップアップ通知する":
							tabControl1.SelectedIndex=1;
							break;
						case "DOSコマンドを実行する":
							tabControl1.SelectedIndex=2;
							break;
						case "FTPコマンドを実行する":
							tabControl1.SelectedIndex=3;
							break;
						case "POSTでﾃﾞｰﾀ送信する":
							tabControl1.SelectedIndex=4;
							break;
						case "関連付けアプリで開く":
							tabControl1.SelectedIndex=0;
							break;
						case "何もしない":
							tabControl1.SelectedIndex=0;
							break;
					}
					// Auto-start happens here, before the remaining values are read. StartAudit
					// only uses the path, extension, type and subfolder controls, which are
					// already loaded above; moving this earlier would watch the defaults.
					if(chkStartAudit.Checked || chkStartOnBoot.Checked)
					{
						tabControl1.SelectedIndex=0;
						this.StartAudit();
					}
					
					txtCmdLine.Text          =regKey2.GetValue("DosCmd").ToString();
					cmbDateFmt.Text          =regKey2.GetValue("DateFormat").ToString();
					txtMainComment.Text      =regKey2.GetValue("MainComment").ToString();
					txtSubComment.Text       =regKey2.GetValue("SubComment").ToString();
					txtFtpCmdPath.Text       =regKey2.GetValue("FtpCmdPath").ToString();
					txtServerUrl.Text        =regKey2.GetValue("ServerUrl").ToString();
					txtPostData.Text         =regKey2.GetValue("PostData").ToString();
					cmbEncode.Text           =regKey2.GetValue("Encode").ToString();
					chkTaskTray.Checked      =Convert.ToBoolean(regKey2.GetValue("TaskTray"));
				}
				catch (Exception exp)
				{
					strMsg="レジストリ読込みエラー";
					strWork=exp.Message;
					MessageBox.Show(strWork,strMsg,MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
			}
			else
			{
				// Default FTP script is ftpcmd.ftp in the executable's folder.
				txtFtpCmdPath.Text=Path.GetDirectoryName(Application.ExecutablePath) + @"\" + @"ftpcmd.ftp" ;
			}
			// The script text is read as shift_jis, the same encoding the save button and
			// ExecFtpCmd use for this file.
			if(File.Exists(txtFtpCmdPath.Text))
			{
				StreamReader sReader;
				sReader = new StreamReader(txtFtpCmdPath.Text, System.Text.Encoding.GetEncoding("shift_jis"));
				txtFtpCmdLine.Text=sReader.ReadToEnd();
				sReader.Close();
			}
			else
			{
				txtFtpCmdLine.Text="";
			}
			// The form is minimized and removed from the taskbar; it stays reachable through the
			// tray icon's context menu.
			if(chkTaskTray.Checked)
			{
				//Monoでは最小化した後にShowInTaskbarを変えると応答しなくなるため先に変える
				this.ShowInTaskbar=false;
				this.WindowState=FormWindowState.Minimized;
			}
		}

		/// <summary>
		/// 監視開始ボタンクリック時のイベントハンドラ
		/// </summary>
		/// <param name="sender">メインからの引き数</param>
		/// <param name="e">その他の引き数</param>
		private void btnStart_Click(object sender, System.EventArgs e)
		{
			this.StartAudit();
		}

		/// <summary>
		/// Creates and starts the watcher from the current settings panel, or does nothing if one
		/// is already running. It is called by the start button and by the load handler's
		/// auto-start.
		/// </summary>
		private void StartAudit()
		{
			// Guard against a second start; without it a second watcher would be created and the
			// first one's events would still arrive.
			if(watcher !=null)
			{
				return;
			}

			watcher = new System.IO.FileSystemWatcher();

			tabControl1.SelectedIndex=0;
			/* フィルターを追加。。。 */
			try
			{
				// The Path setter throws when the directory does not exist, so this is where a
				// missing or empty folder is detected.
				watcher.Path =  txtTargetPath.Text;
			}
			catch
			{
				//監視フォルダが無い時は監視を開始せず、再度開始できるように戻す
				watcher.Dispose();
				// Reset to null so the guard at the top lets the user try again after fixing the
				// path.
				watcher=null;
				string strMsg="監視フォルダが見つかりません。";
				MessageBox.Show(strMsg,"監視開始",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				lstLogView1.Items.Add(System.DateTime.Now.ToString("G") + " " + strMsg);
				return;
			}
			// An empty Filter matches every file; txtExt1 is expected in "*.txt" form, which
			// txtExt1_Leave checks.
			watcher.Filter="";
			if(txtExt1.Text !="")
			{
				watcher.Filter = txtExt1.Text;
			}
			// Only the three listed type texts set NotifyFilter; any other typed text leaves the
			// watcher's default filter.
			switch(cmbTargetType.Text)
			{
				case "ﾌｫﾙﾀﾞ":
					watcher.NotifyFilter= NotifyFilters.DirectoryName|NotifyFilters.LastWrite;
					break;
				case "ﾌｧｲﾙ":
					watcher.NotifyFilter= NotifyFilters.FileName|NotifyFilters.LastWrite;
					break;
				case "ﾌｧｲﾙとﾌｫﾙﾀﾞ":
					watcher.NotifyFilter= NotifyFilters.FileName|NotifyFilters.DirectoryName|NotifyFilters.LastWrite;
					break;
			}
			watcher.IncludeSubdirectories=chkSubDir.Checked;

			// Events are delivered on the UI thread through this form, so the handlers can update
			// controls and show dialogs directly.
			watcher.SynchronizingObject = this;

			// Created, Changed and Deleted share one handler that branches on ChangeType; renames
			// go to a separate handler that only logs.
			watcher.Changed += new FileSystemEventHandler(watcher_Changed);
			watcher.Created += new FileSystemEventHandler(watcher_Changed);
			watcher.Deleted += new FileSystemEventHandler(watcher_Changed);
			watcher.Renamed += new RenamedEventHandler(watcher_Renamed);

			watcher.EnableRaisingEvents = true;
			
			lstLogView1.Items.Add(System.DateTime.Now.ToString("G")+" 監視を開始しました。");
			btnStart.Enabled=false;
			btnFinish.Enabled=true;
			// The settings panel is disabled while monitoring, so the controls keep matching the
			// running watcher until it is stopped.
			pnlSetting1.Enabled=false;	
		}

		/// <summary>
		/// 監視終了ボタンクリック時のイベントハンドラ
		/// </summary>
		/// <param name="sender">メインからの引き数</param>
		/// <param name="e">その他の引き数</param>
		private void btnFinish_Click(object sender, System.EventArgs e)
		{
			// The stop button is enabled only after a successful start, so watcher is non-null
			// here.
			watcher.EnableRaisingEvents = false;
			watcher.Dispose();
			watcher=null;
			lstLogView1.Items.Add(System.DateTime.Now.ToString("G")+" 監視を終了しました。");
			btnStart.Enabled=true;
			btnFinish.Enabled=false;	
			pnlSetting1.Enabled=true;	
		}

		/// <summary>
		/// フォルダ監視実際に実行するイベントハンドラ
		/// </summary>
		/// <param name="source">メインからの引き数</param>
		/// <param name="e">その他の引き数</param>
		private void watcher_Changed(object source, FileSystemEventArgs e)
		{
			frmPopupForm.ShowInTaskbar=false;
			string strFile;
			strFile = System.IO.Path.GetFileName(e.FullPath);
			// Stored before the name and event checks, so strFullPath reflects every event,
			// matched or not.
			strFullPath=e.FullPath;
			// Each branch always logs the event, then acts only if the name matches and the chosen
			// event equals this change type. For example, with event "変更" selected, a Created
			// event only writes a log line.
			switch (e.ChangeType)
			{
				case System.IO.WatcherChangeTypes.Changed:   // 変更
					lstLogView1.Items.Add(System.DateTime.Now.ToString("G")+" [" + strFile + "]が変更されました。");
					// The name matches when the box holds the placeholder text or is empty, or
					// when it equals the file name exactly (case-sensitive, file name only, not
					// the path).
					if((txtTargetName.Text=="(無指定)" || txtTargetName.Text==strFile || txtTargetName.Text=="") && cmbTargetEvent.Text=="変更")
					{
						strBehave                   ="変更";
						strChgTime                  =DateTime.Now.ToString("G");
						strTargetName               =Path.GetFileName(this.strFullPath);
						strMainComment              =txtMainComment.Text;
						// %1 becomes the file name and %2 the event word. For example, the default
						// sub text "が%2されました。" on a change becomes "が変更されました。".
						strMainComment              =strMainComment.Replace("%1",strTargetName);
						strMainComment              =strMainComment.Replace("%2",strBehave);
						strSubComment               =txtSubComment.Text;
						strSubComment               =strSubComment.Replace("%1",strTargetName);
						strSubComment               =strSubComment.Replace("%2",strBehave);
					
						// Dispatches on the action combo text; text that matches none of the cases
						// does nothing.
						switch (cmbAction.Text)
						{
							// ShowDialog runs a nested message loop, so further watcher events can
							// be handled while the popup is open. The Visible check then activates
							// the open popup instead of showing it again.
							case "ポップアップ通知する":
								//ポップアップフォーム表示
								if(frmPopupForm.Visible==true)
								{
									frmPopupForm.Activate();
								}
								else
								{
									frmPopupForm.ShowDialog();
								}
								break;
							case "DOSコマンドを実行する":
								//DOSコマンドを実行ルーチンへ
								ExecCmdLine(txtCmdLine.Text,e.FullPath);
								break;
							case "FTPコマンドを実行する":
								//FTPコマンドを実行ルーチンへ
								ExecFtpCmd(txtFtpCmdPath.Text,e.FullPath);
								break;
							case "POSTでﾃﾞｰﾀ送信する":
								//POSTﾃﾞｰﾀを送信ルーチンへ
								SendPostData(strTargetName,strBehave,strChgTime);
								break;
							case "関連付けアプリで開く":
								//ファイル実行動作
								ExecAssocApp(strFullPath);
								break;
							case "何もしない":
								break;
						}
					}
					break;
				case System.IO.WatcherChangeTypes.Created:   // 作成
					lstLogView1.Items.Add(System.DateTime.Now.ToString("G")+" [" + strFile + "]が作成されました。");
					// Same steps as the Changed branch, taken when "作成" is the chosen event.
					if((txtTargetName.Text=="(無指定)" || txtTargetName.Text==strFile || txtTargetName.Text=="") && cmbTargetEvent.Text=="作成")
					{
						strBehave                   ="作成";
						strChgTime                  =DateTime.Now.ToString("G");
						strTargetName               =Path.GetFileName(this.strFullPath);
						strMainComment              =txtMainComment.Text;
						strMainComment              =strMainComment.Replace("%1",strTargetName);
						strMainComment              =strMainComment.Replace("%2",strBehave);
						strSubComment               =txtSubComment.Text;
						strSubComment               =strSubComment.Replace("%1",strTargetName);
						strSubComment               =strSubComment.Replace("%2",strBehave);
					
						switch (cmbAction.Text)
						{
							case "ポップアップ通知する":
								//ポップアップフォーム表示
								if(frmPopupForm.Visible==true)
								{
									frmPopupForm.Activate();
								}
								else
								{
									frmPopupForm.ShowDialog();
								}
								break;
							case "DOSコマンドを実行する":
								//DOSコマンドを実行ルーチンへ
								ExecCmdLine(txtCmdLine.Text,e.FullPath);
								break;
							case "FTPコマンドを実行する":
								//FTPコマンドを実行ルーチンへ
								ExecFtpCmd(txtFtpCmdPath.Text,e.FullPath);
								break;
							case "POSTでﾃﾞｰﾀ送信する":
								//POSTﾃﾞｰﾀを送信ルーチンへ
								SendPostData(strTargetName,strBehave,strChgTime);
								break;
							case "関連付けアプリで開く":
								//ファイル実行動作
								ExecAssocApp(strFullPath);
								break;
							case "何もしない":
								break;
						}
					}
					break;
				case System.IO.WatcherChangeTypes.Deleted:   // 削除
					lstLogView1.Items.Add(System.DateTime.Now.ToString("G")+" [" + strFile + "]が削除されました。");
					// Same steps as the Changed branch for "削除". The path no longer exists at this
					// point, so the associated-app action reaches its error message.
					if((txtTargetName.Text=="(無指定)" || txtTargetName.Text==strFile || txtTargetName.Text=="") && cmbTargetEvent.Text=="削除")
					{
						strBehave                   ="削除";
						strChgTime                  =DateTime.Now.ToString("G");
						strTargetName               =Path.GetFileName(this.strFullPath);
						strMainComment              =txtMainComment.Text;
						strMainComment              =strMainComment.Replace("%1",strTargetName);
						strMainComment              =strMainComment.Replace("%2",strBehave);
						strSubComment               =txtSubComment.Text;
						strSubComment               =strSubComment.Replace("%1",strTargetName);
						strSubComment               =strSubComment.Replace("%2",strBehave);
					
						switch (cmbAction.Text)
						{
							case "ポップアップ通知する":
								//ポップアップフォーム表示
								if(frmPopupForm.Visible==true)
								{
									frmPopupForm.Activate();
								}
								else
								{
									frmPopupForm.ShowDialog();
								}
								break;
							case "DOSコマンドを実行する":
								//DOSコマンドを実行ルーチンへ
								ExecCmdLine(txtCmdLine.Text,e.FullPath);
								break;
							case "FTPコマンドを実行する":
								//FTPコマンドを実行ルーチンへ
								ExecFtpCmd(txtFtpCmdPath.Text,e.FullPath);
								break;
							case "POSTでﾃﾞｰﾀ送信する":
								//POSTﾃﾞｰﾀを送信ルーチンへ
								SendPostData(strTargetName,strBehave,strChgTime);
								break;
							case "関連付けアプリで開く":
								//ファイル実行動作
								ExecAssocApp(strFullPath);
								break;
							case "何もしない":
								break;
						}
					}
					break;
			}
		}

		/// <summary>
		/// フォルダ名変更時のイベントハンドラ
		/// </summary>
		/// <param name="source">メインからの引き数</param>
		/// <param name="e">その他の引き数</param>
		private void watcher_Renamed(object source, RenamedEventArgs e)
		{
			// Updates the shared fields to the new name and logs the rename; no name or event
			// filter is applied and no action runs.
			strBehave                   ="名前変更";
			strChgTime                  =DateTime.Now.ToString("G");
			strFullPath                 =e.FullPath;
			strTargetName               =Path.GetFileName(this.strFullPath);
			lstLogView1.Items.Add(strChgTime+" [" + strTargetName + "]の名前が変更されました。");
		}

		/// <summary>
		/// 監視フォルダ参照ボタンのイベントハンドラ
		/// </summary>
		/// <param name="sender">メインからの引き数</param>
		/// <param name="e">その他の引き数</param>
		private void btnRef_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog Fbd=new FolderBrowserDialog();
			Fbd.Description="監視するフォルダを指定してください。";
			Fbd.RootFolder=System.Environment.SpecialFolder.Desktop;
			Fbd.SelectedPath=@"C:\Windows" ;
			Fbd.ShowNewFolderButton=false;

			// The text box changes only when the dialog returns OK; cancelling keeps the old path.
			if(Fbd.ShowDialog(this)==DialogResult.OK)
			{
				txtTargetPath.Text=Fbd.SelectedPath;
			}
		}

		/// <summary>
		/// FTPｺﾏﾝﾄﾞﾌｧｲﾙの参照
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnRef2_Click(object sender, System.EventArgs e)
		{
			//Ftpｺﾏﾝﾄﾞﾌｧｲﾙの読み込み

			OpenFileDialog openFileDialog1 = new OpenFileDialog();
			openFileDialog1.FileName=@"ftpcmd.ftp";
			if(txtFtpCmdPath.Text.Length>0)
			{
				// The dialog opens in the folder of the current script path, falling back to the
				// dialog's own default when that path is empty.
				openFileDialog1.InitialDirectory=Path.GetDirectoryName(txtFtpCmdPath.Text);
			}

			//ファイルの種類を設定
			openFileDialog1.Filter ="FTPｺﾏﾝﾄﾞﾌｧｲﾙ(*.ftp)|*.ftp|すべてのファイル(*.*)|*.*";
			openFileDialog1.FilterIndex = 1;

			//タイトルを設定
			openFileDialog1.Title = "FTPコマンドファイルを選択してください";

			//ダイアログボックスを閉じる前に現在のディレクトリを復元するようにする
			openFileDialog1.RestoreDirectory = true;

			//存在しないファイルの名前が指定されたとき警告を表示する
			//デフォルトでTrueなので指定する必要はない
			openFileDialog1.CheckFileExists = true;
			//存在しないパスが指定されたとき警告を表示する
			//デフォルトでTrueなので指定する必要はない
			openFileDialog1.CheckPathExists = true;
			
			//ダイアログを表示する
			if(openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				// Loading a script replaces the editor text with the file's contents, decoded as
				// shift_jis.
				txtFtpCmdPath.Text=openFileDialog1.FileName;
				StreamReader sReader;
				sReader = new StreamReader(openFileDialog1.FileName, System.Text.Encoding.GetEncoding("shift_jis"));
				txtFtpCmdLine.Text=sReader.ReadToEnd();
				sReader.Close();
			}
		}

		/// <summary>
		/// FTPｺﾏﾝﾄﾞﾌｧｲﾙの保存
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSaveFtpCmd_Click(object sender, System.EventArgs e)
		{
			//Ftpｺﾏﾝﾄﾞﾌｧｲﾙの書き込み

			SaveFileDialog saveFileDialog1 = new SaveFileDialog();
			saveFileDialog1.FileName=@"ftpcmd.ftp";
			if(txtFtpCmdPath.Text.Length>0)
			{
				saveFileDialog1.InitialDirectory=Path.GetDirectoryName(txtFtpCmdPath.Text);
			}

			//ファイルの種類を設定
			saveFileDialog1.Filter ="FTPｺﾏﾝﾄﾞﾌｧｲﾙ(*.ftp)|*.ftp|すべてのファイル(*.*)|*.*";
			saveFileDialog1.FilterIndex = 1;

			//タイトルを設定
			saveFileDialog1.Title = "FTPｺﾏﾝﾄﾞﾌｧｲﾙの保存先を指定してください";

			//ダイアログボックスを閉じる前に現在のディレクトリを復元するようにする
			saveFileDialog1.RestoreDirectory = true;
			
			//既に存在する名前を指定したとき警告する
			saveFileDialog1.OverwritePrompt = true;
			//存在しないパスが指定されたとき警告を表示する
			//デフォルトでTrueなので指定する必要はない
			saveFileDialog1.CheckPathExists = true;

			//ダイアログを表示する
			if(saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				StreamWriter sWriter;
				// Overwrites the file as shift_jis. The path box then points at the saved file, so
				// later FTP actions use it.
				sWriter = new StreamWriter(saveFileDialog1.FileName, false, System.Text.Encoding.GetEncoding("shift_jis"));
				sWriter.Write(txtFtpCmdLine.Text);
				sWriter.Close();
				txtFtpCmdPath.Text=saveFileDialog1.FileName;
			}
		}

		/// <summary>
		/// 終了ボタンのイベントハンドラ
		/// </summary>
		/// <param name="sender">メインからの引き数</param>
		/// <param name="e">その他の引き数</param>
		private void btnQuit_Click(object sender, System.EventArgs e)
		{
			// The menu items for quitting also route here; closing the main form ends the
			// application, and Dispose hides the tray icon.
			this.Close();
		}

		/// <summary>
		/// 拡張子の誤入力対策
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txtExt1_Leave(object sender, System.EventArgs e)
		{
			bool boolExtChk=false;
			string strErrMsg="書式は '*.txt' のように入力して下さい。";
			string strErrTitle="対象ﾌｧｲﾙ拡張子の指定";
			// Accepts an empty box or any text starting with "*.". For example, "*.txt" passes,
			// while "txt" and "*" (shorter than two characters) show the warning.
			if(txtExt1.Text!="")
			{
				if(txtExt1.Text.Length>1)
				{
					string strExt;
					strExt=txtExt1.Text.Substring(0,2);
					if(strExt=="*.")
					{
						boolExtChk=true;
					}
				}
				if(boolExtChk==false)
				{
					MessageBox.Show(strErrMsg,strErrTitle,MessageBoxButtons.OKCancel,MessageBoxIcon.Warning);
					// Focus is returned to the box so the user can correct the entry.
					txtExt1.Select();
				}
			}
		}

		/// <summary>
		/// ﾛｸﾞの保存処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SaveLogToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			int lp;
			string sMsg;
			sMsg="ログ情報リストをクリアしますか？";
			string sMsg2;
			sMsg2="ログ情報リストのクリア";
			//「ファイル」→「保存」メニューが選択された時
			//SaveFileDialogクラスのインスタンスを作成
			SaveFileDialog sfd = new SaveFileDialog();
			//既定のファイル名に日付を指定
			sfd.FileName=DateTime.Now.ToString("yyyyMMdd") + ".log";
			//初期ディレクトリの指定
			sfd.InitialDirectory = @"C:\" ;
			//[ファイルの種類] ボックスに表示する選択肢を指定
			sfd.Filter = "logファイル(*.log)|*.log|全てのファイル(*.*)|*.*";
			//[ファイルの種類] ボックスの最初に "logファイル" が
			//選択されているように設定
			sfd.FilterIndex = 1;
			//タイトルを設定
			sfd.Title = "保存先のファイルを選択してください";
			//ダイアログボックスを閉じる前に現在のディレクトリを復元するようにする
			sfd.RestoreDirectory = true;
			//ダイアログを表示する
			if(sfd.ShowDialog() == DialogResult.OK)
			{
				StreamWriter sWriter;
				// Writes one log entry per line using code page 932, the same Japanese encoding
				// the FTP script code names "shift_jis".
				sWriter = new StreamWriter(sfd.FileName, false, System.Text.Encoding.GetEncoding(932));
				for(lp=0;lp<lstLogView1.Items.Count;lp++)
				{
					sWriter.WriteLine(lstLogView1.Items[lp].ToString());
				}
				sWriter.Close();
			}
			// The clear prompt appears whether the save dialog was confirmed or cancelled.
			if (MessageBox.Show(sMsg,sMsg2,MessageBoxButtons.OKCancel,MessageBoxIcon.Warning) == DialogResult.OK)
			{
				lstLogView1.Items.Clear();
			}
		}

		/// <summary>
		/// スクリーン下部タスクトレイへ常駐
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnToTaskTray_Click(object sender, System.EventArgs e)
		{
			// Hiding removes the window entirely; the tray menu's show item is the way back.
			this.Hide();
		}

		/// <summary>
		/// ﾒｲﾝ画面の表示
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DispMainToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.Show();
			// Restoring Normal undoes the minimized state set at load when the tray option is on.
			this.WindowState=FormWindowState.Normal;
		}

		/// <summary>
		/// 関連付けアプリで開く場合
		/// </summary>
		/// <param name="strPath"></param>
		private void ExecAssocApp(string strPath)
		{
			try
			{
				// Process.Start with a bare path uses the shell's file association. Any failure,
				// such as a deleted file or no association, is logged.
				Process.Start(strPath);
			}
			catch
			{
				string strMsg="関連付けアプリ起動時にエラーが発生しました。";
				MessageBox.Show(strMsg,"関連付けアプリで開く",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				lstLogView1.Items.Add(System.DateTime.Now.ToString("G") + " " + strMsg);
			}
		}

		/// <summary>
		/// DOSコマンドを実行する場合
		/// </summary>
		/// <param name="strCmdLine"></param>
		private void ExecCmdLine(string strCmdLine,string strPath)
		{
			// Runs the command through cmd.exe with /C, replacing %1 with the quoted full path. It
			// captures standard output into txtCmdResult and blocks the UI thread until the
			// command exits.
			System.Diagnostics.Process P;
			try
			{
				P = new System.Diagnostics.Process();
				// ComSpec is the environment variable that holds the command interpreter's path.
				P.StartInfo.FileName = System.Environment.GetEnvironmentVariable("ComSpec");
				P.StartInfo.CreateNoWindow = true;
				P.StartInfo.UseShellExecute = false;
				P.StartInfo.RedirectStandardInput = false;
				P.StartInfo.RedirectStandardOutput = true;
				string strQuotedPath="\"" + strPath + "\"";
				// The already-quoted form is replaced first so it is not quoted twice. For
				// example, "DIR %1 " with C:\a b\x.txt becomes DIR "C:\a b\x.txt", and "type "%1""
				// gets a single pair of quotes.
				strCmdLine=strCmdLine.Replace("\"%1\"",strQuotedPath);
				strCmdLine=strCmdLine.Replace("%1",strQuotedPath);
				P.StartInfo.Arguments ="/C " + strCmdLine;
				P.Start();
				lstLogView1.Items.Add(System.DateTime.Now.ToString("G") + " DOSｺﾏﾝﾄﾞ実行:" + strCmdLine);
				// Output is read to the end before WaitForExit, so a process that fills the pipe
				// buffer cannot wait forever on a reader that is itself waiting.
				this.txtCmdResult.Text=P.StandardOutput.ReadToEnd();
				P.WaitForExit();
	  		 	//コマンドプロンプトの終了を待つ

				lstLogView1.Items.Add(System.DateTime.Now.ToString("G") + " DOSｺﾏﾝﾄﾞが正常に終了しました。");
			}
			catch
			{
				string strMsg="DOSコマンド実行時にエラーが発生しました。";
				string strMsg2="DOSコマンド実行";
				MessageBox.Show(strMsg,strMsg2,MessageBoxButtons.OK,MessageBoxIcon.Warning);
				lstLogView1.Items.Add(System.DateTime.Now.ToString("G") + " " + strMsg);
			}
		}

		/// <summary>
		/// FTPｺﾏﾝﾄﾞを実行する場合
		/// </summary>
		/// <param name="strCmdPath"></param>
		private void ExecFtpCmd(string strCmdPath,string strPath)
		{
			//Ftpｺﾏﾝﾄﾞﾌｧｲﾙを一時ﾌｧｲﾙに退避
			string strWork;
			// The script is backed up here, %1 is filled in inside the script file itself, ftp
			// runs it, and the backup is then copied back. This keeps the %1 placeholder in the
			// file for the next event.
			string tmpPath=Path.GetDirectoryName(Application.ExecutablePath) + @"\" + @"ftpcmd.tmp";
			bool boolCopied=false;

			StreamReader sReader;
			try
			{
				System.IO.File.Copy(strCmdPath,tmpPath,true);
				// Set only after the backup exists, so the restore below never copies an old temp
				// file over the script.
				boolCopied=true;
				sReader = new StreamReader(txtFtpCmdPath.Text, System.Text.Encoding.GetEncoding("shift_jis"));
				strWork=sReader.ReadToEnd();
				sReader.Close();
				// %1 is replaced with the unquoted full path, unlike the DOS command, which adds
				// quotes.
				strWork=strWork.Replace("%1",strPath);
				//ｺﾏﾝﾄﾞﾌｧｲﾙに置換したﾃｷｽﾄを書込む。
				StreamWriter sWriter;
				sWriter = new StreamWriter(txtFtpCmdPath.Text, false, System.Text.Encoding.GetEncoding("shift_jis"));
				sWriter.Write(strWork);
				sWriter.Close();

				System.Diagnostics.Process P;
				P = new System.Diagnostics.Process();
				P.StartInfo.FileName = System.Environment.GetEnvironmentVariable("ComSpec");
				P.StartInfo.CreateNoWindow = true;
				P.StartInfo.UseShellExecute = false;
				P.StartInfo.RedirectStandardInput = false;
				P.StartInfo.RedirectStandardOutput = true;
				// -i turns off per-file prompts and -s: names the script file, so ftp runs without
				// waiting for keyboard input.
				P.StartInfo.Arguments ="/C " + "ftp -i -s:\"" + strCmdPath + "\"";
				P.Start();
				lstLogView1.Items.Add(System.DateTime.Now.ToString("G") + " FTPｺﾏﾝﾄﾞ実行:" + strCmdPath);
				// FTP output shares the result box on the DOS tab.
				this.txtCmdResult.Text=P.StandardOutput.ReadToEnd();
				P.WaitForExit();
	  		 	//コマンドプロンプトの終了を待つ

				lstLogView1.Items.Add(System.DateTime.Now.ToString("G") + " FTPｺﾏﾝﾄﾞが正常に終了しました。");
			}
			catch
			{
				string strMsg="FTPコマンド実行時にエラーが発生しました。";
				string strMsg2="FTPコマンド実行";
				MessageBox.Show(strMsg,strMsg2,MessageBoxButtons.OK,MessageBoxIcon.Warning);
				lstLogView1.Items.Add(System.DateTime.Now.ToString("G") + " " + strMsg);
			}

			//一時ﾌｧｲﾙから本来のﾌｧｲﾙ名に書戻し(退避できた時だけ)
			if(boolCopied)
			{
				// The restore sits outside the try, so the placeholder template is put back even
				// when running ftp failed.
				System.IO.File.Copy(tmpPath,strCmdPath,true);
			}
		}

		/// <summary>
		/// POSTﾃﾞｰﾀを送る場合
		/// </summary>
		/// <param name="strFName"></param>
		/// <param name="strEvent"></param>
		/// <param name="strDateTime"></param>
		private void SendPostData(string strFName, string strEvent,string strDateTime)
		{
			string strPostData;
			string strSafeData;
			try
			{
				// The POST template may contain %1 (file name), %2 (event word) and %3 (time).
				strPostData=txtPostData.Text;
				// An unknown encoding name makes GetEncoding throw, which ends in the error
				// message below.
				Encoding e = Encoding.GetEncoding(cmbEncode.Text);
				//区切りの & と = は残してｴﾝｺｰﾄﾞし、%1～%3 はｴﾝｺｰﾄﾞした値で置換
				strSafeData = System.Web.HttpUtility.UrlEncode(strPostData, e).Replace("%26","&").Replace("%3d","=");
				// Values are URL-encoded in the chosen encoding before being inserted, so an & or
				// = in a file name stays inside its value.
				strSafeData=strSafeData.Replace("%251",System.Web.HttpUtility.UrlEncode(strFName, e));
				strSafeData=strSafeData.Replace("%252",System.Web.HttpUtility.UrlEncode(strEvent, e));
				strSafeData=strSafeData.Replace("%253",System.Web.HttpUtility.UrlEncode(strDateTime, e));
				// After URL-encoding every character is ASCII, so these bytes are exactly the form
				// body and ContentLength below matches them.
				byte[] reqContent = System.Text.Encoding.ASCII.GetBytes(strSafeData);

				// リクエスト生成
				WebRequest req = WebRequest.Create(txtServerUrl.Text);
				req.Method="POST";
				req.ContentType="application/x-www-form-urlencoded";
				req.ContentLength=reqContent.Length;
				// ストリーム取得
				Stream st = req.GetRequestStream();

				// リクエスト送信
				st.Write(reqContent, 0, reqContent.Length);
				st.Close();

				// 応答取得
				WebResponse res = req.GetResponse();
				Stream resSt = res.GetResponseStream();

				// 応答文字取得
				StreamReader sr = new System.IO.StreamReader(resSt, e);
				txtRcvData.Text=sr.ReadToEnd();
				sr.Close();
			}
			catch(Exception ex)
			{
				//エラー応答を閉じて接続を解放する
				WebException wex=ex as WebException;
				// A WebException from an error status carries an open response, which is closed
				// here to release the connection.
				if(wex!=null && wex.Response!=null)
				{
					wex.Response.Close();
				}
				string strMsg="POSTﾃﾞｰﾀ送信時にエラーが発生しました。";
				MessageBox.Show(strMsg,"POSTﾃﾞｰﾀ送信",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				lstLogView1.Items.Add(System.DateTime.Now.ToString("G") + " " + strMsg);
			}
		}

		/// <summary>
		/// 動作実行先の選択タブ移動
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmbAction_Leave(object sender, System.EventArgs e)
		{
			// Tab indices: 1 popup, 2 DOS, 3 FTP, 4 POST, and 0 (log) for the actions with no
			// settings. This runs when focus leaves the combo box.
			switch (cmbAction.Text)
			{
				case "ポップアップ通知する":
					//ポップアップ編集へ
					tabControl1.SelectedIndex=1;
					break;
				case "DOSコマンドを実行する":
					//DOSコマンド編集へ
					tabControl1.SelectedIndex=2;
					break;
				case "FTPコマンドを実行する":
					//FTPコマンド編集へ
					tabControl1.SelectedIndex=3;
					break;
				case "POSTでﾃﾞｰﾀ送信する":
					//POST送信編集へ
					tabControl1.SelectedIndex=4;
					break;
				case "関連付けアプリで開く":
					tabControl1.SelectedIndex=0;
					break;
				case "何もしない":
					tabControl1.SelectedIndex=0;
					break;
			}
		}

		/// <summary>
		/// 動作実行先の選択タブ移動２
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmbAction_SelectedValueChanged(object sender, System.EventArgs e)
		{
			// Same mapping as cmbAction_Leave, run when the combo's selected value changes.
			switch (cmbAction.Text)
			{
				case "ポップアップ通知する":
					//ポップアップ編集へ
					tabControl1.SelectedIndex=1;
					break;
				case "DOSコマンドを実行する":
					//DOSコマンド編集へ
					tabControl1.SelectedIndex=2;
					break;
				case "FTPコマンドを実行する":
					//FTPコマンド編集へ
					tabControl1.SelectedIndex=3;
					break;
				case "POSTでﾃﾞｰﾀ送信する":
					//POST送信編集へ
					tabControl1.SelectedIndex=4;
					break;
				case "関連付けアプリで開く":
					tabControl1.SelectedIndex=0;
					break;
				case "何もしない":
					tabControl1.SelectedIndex=0;
					break;
			}
		}

		private void バージョン情報AToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Form f=new frmVersion();
			f.ShowDialog();
		}

		/// <summary>
		/// 設定環境のﾚｼﾞｽﾄﾘ保存
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSaveEnv_Click(object sender, System.EventArgs e)
		{
			//レジストリに保存
			string strCaption="フォルダ監視 環境保存";
			// The failure text is set first so the catch can show it; it is replaced with the
			// success text only after every write succeeds.
			string strMsg="環境保存に失敗しました。システムサポートにご連絡下さい。";
			try
			{
				// CreateSubKey opens the key or creates it. Writing under HKEY_LOCAL_MACHINE needs
				// sufficient rights, and a failure ends in the catch.
				RegistryKey regKey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\AuditFolderPro\Config");

				regKey.SetValue("TargetPath",txtTargetPath.Text);
				regKey.SetValue("TargetExt",txtExt1.Text);
				// SetValue stores a bool as the string "True" or "False", which Convert.ToBoolean
				// in the load handler parses back.
				regKey.SetValue("CheckSubDir",chkSubDir.Checked);
				regKey.SetValue("StartAudit",chkStartAudit.Checked);
				regKey.SetValue("TaskTray",chkTaskTray.Checked);
				regKey.SetValue("StartOnBoot",chkStartOnBoot.Checked);
				regKey.SetValue("TargetType",cmbTargetType.Text);
				regKey.SetValue("TargetName",txtTargetName.Text);
				regKey.SetValue("TargetEvent",cmbTargetEvent.Text);
				regKey.SetValue("Action",cmbAction.Text);
				regKey.SetValue("DosCmd",txtCmdLine.Text);
				regKey.SetValue("DateFormat",cmbDateFmt.Text);
				regKey.SetValue("MainComment",txtMainComment.Text);
				regKey.SetValue("SubComment",txtSubComment.Text);
				regKey.SetValue("FtpCmdPath",txtFtpCmdPath.Text);
				regKey.SetValue("ServerUrl",txtServerUrl.Text);
				regKey.SetValue("PostData",txtPostData.Text);
				regKey.SetValue("Encode",cmbEncode.Text);
				regKey.Close();
				RegistryKey regKey2 ;
				if(chkStartOnBoot.Checked)
				{
					//スタートアップ登録
					regKey2=Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run",true);
					// Registers the executable under the Run key so it starts at logon; with
					// StartOnBoot saved as true, the load handler then starts monitoring.
					regKey2.SetValue(Application.ProductName,Application.ExecutablePath);
					regKey2.Close();
				}
				else
				{
					//スタートアップ解除
					regKey2=Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run",true);
					// Passing false makes DeleteValue do nothing when the entry is not there.
					regKey2.DeleteValue(Application.ProductName,false);
					regKey2.Close();
				}

				strMsg="設定環境を保存しました。";
				MessageBox.Show(strMsg,strCaption,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
			catch
			{
				MessageBox.Show(strMsg,strCaption,MessageBoxButtons.OK,MessageBoxIcon.Error);
				lstLogView1.Items.Add(System.DateTime.Now.ToString("G") + " レジストリ登録に失敗しました。");
			}
		}

		private void btnClearDosResult_Click(object sender, System.EventArgs e)
		{
			txtCmdResult.Text="";
		}

		private void btnRcvClear_Click(object sender, System.EventArgs e)
		{
		}
		#endregion

		#region 暗号処理
		/// <summary>
		/// Encrypts a UTF-8 string with DES and returns Base64. The key and the IV both come from
		/// the same key string, folded to 8 bytes by ResizeBytesArray.
		/// </summary>
		public static string EncryptString(string str, string key)
		{
			//文字列をbyte型配列に変換
			byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(str);

			//DESCryptoServiceProviderオブジェクトの作成
			DESCryptoServiceProvider des =
				new DESCryptoServiceProvider();
			//共有キーを設定
			byte[] keyBytes = System.Text.Encoding.UTF8.GetBytes(key);
			// des.Key.Length supplies the target size, so a key string of any length becomes a
			// valid DES key.
			des.Key = ResizeBytesArray(keyBytes, des.Key.Length);
			//初期化ベクタを設定
			des.IV = ResizeBytesArray(keyBytes, des.IV.Length);

			//暗号化されたデータを書き出すためのMemoryStream
			System.IO.MemoryStream ms =
				new System.IO.MemoryStream();
			//DES暗号化オブジェクトの作成
			System.Security.Cryptography.ICryptoTransform encryptor =
				des.CreateEncryptor();
			//書き込むためのCryptoStreamの作成
			System.Security.Cryptography.CryptoStream cs =
				new System.Security.Cryptography.CryptoStream(ms,
				encryptor,
				System.Security.Cryptography.CryptoStreamMode.Write);
			//ストリームに書き込む
			cs.Write(strBytes, 0, strBytes.Length);
			// FlushFinalBlock writes the padded last block; without it, ms.ToArray would miss the
			// final bytes.
			cs.FlushFinalBlock();
			//byte配列に変換
			byte[] encBytes = ms.ToArray();

			//閉じる
			cs.Close();
			ms.Close();

			//Base64で文字列に変更して結果を返す
			return System.Convert.ToBase64String(encBytes);
		}

		/// <summary>
		/// Reverses EncryptString with the same key derivation. A different key or corrupted text
		/// makes the Base64 decode or the decryption throw.
		/// </summary>
		public static string DecryptString(string str, string key)
		{
			//DESCryptoServiceProviderオブジェクトの作成
			DESCryptoServiceProvider des =
				new DESCryptoServiceProvider();

			//共有キーを設定
			byte[] keyBytes = System.Text.Encoding.UTF8.GetBytes(key);
			des.Key = ResizeBytesArray(keyBytes, des.Key.Length);
			//初期化ベクタを設定
			des.IV = ResizeBytesArray(keyBytes, des.IV.Length);

			//Base64で文字列をByte配列に戻す
			byte[] strBytes = System.Convert.FromBase64String(str);

			//読み込むためのMemoryStream
			System.IO.MemoryStream ms =
				new System.IO.MemoryStream(strBytes);
			//DES複号化オブジェクトの作成
			System.Security.Cryptography.ICryptoTransform decryptor =
				des.CreateDecryptor();
			//読み込むためのCryptoStreamの作成
			System.Security.Cryptography.CryptoStream cs =
				new System.Security.Cryptography.CryptoStream(ms,
				decryptor,
				System.Security.Cryptography.CryptoStreamMode.Read);

			System.IO.StreamReader reader =
				new System.IO.StreamReader(cs, System.Text.Encoding.UTF8);
			//文字列として読み込む
			string result = reader.ReadToEnd();

			//閉じる
			reader.Close();
			cs.Close();
			ms.Close();

			//文字列を返す
			return result;

		}

		/// <summary>
		/// Fits a byte array to newSize. A shorter array is copied and padded with zeros, and a
		/// longer one is folded by XOR, so byte i lands at position i mod newSize.
		/// </summary>
		private static byte[] ResizeBytesArray(byte[] bytes, int newSize)
		{
			//新しいbyte型配列を作成する
			byte[] newBytes = new byte[newSize];

			// Equal length copies unchanged. For example, 3 key bytes into 8 gives those 3 bytes
			// followed by 5 zeros.
			if (bytes.Length <= newSize)
			{
				for (int i = 0; i < bytes.Length; i++)
				{
					newBytes[i] = bytes[i];
				}
			}
			else
			{
				// Example: 10 bytes folded into 8 give out[0]=b0^b8 and out[1]=b1^b9, while out[2]
				// to out[7] are b2 to b7 unchanged.
				int pos = 0;
				//型配列の要素を順番に処理していく
				for (int i = 0; i < bytes.Length; i++)
				{
					//新しい配列の現在位置の値と古い配列の値をXORして、代入
					newBytes[pos] = (byte)(newBytes[pos] ^ bytes[i]);

					//インクリメント
					pos += 1;
					//新しい配列の長さ以上なら先頭に戻る
					if (pos >= newBytes.Length)
					{
						pos = 0;
					}
				}
			}
			//結果を返す
			return newBytes;
		}
		#endregion
	}
}
