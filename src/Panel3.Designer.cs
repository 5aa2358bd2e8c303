#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace PatientNewsletters.Panels
{
	public partial class Panel3 : UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button deleteBtn;
		private System.Windows.Forms.Button Addbtn;
		private System.Windows.Forms.ColumnHeader fName;
		private System.Windows.Forms.ColumnHeader lName;
		private System.ComponentModel.BackgroundWorker backgroundWorker1;
		private System.Windows.Forms.ColumnHeader email;
		private System.Windows.Forms.ListView listView1;
		/// <summary>
		/// Disposes resources used by the control.
		/// </summary>
		/// <param name="disposing">true if managed resources should be
		/// disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null) components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.listView1 = new System.Windows.Forms.ListView();
			this.fName = new System.Windows.Forms.ColumnHeader();
			this.lName = new System.Windows.Forms.ColumnHeader();
			this.email = new System.Windows.Forms.ColumnHeader();
			this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
			this.Addbtn = new System.Windows.Forms.Button();
			this.deleteBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.fName,
									this.lName,
									this.email});
			this.listView1.FullRowSelect = true;
			this.listView1.Location = new System.Drawing.Point(19, 20);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(514, 389);
			this.listView1.TabIndex = 0;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.ListView1ColumnClick);
			// 
			// fName
			// 
			this.fName.Text = "First Name";
			this.fName.Width = 132;
			// 
			// lName
			// 
			this.lName.Text = "Last Name";
			this.lName.Width = 164;
			// 
			// email
			// 
			this.email.Text = "Email Address";
			this.email.Width = 259;
			// 
			// backgroundWorker1
			// 
			this.backgroundWorker1.WorkerSupportsCancellation = true;
			this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker1DoWork);
			this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker1RunWorkerCompleted);
			// 
			// Addbtn
			// 
			this.Addbtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.Addbtn.Location = new System.Drawing.Point(19, 415);
			this.Addbtn.Name = "Addbtn";
			this.Addbtn.Size = new System.Drawing.Size(75, 23);
			this.Addbtn.TabIndex = 1;
			this.Addbtn.Text = "Add";
			this.Addbtn.UseVisualStyleBackColor = true;
			this.Addbtn.Click += new System.EventHandler(this.AddbtnClick);
			// 
			// deleteBtn
			// 
			this.deleteBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.deleteBtn.Location = new System.Drawing.Point(100, 415);
			this.deleteBtn.Name = "deleteBtn";
			this.deleteBtn.Size = new System.Drawing.Size(75, 23);
			this.deleteBtn.TabIndex = 2;
			this.deleteBtn.Text = "Remove";
			this.deleteBtn.UseVisualStyleBackColor = true;
			this.deleteBtn.Click += new System.EventHandler(this.DeleteBtnClick);
			// 
			// Panel3
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.deleteBtn);
			this.Controls.Add(this.Addbtn);
			this.Controls.Add(this.listView1);
			this.Name = "Panel3";
			this.Size = new System.Drawing.Size(555, 452);
			this.ResumeLayout(false);
		}
	}
}
