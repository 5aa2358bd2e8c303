#region Using Directives

using System;
using System.Windows.Forms;

#endregion

namespace PatientNewsletters
{
	/// <summary>
	/// Asks for one recipient to add to the list by hand; what is typed is taken as it is.
	/// </summary>
	public partial class AddEmailAddress : Form
	{
		public AddEmailAddress()
		{
			InitializeComponent();
		}

		#region Public Properties
		public bool Accepted
		{
			get { return DialogResult == DialogResult.OK; }
		}

		public string FirstName
		{
			get { return firstNameBox.Text; }
		}

		public string LastName
		{
			get { return lastNameBox.Text; }
		}

		public string EmailAddress
		{
			get { return emailBox.Text; }
		}
		#endregion
	}
}
