#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace PatientNewsletters
{
	public partial class AddEmailAddress : Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label firstNameLabel;
		private System.Windows.Forms.Label lastNameLabel;
		private System.Windows.Forms.Label emailLabel;
		private System.Windows.Forms.TextBox firstNameBox;
		private System.Windows.Forms.TextBox lastNameBox;
		private System.Windows.Forms.TextBox emailBox;
		private System.Windows.Forms.Button okBtn;
		private System.Windows.Forms.Button cancelBtn;
		/// <summary>
		/// Disposes resources used by the form.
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
			this.firstNameLabel = new System.Windows.Forms.Label();
			this.lastNameLabel = new System.Windows.Forms.Label();
			this.emailLabel = new System.Windows.Forms.Label();
			this.firstNameBox = new System.Windows.Forms.TextBox();
			this.lastNameBox = new System.Windows.Forms.TextBox();
			this.emailBox = new System.Windows.Forms.TextBox();
			this.okBtn = new System.Windows.Forms.Button();
			this.cancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// firstNameLabel
			// 
			this.firstNameLabel.Location = new System.Drawing.Point(12, 15);
			this.firstNameLabel.Name = "firstNameLabel";
			this.firstNameLabel.Size = new System.Drawing.Size(80, 20);
			this.firstNameLabel.TabIndex = 0;
			this.firstNameLabel.Text = "First Name";
			// 
			// firstNameBox
			// 
			this.firstNameBox.Location = new System.Drawing.Point(98, 12);
			this.firstNameBox.Name = "firstNameBox";
			this.firstNameBox.Size = new System.Drawing.Size(220, 20);
			this.firstNameBox.TabIndex = 1;
			// 
			// lastNameLabel
			// 
			this.lastNameLabel.Location = new System.Drawing.Point(12, 41);
			this.lastNameLabel.Name = "lastNameLabel";
			this.lastNameLabel.Size = new System.Drawing.Size(80, 20);
			this.lastNameLabel.TabIndex = 2;
			this.lastNameLabel.Text = "Last Name";
			// 
			// lastNameBox
			// 
			this.lastNameBox.Location = new System.Drawing.Point(98, 38);
			this.lastNameBox.Name = "lastNameBox";
			this.lastNameBox.Size = new System.Drawing.Size(220, 20);
			this.lastNameBox.TabIndex = 3;
			// 
			// emailLabel
			// 
			this.emailLabel.Location = new System.Drawing.Point(12, 67);
			this.emailLabel.Name = "emailLabel";
			this.emailLabel.Size = new System.Drawing.Size(80, 20);
			this.emailLabel.TabIndex = 4;
			this.emailLabel.Text = "Email Address";
			// 
			// emailBox
			// 
			this.emailBox.Location = new System.Drawing.Point(98, 64);
			this.emailBox.Name = "emailBox";
			this.emailBox.Size = new System.Drawing.Size(220, 20);
			this.emailBox.TabIndex = 5;
			// 
			// okBtn
			// 
			this.okBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okBtn.Location = new System.Drawing.Point(162, 98);
			this.okBtn.Name = "okBtn";
			this.okBtn.Size = new System.Drawing.Size(75, 23);
			this.okBtn.TabIndex = 6;
			this.okBtn.Text = "OK";
			this.okBtn.UseVisualStyleBackColor = true;
			// 
			// cancelBtn
			// 
			this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelBtn.Location = new System.Drawing.Point(243, 98);
			this.cancelBtn.Name = "cancelBtn";
			this.cancelBtn.Size = new System.Drawing.Size(75, 23);
			this.cancelBtn.TabIndex = 7;
			this.cancelBtn.Text = "Cancel";
			this.cancelBtn.UseVisualStyleBackColor = true;
			// 
			// AddEmailAddress
			// 
			this.AcceptButton = this.okBtn;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelBtn;
			this.ClientSize = new System.Drawing.Size(330, 133);
			this.Controls.Add(this.cancelBtn);
			this.Controls.Add(this.okBtn);
			this.Controls.Add(this.emailBox);
			this.Controls.Add(this.emailLabel);
			this.Controls.Add(this.lastNameBox);
			this.Controls.Add(this.lastNameLabel);
			this.Controls.Add(this.firstNameBox);
			this.Controls.Add(this.firstNameLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddEmailAddress";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add Email Address";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
