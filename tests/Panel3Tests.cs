#region Using Directives

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using PatientNewsletters.Panels;
using Xunit;

#endregion

namespace PatientNewsletters.Tests
{
	/// <summary>
	/// Drives Panel3 in a shown form, as Program does. A timer answers every dialog that opens, so
	/// no test waits on one. The tests of one class run one at a time, which the checks of the temp
	/// folder rely on.
	/// </summary>
	public class Panel3Tests : IDisposable
	{
		#region Private Data Members
		private string _Folder;
		private List<string> _Messages = new List<string>();
		private static BlockingCollection<Action> _UiThreadWork = StartUiThread();
		#endregion

		public Panel3Tests()
		{
			_Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(_Folder);
		}

		public void Dispose()
		{
			Directory.Delete(_Folder, true);
		}

		#region Dentrix
		[Theory]
		[InlineData(0, new[] { "Ann Zeta ann@example.com" })]
		[InlineData(1, new[] { "Bartholomew-Anne Young bob@example.com", "dee Adams dee@example.org" })]
		[InlineData(2, new[] { "Ann Zeta ann@example.com", "Bartholomew-Anne Young bob@example.com", "Gus Hale gus@example.net", "dee Adams dee@example.org" })]
		public void DentrixLoadKeepsThePreferenceThatTheModeSelects(int sendTo, string[] expected)
		{
			WritePatDat(
				new[] { "Ann", "Zeta", "ann@example.com", "1" },
				// A first name of the field's full width, with no NUL after it.
				new[] { "Bartholomew-Anne", "Young", "bob@example.com; bob2@example.com", "3" },
				new[] { "Cy", "Xu", "not-an-address", "1" },
				new[] { "Gus", "Hale", "gus@example.net", "0" },
				new[] { "dee", "Adams", "dee@example.org", "3" });
			string[] before = TempFiles();

			OnUiThread(() => Assert.Equal(expected, Rows(Load(0, sendTo))));

			Assert.Empty(_Messages);
			Assert.Equal(before, TempFiles());
		}

		[Theory]
		[InlineData(false, "Error: Cannot Find Database Files.")]
		[InlineData(true, "Error: Cannot Generate Patient List.\n")]
		public void DentrixLoadThatFailsShowsWhyAndLeavesNoTempFile(bool truncated, string message)
		{
			if(truncated) File.WriteAllBytes(Path.Combine(_Folder, "pat_dat.dat"), new byte[3348 + 3]);
			string[] before = TempFiles();

			OnUiThread(() => Assert.Empty(Rows(Load(0, 2))));

			Assert.StartsWith(message, Assert.Single(_Messages));
			Assert.Equal(before, TempFiles());
		}
		#endregion

		#region Abel
		[Theory]
		[InlineData(0, new[] { "Jo Smith jo@example.com" })]
		[InlineData(1, new[] { "Al Brown al@example.com" })]
		[InlineData(2, new[] { "Jo Smith jo@example.com", "Al Brown al@example.com" })]
		public void AbelLoadKeepsThePatientsThatTheModeSelects(int sendTo, string[] expected)
		{
			WriteAbelMdb();

			OnUiThread(() => Assert.Equal(expected, Rows(Load(1, sendTo))));

			Assert.Empty(_Messages);
		}

		[Theory]
		[InlineData(null, "Cannot find Abel.mdb in DMS Path")]
		[InlineData("not a database", "Cannot connect to Abel Database")]
		public void AbelLoadThatCannotOpenTheDatabaseShowsWhy(string content, string message)
		{
			if(content != null) File.WriteAllText(Path.Combine(_Folder, "abel.mdb"), content);

			OnUiThread(() => Assert.Empty(Rows(Load(1, 2))));

			Assert.Equal(new[] { message }, _Messages);
		}

		[Fact]
		public void AbelLoadCancelledByClosingTheWaitDialogLeavesTheDatabaseFree()
		{
			WriteAbelMdb();
			using(SqliteConnection db = new SqliteConnection("Data Source=" + Path.Combine(_Folder, "abel.mdb")))
			{
				db.Open();
				// The lock holds the load back until the wait dialog has been closed.
				new SqliteCommand("BEGIN EXCLUSIVE", db).ExecuteNonQuery();
				OnUiThread(() =>
				{
					Panel3 panel = Load(1, 2);
					new SqliteCommand("ROLLBACK", db).ExecuteNonQuery();
					BackgroundWorker worker = (BackgroundWorker)typeof(Panel3).GetField("backgroundWorker1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
					while(worker.IsBusy) Application.DoEvents();
				}, wait => wait.Close());

				SqliteCommand write = new SqliteCommand("DELETE FROM inf", db);
				write.CommandTimeout = 1;
				write.ExecuteNonQuery();
			}
			Assert.Empty(_Messages);
		}
		#endregion

		[Fact]
		public void UnsetSoftwareTypeShowsInternalErrorOnceTheWaitDialogHasClosed()
		{
			OnUiThread(() => Assert.Empty(Rows(Load(null, 2))));

			Assert.Equal(new[] { "Internal Error 0x6ab90" }, _Messages);
		}

		#region Form Events
		[Fact]
		public void HeaderClickSortsByThatColumnAndASecondClickReverses()
		{
			WritePatDat(
				new[] { "Cy", "adams", "cy@example.com", "1" },
				new[] { "bo", "Clark", "bo@example.com", "1" },
				new[] { "Al", "Baker", "al@example.com", "1" });

			OnUiThread(() =>
			{
				Panel3 panel = Load(0, 2);
				ListView list = (ListView)panel.Controls["listView1"];
				MethodInfo onColumnClick = typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance);
				Func<int, string[]> click = column =>
				{
					onColumnClick.Invoke(list, new object[] { new ColumnClickEventArgs(column) });
					return Rows(panel).Select(row => row.Split(' ')[0]).ToArray();
				};

				Assert.Equal(new[] { "Cy", "Al", "bo" }, click(1));
				Assert.Equal(new[] { "bo", "Al", "Cy" }, click(1));
				Assert.Equal(new[] { "Al", "bo", "Cy" }, click(0));
			});
		}

		[Fact]
		public void RemoveTakesOutTheSelectedRow()
		{
			WritePatDat(
				new[] { "Ann", "Zeta", "ann@example.com", "1" },
				new[] { "Bob", "Young", "bob@example.com", "1" });

			OnUiThread(() =>
			{
				Panel3 panel = Load(0, 2);
				((ListView)panel.Controls["listView1"]).Items[0].Selected = true;
				((Button)panel.Controls["deleteBtn"]).PerformClick();
				Assert.Equal(new[] { "Bob Young bob@example.com" }, Rows(panel));
			});
		}

		[Theory]
		[InlineData("okBtn", new[] { "Zed Quinn not checked" })]
		[InlineData("cancelBtn", new string[0])]
		public void AddPutsInWhatWasTypedOnlyWhenOkIsPressed(string button, string[] expected)
		{
			OnUiThread(() =>
			{
				Panel3 panel = ShowPanel();
				((Button)panel.Controls["Addbtn"]).PerformClick();
				Assert.Equal(expected, Rows(panel));
			}, add =>
			{
				add.Controls["firstNameBox"].Text = "Zed";
				add.Controls["lastNameBox"].Text = "Quinn";
				add.Controls["emailBox"].Text = "not checked";
				((Button)add.Controls[button]).PerformClick();
			});
		}
		#endregion

		#region Helpers
		/// <summary>
		/// Runs the test on the one thread that all tests share (Mono's Windows Forms hands posted
		/// work to the first thread that made a synchronization context), with a timer that answers
		/// the dialogs it opens: a message box is noted, marked when the wait dialog is still up, and
		/// closed; an AddEmailAddress form, and the wait dialog, are handed to answer when it is given.
		/// </summary>
		private void OnUiThread(Action test, Action<Form> answer = null)
		{
			ExceptionDispatchInfo failure = null;
			ManualResetEvent done = new ManualResetEvent(false);
			_UiThreadWork.Add(() =>
			{
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
				timer.Interval = 50;
				timer.Tick += delegate
				{
					foreach(Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
					{
						// Mono's message box keeps its text in this private field.
						FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
						if(text != null)
						{
							bool overWait = Application.OpenForms.OfType<PleaseWait>().Any(f => f.Visible);
							_Messages.Add((overWait ? "(over the wait dialog) " : "") + text.GetValue(form));
							form.Close();
						}
						else if(answer != null && (form is AddEmailAddress || form is PleaseWait))
						{
							answer(form);
						}
					}
				};
				timer.Start();
				try
				{
					test();
				}
				catch(Exception ex)
				{
					failure = ExceptionDispatchInfo.Capture(ex);
				}
				timer.Dispose();
				foreach(Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
				done.Set();
			});
			done.WaitOne();
			if(failure != null) failure.Throw();
		}

		private static BlockingCollection<Action> StartUiThread()
		{
			BlockingCollection<Action> work = new BlockingCollection<Action>();
			Thread thread = new Thread(() =>
			{
				SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
				foreach(Action test in work.GetConsumingEnumerable()) test();
			});
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			return work;
		}

		private static Panel3 ShowPanel()
		{
			Panel3 panel = new Panel3();
			panel.Dock = DockStyle.Fill;
			Form form = new Form();
			form.ClientSize = panel.Size;
			form.Controls.Add(panel);
			form.Show();
			return panel;
		}

		/// <summary>
		/// Loads the patients from the test's folder; a null system leaves SoftwareType unset.
		/// </summary>
		private Panel3 Load(int? system, int sendTo)
		{
			Panel3 panel = ShowPanel();
			if(system != null) panel.SoftwareType = system.Value;
			panel.setDBPath(_Folder);
			panel.setSendEmailTo(sendTo);
			panel.loadPatients();
			return panel;
		}

		private static string[] Rows(Panel3 panel)
		{
			return panel.PatientList.Rows.Cast<DataRow>().Select(row => row["FirstName"] + " " + row["LastName"] + " " + row["EmailAddress"]).ToArray();
		}

		/// <summary>
		/// Writes pat_dat.dat in the layout that DoDentrixWork reads: a 3348-byte header, then
		/// 558-byte records with the last name at 10, the first name at 31, the e-mail preference
		/// at 155 and the address at 302. Each patient is first name, last name, address, preference.
		/// </summary>
		private void WritePatDat(params string[][] patients)
		{
			using(FileStream file = File.Create(Path.Combine(_Folder, "pat_dat.dat")))
			{
				file.Write(new byte[3348], 0, 3348);
				foreach(string[] patient in patients)
				{
					byte[] record = new byte[558];
					Encoding.ASCII.GetBytes(patient[1]).CopyTo(record, 10);
					Encoding.ASCII.GetBytes(patient[0]).CopyTo(record, 31);
					record[155] = byte.Parse(patient[3]);
					Encoding.ASCII.GetBytes(patient[2]).CopyTo(record, 302);
					file.Write(record, 0, record.Length);
				}
			}
		}

		/// <summary>
		/// Writes abel.mdb as a SQLite database (which the OLE DB stand-in opens) with an active and
		/// an inactive patient, and one with no address.
		/// </summary>
		private void WriteAbelMdb()
		{
			using(SqliteConnection db = new SqliteConnection("Data Source=" + Path.Combine(_Folder, "abel.mdb")))
			{
				db.Open();
				new SqliteCommand("CREATE TABLE pat(pid INTEGER, plname TEXT, pfname TEXT, IsActive INTEGER); CREATE TABLE inf(infpid INTEGER, infemail TEXT)", db).ExecuteNonQuery();
				SqliteCommand insert = new SqliteCommand("INSERT INTO pat VALUES (@pid, @last, @first, @active); INSERT INTO inf VALUES (@pid, @email)", db);
				foreach(object[] patient in new[] {
					new object[] { 1, "Smith", "Jo", 1, "jo@example.com and more" },
					new object[] { 2, "Brown", "Al", 0, "al@example.com" },
					new object[] { 3, "Null", "Ned", 1, DBNull.Value } })
				{
					insert.Parameters.Clear();
					insert.Parameters.AddWithValue("@pid", patient[0]);
					insert.Parameters.AddWithValue("@last", patient[1]);
					insert.Parameters.AddWithValue("@first", patient[2]);
					insert.Parameters.AddWithValue("@active", patient[3]);
					insert.Parameters.AddWithValue("@email", patient[4]);
					insert.ExecuteNonQuery();
				}
			}
		}

		private static string[] TempFiles()
		{
			return Directory.GetFiles(Path.GetTempPath(), "tmp*.tmp");
		}
		#endregion
	}
}
