/*
 * Loads patient names and email addresses into a sortable three-column list on a background
 * worker, then exposes that list as a DataTable. Before calling loadPatients, the caller sets the
 * folder path, the send-to filter and the software type. loadPatients starts the worker and shows
 * a wait dialog. The worker reads either a fixed-record binary file or an .mdb database through
 * OleDb, cleans and checks each email, and passes accepted rows to addToList, which moves them
 * onto the UI thread. The completion handler closes the wait dialog and shows any error text left
 * in the result.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Text.RegularExpressions;

#endregion

namespace PatientNewsletters.Panels
{
	public partial class Panel3 : UserControl
	{
		#region Private Data Members
		/// <summary>
		/// Folder that holds the database files; each loader appends a backslash and its file name
		/// to it.
		/// </summary>
		private string _DBPath;
		/// <summary>
		/// Send-to filter: 0 and 1 each narrow the rows, and any other value keeps every row with a
		/// usable email.
		/// </summary>
		private int _SendEmailTo;
		private PleaseWait pw;
        /// <summary>
        /// Chooses the loader in BackgroundWorker1DoWork: 0 reads the binary file and 1 reads the
        /// .mdb database. The -1 set in the constructor falls to the error result until
        /// SoftwareType is set.
        /// </summary>
        private int _swType;

        private ListViewColumnSorter lvwColumnSorter;

		#endregion

		#region Public Properties

		public Panel3()
		{
			InitializeComponent();
			_DBPath = "";
			_swType = -1;
			_SendEmailTo = 0;
			pw = new PleaseWait();

			lvwColumnSorter = new ListViewColumnSorter();

			// ListView1ColumnClick changes this sorter's column and order and then calls Sort.
			listView1.ListViewItemSorter = lvwColumnSorter;

		}

		public void setDBPath(string DBPath)
		{
			_DBPath = DBPath;
		}

		public void setSendEmailTo(int SendEmailTo)
		{
			_SendEmailTo = SendEmailTo;
		}

		public int SoftwareType
		{
			set
			{
				_swType = value;
			}
		}

		public void loadPatients()
		{


			listView1.Items.Clear();
			// Rows from the worker arrive through addToList while the dialog below is open.
			backgroundWorker1.RunWorkerAsync();
			// Execution stays here until pw is closed. CancelAsync then asks a worker that is
			// still running to stop at its next cancellation check.
			pw.ShowDialog();
			backgroundWorker1.CancelAsync();
		}

		/// <summary>
		/// Rows come out in the list's current display order, so a column sort changes their order.
		/// Rows deleted or added by hand are included.
		/// </summary>
		public DataTable PatientList
		{
			get
			{
				DataTable returnList = new DataTable();
				returnList.Columns.Add("FirstName", typeof(string));
				returnList.Columns.Add("LastName", typeof(string));
				returnList.Columns.Add("EmailAddress", typeof(string));

				for (int x = 0; x < listView1.Items.Count;  x++)
				{
					DataRow tempRow = returnList.NewRow();
					tempRow["FirstName"] = listView1.Items[x].SubItems[0].Text;
					tempRow["LastName"] = listView1.Items[x].SubItems[1].Text;
					tempRow["EmailAddress"] = listView1.Items[x].SubItems[2].Text;
					returnList.Rows.Add(tempRow);
				}
				
				return returnList;
			}
		}
		#endregion
		#region Private Methods
		/// <summary>
		/// Any text put in e.Result is treated as an error message by
		/// BackgroundWorker1RunWorkerCompleted.
		/// </summary>
		private void BackgroundWorker1DoWork(object sender, DoWorkEventArgs e)
		{

			if(backgroundWorker1.CancellationPending)
			{
				e.Cancel = true;
				return;
			}

            switch (_swType)
            {
                case 0: //Dentrix
                    DoDentrixWork(e);
                    break;
                case 1: //Abel
                    DoAbelWork(e);
                    break;
                default:
                    e.Result = "Internal Error 0x6ab90";
                    break;
            }

		}

        private void DoDentrixWork(DoWorkEventArgs e)
        {
            // GetTempFileName already creates an empty file, which is why the copy below must
            // overwrite. Reading a copy leaves the source file untouched.
            string tempFile = System.IO.Path.GetTempFileName();
            BinaryReader br = null;

            try
            {
                File.Copy(_DBPath + "\\pat_dat.dat", tempFile, true);
            }
            catch (Exception)
            {
                File.Delete(tempFile);
                e.Result = "Error: Cannot Find Database Files.";
                return;
            }

            if (backgroundWorker1.CancellationPending)
            {
                File.Delete(tempFile);
                e.Cancel = true;
                return;
            }

            try
            {
                FileStream fs = new FileStream(tempFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                br = new BinaryReader(fs, System.Text.Encoding.ASCII);

                char[] emailAddress;
                char[] firstName;
                char[] lastName;
                int emailStatus;
                string useEmailAddress;
                string useFirstName;
                string useLastName;

                // Each loop pass consumes 2+4+4+21+16+108+1+4+4+70+10+58+59+43+10+144 = 558 bytes.
                // With ASCII encoding, each char read is one byte.
                br.ReadBytes(3348); //Skip Header

                // The loop ends when PeekChar finds no byte left after a record.
                while (br.PeekChar() != -1)
                {

                    br.ReadBytes(2); //Patient Prefix
                    br.ReadInt32(); //Guarantor Number
                    br.ReadBytes(4); //Responsible Number
                    lastName = br.ReadChars(21);
                    firstName = br.ReadChars(16);
                    br.ReadBytes(108);

                    emailStatus = br.ReadByte();  //Email Preference
                    br.ReadBytes(4); //Other Stuff
                    br.ReadInt32();
                    br.ReadBytes(70);
                    br.ReadChars(10);
                    br.ReadBytes(58);
                    emailAddress = br.ReadChars(59);
                    br.ReadBytes(43);
                    br.ReadChars(10);
                    br.ReadBytes(144);

                    // With _SendEmailTo 0, only status 1 passes. With 1, only status 3 passes. Any
                    // other value, for example 2, passes every record.
                    if (_SendEmailTo != 0 || emailStatus == 1)
                    {
                        if (_SendEmailTo != 1 || emailStatus == 3)
                        {
                            try
                            {

                                useEmailAddress = new string(emailAddress);
                                useEmailAddress = useEmailAddress.Substring(0, indexOfEOS(useEmailAddress));
                                useFirstName = new string(firstName);
                                useFirstName = useFirstName.Substring(0, indexOfEOS(useFirstName));

                                useLastName = new string(lastName);
                                useLastName = useLastName.Substring(0, indexOfEOS(useLastName));
                            }
                            catch (Exception)
                            {
                                //This should not happen, but just in case... Skip it
                                continue;
                            }
                            //Clean up any possibly disgustingly long emails
                            if (useEmailAddress.IndexOf(' ') > 4)
                                useEmailAddress = useEmailAddress.Substring(0, useEmailAddress.IndexOf(' '));
                            if (useEmailAddress.IndexOf(',') > 4)
                                useEmailAddress = useEmailAddress.Substring(0, useEmailAddress.IndexOf(','));
                            if (useEmailAddress.IndexOf(';') > 4)
                                useEmailAddress = useEmailAddress.Substring(0, useEmailAddress.IndexOf(';'));
                            //Final 'break'; this should get everything; but if disgustingly long email is found, get rid of it
                            if (!Regex.IsMatch(useEmailAddress, @"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*"))
                            {
                                // The pattern is not anchored, so any string that contains a
                                // matching address somewhere passes unchanged.
                                useEmailAddress = "";
                            }


                            if (useEmailAddress != "")
                            {
                                //Add to Patient Listing
                                string[] customer = { useFirstName, useLastName, useEmailAddress };
                                // Cancellation is checked only after a row is added, so a long run
                                // of rejected records is read without a check.
                                addToList(customer);
                                if (backgroundWorker1.CancellationPending)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The finally block still closes the reader and deletes the copy after this
                // return.
                e.Result = "Error: Cannot Generate Patient List.\n" + ex.ToString();
                return;
            }
            finally
            {
                // The reader is closed and the temp copy deleted on every way out.
                if (br != null) br.Close();
                File.Delete(tempFile);
            }
        }

        private void DoAbelWork(DoWorkEventArgs e)
        {
            // The path is built the same way as for the binary file: folder, backslash, file name.
            string path = _DBPath + "\\abel.mdb";
            if(!File.Exists(path))
            {
                e.Result = "Cannot find Abel.mdb in DMS Path";
                return;
            }

            OleDbCommand myCommand;
            OleDbDataReader myDataReader = null;
            OleDbConnection myConnection;

            try
            {
                // Opening the connection here lets a missing or unreadable database be reported
                // with its own message before any query runs.
                myConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path);
                myConnection.Open();
            }
            catch(Exception)
            {
                e.Result = "Cannot connect to Abel Database";
                return;
            }


            string queryString = @"SELECT pat.plname, pat.pfname, inf.infemail FROM pat, inf WHERE pat.pid = inf.infpid ";
            // The same filter values as the binary loader, mapped to IsActive; any other value
            // adds no condition.
            if (_SendEmailTo == 0)
            {
                queryString += " AND IsActive = 1";
            }
            else if (_SendEmailTo == 1)
            {
                queryString += " AND IsActive = 0";
            }
            

            try
            {
                myCommand = new OleDbCommand(queryString, myConnection);
                myDataReader = myCommand.ExecuteReader();


                string lastname;
                string firstname;
                string email;

                while (myDataReader.Read())
                {
                    // NULL columns become empty strings, so an empty email is then dropped by the
                    // check below.
                    lastname = (myDataReader.GetValue(0) == DBNull.Value ? "" : myDataReader.GetString(0));
                    firstname = (myDataReader.GetValue(1) == DBNull.Value ? "" : myDataReader.GetString(1));
                    email = (myDataReader.GetValue(2) == DBNull.Value ? "" : myDataReader.GetString(2));

                    //Clean up the emails
                    if (email.IndexOf(' ') > 4)
                        email = email.Substring(0, email.IndexOf(' '));
                    // The same cutting rules as in DoDentrixWork, with the same limit of index 5
                    // or later.
                    if (email.IndexOf(',') > 4)
                        email = email.Substring(0, email.IndexOf(','));
                    if (email.IndexOf(';') > 4)
                        email = email.Substring(0, email.IndexOf(';'));

                    //Final 'break'; this should get everything; but if disgustingly long email is found, get rid of it
                    if (!Regex.IsMatch(email, @"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*"))
                        email = "";

                    if (email != "")
                    {

                        string[] customer = {firstname, lastname, email};
                        addToList(customer);
                        if (backgroundWorker1.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // No return is needed here, because the finally block runs next either way.
                e.Result = "Internal Error 0x51B\n" + ex.ToString();
            }
            finally
            {
                // The reader and the connection are closed on every way out.
                if (myDataReader != null) myDataReader.Close();
                myConnection.Close();
            }

        }

		void addToList(string[] row)
		{
			
			// The worker thread cannot touch listView1, so the call is queued onto the UI thread.
			// It returns without waiting, and queued rows keep their order.
			if (this.InvokeRequired)
			{
				MethodInvoker Work = () => addToList(row);
				this.BeginInvoke(Work);
				return;
			}

			listView1.Items.Add(new ListViewItem(row));

		}

		private void BackgroundWorker1RunWorkerCompleted(object sender,RunWorkerCompletedEventArgs e)
		{
			// Reading e.Result after a cancelled run throws, so this return must come first. In
			// that case the dialog has already closed, which let loadPatients call CancelAsync.
			if(e.Cancelled) return;
			try{
			// Any exception from closing the dialog is ignored so the error message below can
			// still be shown.
			pw.Close();}
			catch(Exception){}
			if(e.Result != null)
			{
				MessageBox.Show(e.Result.ToString());
			}
		}

		/// <summary>
		/// Returns the index of the first NUL, or the full length when there is none. It returns 0
		/// if the search throws, which makes Substring yield an empty string.
		/// </summary>
		private int indexOfEOS(string tempString)
		{
			int returnValue = 0;
			try
			{
				returnValue = tempString.IndexOf('\0');
				if(returnValue == -1) returnValue = tempString.Length;
			}
			catch(Exception)
			{
				return 0;
			}
			return returnValue;
		}
        #endregion
        #region Form Events
		/// <summary>
		/// Clicking the current sort column flips its order; clicking another column sorts by that
		/// one, ascending.
		/// </summary>
		private void ListView1ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// Determine if clicked column is already the column that is being sorted.
			if ( e.Column == lvwColumnSorter.SortColumn )
			{
				// Reverse the current sort direction for this column.
				if (lvwColumnSorter.Order == SortOrder.Ascending)
				{
					lvwColumnSorter.Order = SortOrder.Descending;
				}
				else
				{
					lvwColumnSorter.Order = SortOrder.Ascending;
				}
			}
			else
			{
				// Set the column number that is to be sorted; default to ascending.
				lvwColumnSorter.SortColumn = e.Column;
				lvwColumnSorter.Order = SortOrder.Ascending;
			}

			// Perform the sort with these new sort options.
			listView1.Sort();
		}

		private void DeleteBtnClick(object sender, EventArgs e)
		{
			// MultiSelect is off in the designer, so at most one row can be selected.
			if(listView1.SelectedItems.Count == 1)
			{
				listView1.Items.Remove(listView1.SelectedItems[0]);
			}
		}

		private void AddbtnClick(object sender, EventArgs e)
		{
			
			AddEmailAddress add = new AddEmailAddress();
			add.ShowDialog();
			// Rows added here skip the email cleaning and pattern check that loaded rows go
			// through.
			if(add.Accepted)
			{
				string[] user = {add.FirstName, add.LastName, add.EmailAddress};
				listView1.Items.Add(new ListViewItem(user));
			
			}
		}
        #endregion
	}
}
