#region Using Directives

using System;
using System.Data;
using System.Windows.Forms;
using PatientNewsletters.Panels;

#endregion

namespace PatientNewsletters
{
	/// <summary>
	/// Opens the recipients panel on one practice database and, when its window closes, writes the
	/// list to standard output: first name, last name and e-mail address, separated by tabs.
	/// </summary>
	static class Program
	{
		[STAThread]
		static int Main(string[] args)
		{
			if(args.Length < 3)
			{
				Console.Error.WriteLine("Usage: PatientNewsletters.exe <system: 0 Dentrix, 1 Abel> <database folder> <send to: 0, 1 or other for all>");
				return 1;
			}

			Panel3 panel = new Panel3();
			panel.SoftwareType = int.Parse(args[0]);
			panel.setDBPath(args[1]);
			panel.setSendEmailTo(int.Parse(args[2]));
			panel.Dock = DockStyle.Fill;

			Form form = new Form();
			form.Text = "Patient Newsletters";
			form.ClientSize = panel.Size;
			form.Controls.Add(panel);
			form.Shown += delegate { panel.loadPatients(); };
			form.FormClosed += delegate
			{
				foreach(DataRow row in panel.PatientList.Rows)
				{
					Console.WriteLine(row["FirstName"] + "\t" + row["LastName"] + "\t" + row["EmailAddress"]);
				}
			};
			Application.Run(form);
			return 0;
		}
	}
}
