/*
 * Tests what the main form does on start with its registry store: the trial key it writes or reads
 * under Acount, the notices shown near or past the end date, and the Config values it loads into
 * its controls. WriteKey stores an end date encrypted with frmMain's own method before a test
 * starts the form. Tests then read the registry, the controls and the dialogs answered on the way.
 */
using System;
using System.IO;
using System.Windows.Forms;
using AuditFolder;
using Microsoft.Win32;
using Xunit;

public class StartTests : Desk
{
	/// <summary>
	/// The key is the end date as a short date string, encrypted with the same key string the first
	/// test decrypts with.
	/// </summary>
	static void WriteKey(DateTime end)
	{
		RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\AuditFolderPro\Acount");
		key.SetValue("LicenseKey", frmMain.EncryptString(end.ToShortDateString(), "Unknown_AuditFolderPro"));
		key.SetValue("UserID", "Unknown");
	}

	[Fact]
	public void FirstStartWritesTheSixtyDayKeyAndASecondStartFindsIt()
	{
		Start();
		Assert.True(Main.Visible);
		RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\AuditFolderPro\Acount");
		string licenseKey = (string)key.GetValue("LicenseKey");
		// A first start with no key stores today plus 60 days.
		Assert.Equal(DateTime.Today.AddDays(60).ToShortDateString(), frmMain.DecryptString(licenseKey, "Unknown_AuditFolderPro"));
		Click("btnQuit");

		Start();
		Assert.True(Main.Visible);
		// A second start reuses the stored key and shows no dialog.
		Assert.Equal(licenseKey, Registry.LocalMachine.OpenSubKey(@"SOFTWARE\AuditFolderPro\Acount").GetValue("LicenseKey"));
		Assert.Empty(Seen);
	}

	[Fact]
	public void UnderTenDaysLeftSaysSo()
	{
		// Five days left is under ten, so a notice names the end date, yet the form still opens.
		WriteKey(DateTime.Today.AddDays(5));
		Start();
		Assert.True(Main.Visible);
		Assert.Contains(Seen, s => s.StartsWith("使用期限のお知らせ|使用期限は " + DateTime.Today.AddDays(5).ToShortDateString() + "迄です。"));
	}

	[Fact]
	public void AnEndedTrialWarnsShowsTheVersionAndEnds()
	{
		WriteKey(DateTime.Today);
		// Stays true unless the guard timer had to close the form, meaning it did not end within
		// 10 seconds.
		bool ended = true;
		Main = new frmMain();
		System.Windows.Forms.Timer guard = new System.Windows.Forms.Timer { Interval = 10000 };
		guard.Tick += (sender, e) => { ended = false; guard.Stop(); Main.Close(); };
		guard.Start();
		// Runs the form's own loop as Program does, since an ended trial closes the form during
		// start.
		Application.Run(Main);
		guard.Stop();
		Assert.True(ended);
		// An end date of today counts as ended: the notice comes first, then the version dialog.
		Assert.StartsWith("使用期限のお知らせ|使用期限は終了しました。", Seen[0]);
		Assert.StartsWith("バージョン情報|", Seen[1]);
		Assert.False(Get<NotifyIcon>("notifyIcon1").Visible);
	}

	[Fact]
	public void SavedSettingsComeBack()
	{
		string folder = Temp("settings");
		string ftpFile = Path.Combine(folder, "cmd.ftp");
		// Written in Shift_JIS, so 送信 must come back intact in the FTP text box.
		File.WriteAllText(ftpFile, "put %1 送信\n", System.Text.Encoding.GetEncoding("shift_jis"));
		RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\AuditFolderPro\Config");
		key.SetValue("TargetPath", folder);
		key.SetValue("TargetExt", "*.txt");
		key.SetValue("CheckSubDir", true);
		// StartAudit makes the form watch at once, shown by the first log line and the locked
		// settings panel.
		key.SetValue("StartAudit", true);
		key.SetValue("TaskTray", true);
		key.SetValue("StartOnBoot", false);
		key.SetValue("TargetType", "ﾌｧｲﾙ");
		key.SetValue("TargetName", "a.txt");
		key.SetValue("TargetEvent", "削除");
		key.SetValue("Action", "DOSコマンドを実行する");
		key.SetValue("DosCmd", "echo %1");
		key.SetValue("DateFormat", "表示しない");
		key.SetValue("MainComment", "主");
		key.SetValue("SubComment", "副");
		key.SetValue("FtpCmdPath", ftpFile);
		key.SetValue("ServerUrl", "http://localhost/");
		key.SetValue("PostData", "f=%1");
		key.SetValue("Encode", "utf-8");

		Start();

		Assert.Equal(folder, Get<TextBox>("txtTargetPath").Text);
		Assert.Equal("*.txt", Get<TextBox>("txtExt1").Text);
		Assert.True(Get<CheckBox>("chkSubDir").Checked);
		Assert.Equal("a.txt", Get<TextBox>("txtTargetName").Text);
		Assert.Equal("削除", Get<ComboBox>("cmbTargetEvent").Text);
		Assert.Equal("DOSコマンドを実行する", Get<ComboBox>("cmbAction").Text);
		Assert.Equal("echo %1", Get<TextBox>("txtCmdLine").Text);
		Assert.Equal("表示しない", Get<ComboBox>("cmbDateFmt").Text);
		Assert.Equal("副", Get<TextBox>("txtSubComment").Text);
		Assert.Equal("f=%1", Get<TextBox>("txtPostData").Text);
		Assert.Equal("utf-8", Get<ComboBox>("cmbEncode").Text);
		Assert.Equal("put %1 送信\n", Get<TextBox>("txtFtpCmdLine").Text);
		Assert.EndsWith(" 監視を開始しました。", (string)Get<ListBox>("lstLogView1").Items[0]);
		Assert.False(Get<Panel>("pnlSetting1").Enabled);
		// TaskTray keeps the form out of the taskbar.
		Assert.False(Main.ShowInTaskbar);
		Assert.Empty(Seen);
	}
}
