/*
 * Shows a small always-on-top notice whose three labels are filled from the main form's shared
 * instance each time the window is shown or activated. The time label follows the date format
 * chosen on the main form, and the close button returns OK as the accept button.
 */
using System;
using System.Windows.Forms;

namespace AuditFolder
{
	/// <summary>
	/// 監視対象の変化を通知するポップアップフォーム
	/// </summary>
	public class frmPopup : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblChgTime;
		private System.Windows.Forms.Label lblMainComment;
		private System.Windows.Forms.Label lblSubComment;
		private System.Windows.Forms.Button btnClose;

		public frmPopup()
		{
			InitializeComponent();
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.lblChgTime = new System.Windows.Forms.Label();
			this.lblMainComment = new System.Windows.Forms.Label();
			this.lblSubComment = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// lblChgTime
			this.lblChgTime.Location = new System.Drawing.Point(12, 9);
			this.lblChgTime.Name = "lblChgTime";
			this.lblChgTime.Size = new System.Drawing.Size(260, 19);
			this.lblChgTime.TabIndex = 0;
			// lblMainComment
			this.lblMainComment.Location = new System.Drawing.Point(12, 32);
			this.lblMainComment.Name = "lblMainComment";
			this.lblMainComment.Size = new System.Drawing.Size(260, 19);
			this.lblMainComment.TabIndex = 1;
			// lblSubComment
			this.lblSubComment.Location = new System.Drawing.Point(12, 55);
			this.lblSubComment.Name = "lblSubComment";
			this.lblSubComment.Size = new System.Drawing.Size(260, 19);
			this.lblSubComment.TabIndex = 2;
			// btnClose
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(197, 80);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 25);
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "閉じる";
			this.btnClose.UseVisualStyleBackColor = true;
			// frmPopup
			this.AcceptButton = this.btnClose;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 117);
			this.Controls.Add(this.lblChgTime);
			this.Controls.Add(this.lblMainComment);
			this.Controls.Add(this.lblSubComment);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmPopup";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ﾌｫﾙﾀﾞ監視 通知";
			this.TopMost = true;
			this.Activated += new System.EventHandler(this.frmPopup_Activated);
			this.VisibleChanged += new System.EventHandler(this.frmPopup_Activated);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// 表示、アクティブ化される度にメインフォームの通知内容を読み込む
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmPopup_Activated(object sender, System.EventArgs e)
		{
			frmMain frm=frmMain.frmMainInstance;
			// Also wired to VisibleChanged, so it runs on hiding too; the Visible check skips that
			// case, and a null instance leaves the labels as they were.
			if(this.Visible==false || frm==null)
			{
				return;
			}
			string strFmt="";
			// Only the two sample strings map to patterns, e.g. "2009/06/15 10:54.34" gives
			// "yyyy/MM/dd HH:mm.ss"; any other choice leaves the time label empty.
			switch(frm.DateTimeFmt)
			{
				case "2009/06/15 10:54.34":
					strFmt="yyyy/MM/dd HH:mm.ss";
					break;
				case "2009年06月15日 10時54分34秒":
					strFmt="yyyy年MM月dd日 HH時mm分ss秒";
					break;
			}
			lblChgTime.Text="";
			if(strFmt!="")
			{
				// ChangeTime must be text that DateTime.Parse accepts in the current culture.
				lblChgTime.Text=DateTime.Parse(frm.ChangeTime).ToString(strFmt);
			}
			lblMainComment.Text=frm.MainComment;
			lblSubComment.Text=frm.SubComment;
		}
	}
}
