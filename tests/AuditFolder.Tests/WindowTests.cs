/*
 * Tests the main window's buttons and menus: saving settings to the Config key and the
 * start-on-boot Run entry, the FTP command file saved and loaded in Shift_JIS, saving and then
 * clearing the log, the tray round trip, the version dialog and quitting. File dialogs are
 * answered by typing a path into their name box through FileName and picking a button.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

public class WindowTests : Desk
{
	/// <summary>
	/// The Run key where saving adds or removes the AuditFolder value for start at logon.
	/// </summary>
	const string Run = @"Software\Microsoft\Windows\CurrentVersion\Run";

	[Fact]
	public void SavingWritesTheSettingsAndTheRunEntry()
	{
		// Created first, since saving fails without it, as the next test shows.
		Registry.LocalMachine.CreateSubKey(Run);
		Start();
		string folder = Temp("saved");
		Get<TextBox>("txtTargetPath").Text = folder;
		Get<ComboBox>("cmbAction").Text = "POSTでﾃﾞｰﾀ送信する";
		Get<CheckBox>("chkStartOnBoot").Checked = true;
		Click("btnSaveEnv");
		RegistryKey config = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\AuditFolderPro\Config");
		Assert.Equal(folder, config.GetValue("TargetPath"));
		Assert.Equal("POSTでﾃﾞｰﾀ送信する", config.GetValue("Action"));
		Assert.True(Convert.ToBoolean(config.GetValue("StartOnBoot")));
		Assert.Equal(Application.ExecutablePath, Registry.LocalMachine.OpenSubKey(Run).GetValue("AuditFolder"));

		Get<CheckBox>("chkStartOnBoot").Checked = false;
		Click("btnSaveEnv");
		// Unchecking removes the value again, and each save shows the same dialog.
		Assert.Null(Registry.LocalMachine.OpenSubKey(Run).GetValue("AuditFolder"));
		Assert.Equal(new[] { "フォルダ監視 環境保存|設定環境を保存しました。|OK", "フォルダ監視 環境保存|設定環境を保存しました。|OK" }, Seen);
	}

	[Fact]
	public void SavingWithoutTheRunKeyReportsTheFailure()
	{
		// Without the Run key, saving shows a failure dialog and logs the registry error as the
		// first line.
		Registry.LocalMachine.DeleteSubKeyTree(Run, false);
		Start();
		Click("btnSaveEnv");
		Assert.Equal(new[] { "フォルダ監視 環境保存|環境保存に失敗しました。システムサポートにご連絡下さい。|OK" }, Seen);
		Assert.EndsWith(" レジストリ登録に失敗しました。", (string)Get<ListBox>("lstLogView1").Items[0]);
	}

	[Fact]
	public void TheFtpCommandFileIsSavedAndLoadedInShiftJis()
	{
		Start();
		string file = Path.Combine(Temp("ftpfile"), "cmd.ftp");
		// Brings up the FTP tab before its buttons are clicked.
		Get<TabControl>("tabControl1").SelectedIndex = 3;
		Get<TextBox>("txtFtpCmdLine").Text = "put %1 送信先";
		Answer = dialog => FileName(dialog, file, "Save");
		Click("btnSaveFtpCmd");
		Assert.Equal("put %1 送信先", File.ReadAllText(file, Encoding.GetEncoding("shift_jis")));
		// Saving also puts the chosen file's path into the path box.
		Assert.Equal(file, Get<TextBox>("txtFtpCmdPath").Text);

		File.WriteAllText(file, "open 受信先", Encoding.GetEncoding("shift_jis"));
		Answer = dialog => FileName(dialog, file, "Open");
		Click("btnRef2");
		Assert.Equal("open 受信先", Get<TextBox>("txtFtpCmdLine").Text);
	}

	[Fact]
	public void TheLogIsSavedInCodePage932AndThenMayBeCleared()
	{
		Start();
		Watch("何もしない");
		string[] lines = Get<ListBox>("lstLogView1").Items.Cast<string>().ToArray();
		string file = Path.Combine(Temp("log"), "audit.log");
		// The save dialog is answered first, then the clear question, where OK empties the list.
		Answer = dialog => dialog.Text == "ログ情報リストのクリア" ? "OK" : FileName(dialog, file, "Save");
		Click("ログ保存SToolStripMenuItem");
		// The lines read back through code page 932 match the list, so the log is written in that
		// encoding.
		Assert.Equal(lines, File.ReadAllLines(file, Encoding.GetEncoding(932)));
		Assert.Equal("ログ情報リストのクリア|ログ情報リストをクリアしますか？|OK|Cancel", Seen.Last());
		Assert.Empty(Get<ListBox>("lstLogView1").Items);
	}

	[Fact]
	public void TheWindowGoesToTheTrayAndComesBackFromItsMenu()
	{
		Start();
		Click("btnToTaskTray");
		Assert.False(Main.Visible);
		Click("DispMainToolStripMenuItem");
		Assert.True(Main.Visible);
		// Restoring from the tray menu also sets the window state back to Normal.
		Assert.Equal(FormWindowState.Normal, Main.WindowState);
	}

	[Fact]
	public void TheVersionShowsTheNameAndVersionAndOkClosesIt()
	{
		Start();
		Click("バージョン情報AToolStripMenuItem");
		// The version form is not a message box, so its message field stays empty between the
		// caption and the labels.
		Assert.Equal(new[] { "バージョン情報||AuditFolder|バージョン 1.0.0|OK" }, Seen);
		Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), form => form.Visible && form.Text == "バージョン情報");
	}

	[Fact]
	public void QuitEndsTheProgram()
	{
		Start();
		bool closed = false;
		Main.FormClosed += (sender, e) => closed = true;
		Click("btnQuit");
		Assert.True(closed);
		// Quitting hides the tray icon as the form closes.
		Assert.False(Get<NotifyIcon>("notifyIcon1").Visible);
	}
}
