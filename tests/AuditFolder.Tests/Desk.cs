using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AuditFolder;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts frmMain as Program does, on a registry store of the tests' own, pumps its messages and
/// answers its modal dialogs as a user would: reads what they show, then clicks one of their buttons.
/// </summary>
public abstract class Desk : IDisposable
{
	/// <summary>What the message loop threw; Mono's late paint of a main form already closed is left out.</summary>
	static readonly List<Exception> Thrown = new List<Exception>();

	static Desk()
	{
		Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Temp("registry"));
		Application.ThreadException += (sender, e) =>
		{
			ObjectDisposedException disposed = e.Exception as ObjectDisposedException;
			if (disposed == null || disposed.ObjectName != typeof(frmMain).FullName)
				Thrown.Add(e.Exception);
		};
	}

	public static readonly string Stubs = FindStubs();

	/// <summary>What each dialog showed, in order: caption, message and the texts of its controls.</summary>
	protected readonly List<string> Seen = new List<string>();

	/// <summary>Which button to click in a dialog; null clicks its accept button.</summary>
	protected Func<Form, string> Answer = dialog => null;

	readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
	protected frmMain Main;

	protected Desk()
	{
		Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\AuditFolderPro", false);
		timer.Tick += AnswerDialogs;
		timer.Start();
	}

	public static string Temp(string name)
	{
		string path = Path.Combine(Path.GetTempPath(), "auditfolder-" + name + "-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(path);
		return path;
	}

	static string FindStubs()
	{
		string dir = AppDomain.CurrentDomain.BaseDirectory;
		while (!Directory.Exists(Path.Combine(dir, "stubs")))
		{
			dir = Path.GetDirectoryName(dir);
		}
		return Path.Combine(dir, "stubs");
	}

	/// <summary>Opens the main window as Program's Main does, and lets its Load run.</summary>
	protected void Start()
	{
		Main = new frmMain();
		Main.Show();
		Pump(200);
	}

	/// <summary>Watches a folder of its own with the given action on the given event.</summary>
	protected string Watch(string action, string targetEvent = "作成")
	{
		string folder = Temp("watched");
		Get<TextBox>("txtTargetPath").Text = folder;
		Get<ComboBox>("cmbAction").Text = action;
		Get<ComboBox>("cmbTargetEvent").Text = targetEvent;
		Click("btnStart");
		return folder;
	}

	protected T Get<T>(string name)
	{
		return (T)typeof(frmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Main);
	}

	/// <summary>Whether a line of the log ends with the given text.</summary>
	protected bool Logged(string end)
	{
		return Get<ListBox>("lstLogView1").Items.Cast<string>().Any(line => line.EndsWith(end));
	}

	protected void Click(string name)
	{
		object item = Get<object>(name);
		if (item is Button)
			((Button)item).PerformClick();
		else
			((ToolStripItem)item).PerformClick();
		Pump(100);
	}

	protected static void Pump(int milliseconds)
	{
		Pump(() => false, milliseconds);
	}

	/// <summary>Runs the message loop until the condition holds, at most for the given time.</summary>
	protected static bool Pump(Func<bool> until, int milliseconds = 10000)
	{
		DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
		while (!until() && DateTime.Now < end)
		{
			Application.DoEvents();
			Thread.Sleep(10);
		}
		return until();
	}

	/// <summary>The texts of a control's children and theirs, each behind a '|'.</summary>
	static string Texts(Control control)
	{
		string text = "";
		foreach (Control child in control.Controls)
			text += "|" + child.Text + Texts(child);
		return text;
	}

	/// <summary>Types a path into a file dialog's file name box, and returns the button that takes it.</summary>
	protected static string FileName(Form dialog, string path, string button)
	{
		foreach (Control control in dialog.Controls)
		{
			ComboBox box = control as ComboBox;
			if (box != null && box.GetType() == typeof(ComboBox) && box.DropDownStyle == ComboBoxStyle.DropDown)
				box.Text = path;
		}
		return button;
	}

	bool answering;

	void AnswerDialogs(object sender, EventArgs e)
	{
		if (answering)
			return;
		answering = true;
		foreach (Form dialog in new List<Form>(Application.OpenForms.Cast<Form>()))
		{
			if (!dialog.Modal || !dialog.Visible)
				continue;
			FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			Seen.Add(dialog.Text + "|" + (message == null ? "" : message.GetValue(dialog)) + Texts(dialog));
			string name = Answer(dialog);
			IButtonControl button = dialog.AcceptButton;
			foreach (Control control in dialog.Controls)
				if (control is Button && control.Text == name)
					button = (Button)control;
			button.PerformClick();
		}
		answering = false;
	}

	public void Dispose()
	{
		foreach (Form form in new List<Form>(Application.OpenForms.Cast<Form>()))
			form.Close();
		Pump(100);
		timer.Stop();
		Exception[] thrown = Thrown.ToArray();
		Thrown.Clear();
		Assert.Empty(thrown);
	}
}
