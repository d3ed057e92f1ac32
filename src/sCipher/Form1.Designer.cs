namespace sCipher {
	partial class Form1 {
		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose ( bool disposing ) {
			if ( disposing && (components != null) ) {
				components.Dispose ();
			}
			base.Dispose ( disposing );
		}

		private void InitializeComponent () {
			this.components = new System.ComponentModel.Container ();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager ( typeof ( Form1 ) );
			this.label1 = new System.Windows.Forms.Label ();
			this.label2 = new System.Windows.Forms.Label ();
			this.textBoxPass = new System.Windows.Forms.TextBox ();
			this.toolTip1 = new System.Windows.Forms.ToolTip ( this.components );
			this.checkBoxGzip = new System.Windows.Forms.CheckBox ();
			this.button1 = new System.Windows.Forms.Button ();
			this.textBoxLog = new System.Windows.Forms.TextBox ();
			this.checkBoxNoEncrypt = new System.Windows.Forms.CheckBox ();
			this.SuspendLayout ();
			// 
			// label1
			// 
			this.label1.AllowDrop = true;
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point ( 13, 9 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size ( 51, 12 );
			this.label1.TabIndex = 5;
			this.label1.Tag = "ファイル名";
			this.label1.Text = "ファイル名";
			this.label1.TextChanged += new System.EventHandler ( this.label1_TextChanged );
			this.label1.DragDrop += new System.Windows.Forms.DragEventHandler ( this.label1_DragDrop );
			this.label1.DragEnter += new System.Windows.Forms.DragEventHandler ( this.label1_DragEnter );
			// 
			// label2
			// 
			this.label2.AllowDrop = true;
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point ( 13, 35 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size ( 72, 12 );
			this.label2.TabIndex = 6;
			this.label2.Text = "パスワード(鍵)";
			this.label2.DragDrop += new System.Windows.Forms.DragEventHandler ( this.label2_DragDrop );
			this.label2.DragEnter += new System.Windows.Forms.DragEventHandler ( this.label2_DragEnter );
			// 
			// textBoxPass
			// 
			this.textBoxPass.AllowDrop = true;
			this.textBoxPass.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxPass.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.textBoxPass.Location = new System.Drawing.Point ( 92, 32 );
			this.textBoxPass.Name = "textBoxPass";
			this.textBoxPass.Size = new System.Drawing.Size ( 450, 19 );
			this.textBoxPass.TabIndex = 0;
			this.toolTip1.SetToolTip ( this.textBoxPass, "パスワード、または共通暗号の暗号鍵" );
			this.textBoxPass.TextChanged += new System.EventHandler ( this.textBoxPass_TextChanged );
			this.textBoxPass.DragDrop += new System.Windows.Forms.DragEventHandler ( this.textBoxPass_DragDrop );
			this.textBoxPass.DragEnter += new System.Windows.Forms.DragEventHandler ( this.textBoxPass_DragEnter );
			// 
			// checkBoxGzip
			// 
			this.checkBoxGzip.AllowDrop = true;
			this.checkBoxGzip.AutoSize = true;
			this.checkBoxGzip.Location = new System.Drawing.Point ( 15, 65 );
			this.checkBoxGzip.Name = "checkBoxGzip";
			this.checkBoxGzip.Size = new System.Drawing.Size ( 44, 16 );
			this.checkBoxGzip.TabIndex = 1;
			this.checkBoxGzip.Text = "gzip";
			this.toolTip1.SetToolTip ( this.checkBoxGzip, "GZIP 圧縮するかどうか" );
			this.checkBoxGzip.UseVisualStyleBackColor = true;
			this.checkBoxGzip.CheckedChanged += new System.EventHandler ( this.checkBoxGzip_CheckedChanged );
			this.checkBoxGzip.DragDrop += new System.Windows.Forms.DragEventHandler ( this.checkBoxGzip_DragDrop );
			this.checkBoxGzip.DragEnter += new System.Windows.Forms.DragEventHandler ( this.checkBoxGzip_DragEnter );
			// 
			// button1
			// 
			this.button1.AllowDrop = true;
			this.button1.Enabled = false;
			this.button1.Location = new System.Drawing.Point ( 135, 61 );
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size ( 75, 23 );
			this.button1.TabIndex = 3;
			this.button1.Text = "Execute";
			this.toolTip1.SetToolTip ( this.button1, "暗号化/復号する" );
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler ( this.button1_Click );
			this.button1.DragDrop += new System.Windows.Forms.DragEventHandler ( this.button1_DragDrop );
			this.button1.DragEnter += new System.Windows.Forms.DragEventHandler ( this.button1_DragEnter );
			// 
			// textBoxLog
			// 
			this.textBoxLog.AllowDrop = true;
			this.textBoxLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxLog.Location = new System.Drawing.Point ( 13, 88 );
			this.textBoxLog.Multiline = true;
			this.textBoxLog.Name = "textBoxLog";
			this.textBoxLog.Size = new System.Drawing.Size ( 529, 182 );
			this.textBoxLog.TabIndex = 4;
			this.toolTip1.SetToolTip ( this.textBoxLog, "ログ" );
			this.textBoxLog.DragDrop += new System.Windows.Forms.DragEventHandler ( this.textBoxLog_DragDrop );
			this.textBoxLog.DragEnter += new System.Windows.Forms.DragEventHandler ( this.textBoxLog_DragEnter );
			// 
			// checkBoxNoEncrypt
			// 
			this.checkBoxNoEncrypt.AutoSize = true;
			this.checkBoxNoEncrypt.Enabled = false;
			this.checkBoxNoEncrypt.Location = new System.Drawing.Point ( 60, 65 );
			this.checkBoxNoEncrypt.Name = "checkBoxNoEncrypt";
			this.checkBoxNoEncrypt.Size = new System.Drawing.Size ( 69, 16 );
			this.checkBoxNoEncrypt.TabIndex = 2;
			this.checkBoxNoEncrypt.Text = "OnlyGzip";
			this.toolTip1.SetToolTip ( this.checkBoxNoEncrypt, "暗号化しない。圧縮のみ" );
			this.checkBoxNoEncrypt.UseVisualStyleBackColor = true;
			this.checkBoxNoEncrypt.CheckedChanged += new System.EventHandler ( this.checkBoxNoEncrypt_CheckedChanged );
			// 
			// Form1
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF ( 6F, 12F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size ( 554, 282 );
			this.Controls.Add ( this.checkBoxNoEncrypt );
			this.Controls.Add ( this.textBoxLog );
			this.Controls.Add ( this.button1 );
			this.Controls.Add ( this.checkBoxGzip );
			this.Controls.Add ( this.textBoxPass );
			this.Controls.Add ( this.label2 );
			this.Controls.Add ( this.label1 );
			this.Icon = ((System.Drawing.Icon)(resources.GetObject ( "$this.Icon" )));
			this.Name = "Form1";
			this.Text = "Form1";
			this.Load += new System.EventHandler ( this.Form1_Load );
			this.DragDrop += new System.Windows.Forms.DragEventHandler ( this.Form1_DragDrop );
			this.DragEnter += new System.Windows.Forms.DragEventHandler ( this.Form1_DragEnter );
			this.ResumeLayout ( false );
			this.PerformLayout ();
		}

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxPass;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.CheckBox checkBoxGzip;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TextBox textBoxLog;
		private System.Windows.Forms.CheckBox checkBoxNoEncrypt;
	}
}
