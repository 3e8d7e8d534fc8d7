/*
 * Starts the program by running the main form's message loop on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace AuditFolder
{
	/// <summary>
	/// アプリケーションのエントリポイント
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new frmMain());
		}
	}
}
