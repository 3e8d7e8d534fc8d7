/*
 * Tests watching a folder: each file event logged by name, stopping that unlocks the settings, a
 * missing folder reported, folders left out of the log by default, the extension format check, the
 * tab each action selects and the popup's text for each date format. Each test starts the form,
 * watches a fresh folder and pumps messages until the expected log line or dialog appears.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

public class WatchTests : Desk
{
	[Fact]
	public void WatchingLogsEachEventAndStoppingFreesTheSettings()
	{
		Start();
		string folder = Watch("何もしない");
		Assert.True(Logged(" 監視を開始しました。"));
		Assert.False(Get<Panel>("pnlSetting1").Enabled);

		string file = Path.Combine(folder, "a.txt");
		File.WriteAllText(file, "1");
		Assert.True(Pump(() => Logged("[a.txt]が作成されました。")));
		File.AppendAllText(file, "2");
		Assert.True(Pump(() => Logged("[a.txt]が変更されました。")));
		File.Move(file, Path.Combine(folder, "b.txt"));
		// Mono's watcher on Linux reports a rename as the new name made and the old one gone
		Assert.True(Pump(() => Logged("[b.txt]が作成されました。") && Logged("[a.txt]が削除されました。")));
		File.Delete(Path.Combine(folder, "b.txt"));
		Assert.True(Pump(() => Logged("[b.txt]が削除されました。")));

		Click("btnFinish");
		Assert.True(Logged(" 監視を終了しました。"));
		Assert.True(Get<Panel>("pnlSetting1").Enabled);
		Assert.True(Get<Button>("btnStart").Enabled);
	}

	[Fact]
	public void AMissingFolderIsReportedAndWatchingCanStillStart()
	{
		Start();
		Get<TextBox>("txtTargetPath").Text = Path.Combine(Temp("gone"), "none");
		Click("btnStart");
		// Only the not-found dialog appears, and the settings stay unlocked for another try.
		Assert.Equal(new[] { "監視開始|監視フォルダが見つかりません。|OK" }, Seen);
		Assert.True(Get<Panel>("pnlSetting1").Enabled);
		Watch("何もしない");
		Assert.True(Logged(" 監視を開始しました。"));
	}

	[Fact]
	public void TheDefaultTargetTypeLogsNewFilesAndNotNewFolders()
	{
		Start();
		string folder = Watch("何もしない");
		// The folder is made before the file, so by the time the file's line appears, a line for
		// the folder would already be there.
		Directory.CreateDirectory(Path.Combine(folder, "sub"));
		File.WriteAllText(Path.Combine(folder, "a.txt"), "");
		Assert.True(Pump(() => Logged("[a.txt]が作成されました。")));
		Assert.False(Logged("[sub]が作成されました。"));
	}

	[Fact]
	public void TheExtensionMustLookLikeStarDotTxt()
	{
		Start();
		TextBox ext = Get<TextBox>("txtExt1");
		// Only the bare "txt" is refused; moving focus to another box runs the check.
		foreach (string text in new[] { "*.txt", "txt" })
		{
			ext.Text = text;
			ext.Focus();
			Get<TextBox>("txtTargetPath").Focus();
			Pump(200);
		}
		Assert.Equal(new[] { "対象ﾌｧｲﾙ拡張子の指定|書式は '*.txt' のように入力して下さい。|OK|Cancel" }, Seen);
	}

	[Fact]
	public void EachActionShowsItsOwnTab()
	{
		Start();
		ComboBox action = Get<ComboBox>("cmbAction");
		// Expected tab for each position in the action list; positions 1 and 5 both show tab 0.
		int[] tabs = { 1, 0, 2, 3, 4, 0 };
		for (int i = tabs.Length - 1; i >= 0; i--)
		{
			action.SelectedIndex = i;
			Assert.Equal(tabs[i], Get<TabControl>("tabControl1").SelectedIndex);
		}
	}

	[Fact]
	public void ThePopupShowsEachFileWithItsEventAndTime()
	{
		Start();
		string folder = Watch("ポップアップ通知する");
		string[] formats = { "2009/06/15 10:54.34", "2009年06月15日 10時54分34秒", "表示しない" };
		// The third format leaves the time label empty.
		string[] patterns = { @"^\d{4}/\d\d/\d\d \d\d:\d\d\.\d\d$", @"^\d{4}年\d\d月\d\d日 \d\d時\d\d分\d\d秒$", @"^$" };
		for (int i = 0; i < formats.Length; i++)
		{
			Get<ComboBox>("cmbDateFmt").Text = formats[i];
			File.WriteAllText(Path.Combine(folder, "file" + i + ".txt"), "");
			// One popup per file, so item i belongs to this file.
			Assert.True(Pump(() => Seen.Count > i));
			// Fields are caption, empty message, then the time, file name and event labels.
			string[] popup = Seen[i].Split('|');
			Assert.Equal("ﾌｫﾙﾀﾞ監視 通知", popup[0]);
			Assert.Matches(patterns[i], popup[2]);
			Assert.Equal("file" + i + ".txt", popup[3]);
			Assert.Equal("が作成されました。", popup[4]);
		}
	}
}
