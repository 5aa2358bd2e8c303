#region Using Directives

using System;
using System.Windows.Forms;

#endregion

namespace PatientNewsletters
{
	/// <summary>
	/// Shown modally while Panel3 loads the patients; closing it cancels the load.
	/// </summary>
	public partial class PleaseWait : Form
	{
		public PleaseWait()
		{
			InitializeComponent();
		}
	}
}
