/*
 * Tests the actions run on a watched folder's new or deleted file: a DOS command, an FTP command
 * file, a POST request and opening with the associated program. The constructor points ComSpec and
 * PATH at the stubs folder, so the form starts stub programs instead of the host's. Each test
 * starts the main form, watches a fresh folder, then pumps messages until the log or a text box
 * shows the result. The FTP and HTTP servers listen on a free loopback port and are stopped in
 * finally.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

/// <summary>The actions on a created file, with the host's programs as stubs/start gives them.</summary>
public class ActionTests : Desk
{
	/// <summary>
	/// Read once, so each constructor puts Stubs before the original PATH instead of stacking a new
	/// prefix on every test.
	/// </summary>
	static readonly string PathAtStart = Environment.GetEnvironmentVariable("PATH");

	public ActionTests()
	{
		Environment.SetEnvironmentVariable("ComSpec", Path.Combine(Stubs, "cmd"));
		// The ':' separator is the Unix form of PATH.
		Environment.SetEnvironmentVariable("PATH", Stubs + ":" + PathAtStart);
	}

	/// <summary>
	/// Binding to port 0 lets the OS pick an unused port, which is released at once for a server to
	/// take.
	/// </summary>
	static int FreePort()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	[Fact]
	public void ADosCommandRunsOnTheQuotedPathAndClearEmptiesItsOutput()
	{
		Start();
		string file = Path.Combine(Watch("DOSコマンドを実行する"), "a b.txt");
		File.WriteAllText(file, "");
		TextBox result = Get<TextBox>("txtCmdResult");
		// The output names the file once the command has run on it.
		Assert.True(Pump(() => result.Text.Contains(file)));
		// The path holds a space, so the logged command must show it in quotes.
		Assert.True(Logged(" DOSｺﾏﾝﾄﾞ実行:DIR \"" + file + "\" "));
		Assert.True(Logged(" DOSｺﾏﾝﾄﾞが正常に終了しました。"));
		// Brings up the tab that holds the clear button before clicking it.
		Get<TabControl>("tabControl1").SelectedIndex = 2;
		Click("btnClearDosResult");
		Assert.Equal("", result.Text);
	}

	[Fact]
	public void AnFtpCommandFileSendsTheFileAndIsPutBack()
	{
		int port = FreePort();
		string root = Temp("ftproot");
		Process server = Process.Start(new ProcessStartInfo("/usr/bin/python3",
			"-m pyftpdlib -i 127.0.0.1 -p " + port + " -w -d " + root + " -u user -P secret") { UseShellExecute = false, RedirectStandardError = true });
		try
		{
			// Waits until the server accepts connections before the form is given work.
			Assert.True(Pump(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch (SocketException) { return false; } }));
			string script = Path.Combine(Temp("ftpcmd"), "cmd.ftp");
			// %1 stands for the created file and is filled in before the FTP command runs.
			string text = "open 127.0.0.1 " + port + "\r\nuser\r\nsecret\r\nput %1 sent.txt\r\nbye\r\n";
			File.WriteAllText(script, text, Encoding.GetEncoding("shift_jis"));
			Start();
			Get<TextBox>("txtFtpCmdPath").Text = script;
			File.WriteAllText(Path.Combine(Watch("FTPコマンドを実行する"), "a.txt"), "データ");
			Assert.True(Pump(() => Logged(" FTPｺﾏﾝﾄﾞが正常に終了しました。")));
			Assert.Equal("データ", File.ReadAllText(Path.Combine(root, "sent.txt")));
			// The script on disk is unchanged, so the filled-in text is not written back into it.
			Assert.Equal(text, File.ReadAllText(script, Encoding.GetEncoding("shift_jis")));
			Assert.NotEqual("", Get<TextBox>("txtCmdResult").Text);
		}
		finally
		{
			// Stops the server even when an assertion above has failed.
			server.Kill();
		}
	}

	[Fact]
	public void PostDataIsSentUrlEncodedAndTheAnswerShown()
	{
		int port = FreePort();
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		string body = null;
		// Serves one request: keeps its raw body and answers in Shift_JIS.
		Thread server = new Thread(() =>
		{
			HttpListenerContext context = listener.GetContext();
			body = new StreamReader(context.Request.InputStream).ReadToEnd();
			byte[] answer = Encoding.GetEncoding("shift_jis").GetBytes("受信OK");
			context.Response.OutputStream.Write(answer, 0, answer.Length);
			context.Response.Close();
		});
		server.Start();
		try
		{
			Start();
			Get<TextBox>("txtServerUrl").Text = "http://127.0.0.1:" + port + "/";
			Get<TextBox>("txtPostData").Text = "f=%1&e=%2&t=%3";
			Get<ComboBox>("cmbEncode").Text = "shift_jis";
			File.WriteAllText(Path.Combine(Watch("POSTでﾃﾞｰﾀ送信する"), "あ.txt"), "");
			Assert.True(Pump(() => Get<TextBox>("txtRcvData").Text == "受信OK"));
			// %1, %2 and %3 become the file name, the event and the time, URL-encoded in
			// Shift_JIS; the time's value is not checked.
			Assert.StartsWith("f=%82%a0.txt&e=%8d%ec%90%ac&t=", body);
		}
		finally
		{
			listener.Close();
		}
	}

	[Fact]
	public void AFailingActionIsReportedAndTheCommandFileIsNotMade()
	{
		Start();
		string missing = Path.Combine(Temp("ftpcmd"), "none.ftp");
		Get<TextBox>("txtFtpCmdPath").Text = missing;
		// Nothing listens on a freshly freed port, so the POST fails.
		Get<TextBox>("txtServerUrl").Text = "http://127.0.0.1:" + FreePort() + "/";
		// Each row holds an action, the event to watch and the error message expected in the log
		// and in a dialog.
		string[][] actions = {
			new[] { "FTPコマンドを実行する", "作成", "FTPコマンド実行時にエラーが発生しました。" },
			new[] { "POSTでﾃﾞｰﾀ送信する", "作成", "POSTﾃﾞｰﾀ送信時にエラーが発生しました。" },
			new[] { "関連付けアプリで開く", "削除", "関連付けアプリ起動時にエラーが発生しました。" } };
		foreach (string[] action in actions)
		{
			// Writing then deleting the file raises both events, so the watched one always fires.
			string file = Path.Combine(Watch(action[0], action[1]), "a.txt");
			File.WriteAllText(file, "");
			File.Delete(file);
			Assert.True(Pump(() => Logged(" " + action[2])));
			// The message must match a whole field between bars.
			Assert.Contains(Seen, s => s.Contains("|" + action[2] + "|"));
			// Stops watching so the next row starts in its own folder.
			Click("btnFinish");
		}
		// The failing FTP action leaves no command file at the given path.
		Assert.False(File.Exists(missing));
	}
}
