/*
 * Keeps today's work log as a three-column table of work name, start time and comment, saved to
 * and read from a per-day XML file under Datas in the current directory. Each row marks the moment
 * a work item started, so an item lasts until the next row's start and the last one until now.
 * GenerateReport reads a day's file, turns rows into timed entries, sums the seconds per distinct
 * work name in order of first appearance, and renders a text report with the collected comments.
 */
using System;
using System.Data;
using System.IO;

namespace Munka {

    /// <summary>
    /// A WorkTime adatait kezeli
    /// </summary>
    public class ManageData {

        /// <summary>
        /// Live table behind AddRecord, GetDatas, SaveWorkList and LoadWorkList; its schema must
        /// match the one GenerateReport builds to read the file back.
        /// </summary>
        private DataTable tbl;

        public ManageData() {
            tbl = new DataTable();
            tbl.TableName = "WorkList";
            DataColumn col1 = new DataColumn("WorkName", typeof(string));
            DataColumn col2 = new DataColumn("StartTime", typeof(string));
            DataColumn col3 = new DataColumn("Comment", typeof(string));
            tbl.Columns.Add(col1);
            tbl.Columns.Add(col2);
            tbl.Columns.Add(col3);
        }
        public void AddRecord(string Name, string StartTime, string Description) {
            tbl.Rows.Add(new object[] { Name, StartTime, Description });
        }
        /// <summary>
        /// Returns the table itself, so changes made by the caller show up in the next save.
        /// </summary>
        public DataTable GetDatas() {
            return tbl;
        }
        public string GenerateReport() {
            return GenerateReport(DateTime.Now);
        }
        public string GenerateReport(DateTime Date) {
            System.Collections.Generic.List<WorkEntry> Datas = new System.Collections.Generic.List<WorkEntry>();
            System.Collections.Generic.List<WorkTime> WorkTimeList = new System.Collections.Generic.List<WorkTime>();
            WorkEntry we;
            string Report = "";
            string FileName;

            // Month and day are padded to two digits, so month 3, day 5 give a name ending in
            // Day.<year>0305.xml.
            FileName = string.Format("{0}\\Datas\\Day.{1}{2:00}{3:00}.xml", Environment.CurrentDirectory, Date.Year, Date.Month, Date.Day);
            if (File.Exists(FileName)) {
                DataTable tblTemp = new DataTable();
                tblTemp.TableName = "WorkList";
                DataColumn col1 = new DataColumn("WorkName", typeof(string));
                DataColumn col2 = new DataColumn("StartTime", typeof(string));
                DataColumn col3 = new DataColumn("Comment", typeof(string));
                tblTemp.Columns.Add(col1);
                tblTemp.Columns.Add(col2);
                tblTemp.Columns.Add(col3);
                tblTemp.ReadXml(FileName);

                //Tablaban levo adatok listava konvertalasa
                if (tblTemp.Rows.Count > 0) {
                    // The first row becomes the first entry; each later row closes the previous
                    // entry by giving it its own start as that entry's end time.
                    we = new WorkEntry();
                    we.WorkName = tblTemp.Rows[0][0].ToString();
                    we.StartTime = DateTime.Parse(tblTemp.Rows[0][1].ToString());
                    we.WorkDescription = tblTemp.Rows[0][2].ToString();
                    Datas.Add(we);
                    for (int i = 1; i < tblTemp.Rows.Count; i++) {
                        we = new WorkEntry();
                        we.StartTime = DateTime.Parse(tblTemp.Rows[i][1].ToString());
                        if (i > 0) {
                            WorkEntry we2 = Datas[i - 1];
                            we2.EndTime = DateTime.Parse(tblTemp.Rows[i][1].ToString());
                            Datas.RemoveAt(i - 1);
                            Datas.Insert(i - 1, we2);
                        }
                        // Only the last row's entry is ended at the current time; with a single
                        // row no end time is set, which the next loop covers by measuring to now.
                        if (i == tblTemp.Rows.Count - 1) {
                            we.EndTime = DateTime.Now;
                        }
                        we.WorkName = tblTemp.Rows[i][0].ToString();
                        we.WorkDescription = tblTemp.Rows[i][2].ToString();
                        Datas.Add(we);
                    }
                }
                else throw new InvalidDataException();

                // Durations are whole seconds: rows at 08:00, 09:30 and 10:00 give 5400 and 1800
                // seconds for the first two entries, and the last runs to now.
                for (int i = 0; i < Datas.Count; i++) {
                    WorkEntry we2 = Datas[i];
                    TimeSpan ts;
                    if (Datas.Count != 1) {
                        ts = we2.EndTime.Subtract(we2.StartTime);
                    }
                    else {
                        ts = DateTime.Now.Subtract(we2.StartTime);
                    }
                    we2.WorkTime = (long)ts.TotalSeconds;
                    Datas.RemoveAt(i);
                    Datas.Insert(i, we2);
                }

                // Sums seconds per work name with a linear search over the names seen so far;
                // LineNumber counts them. Entries A 5400, B 1800, A 600 give A 6000 and B 1800, in
                // that order.
                int WorkEntriesCount = Datas.Count;
                int LineNumber = 1;
                WorkTime wt = new WorkTime(Datas[0].WorkName, Datas[0].WorkTime);
                WorkTimeList.Add(wt);
                for (int i = 1; i < WorkEntriesCount; i++) {
                    int j;
                    for (j = 0; j < LineNumber && Datas[i].WorkName != WorkTimeList[j].WorkName; j++)
                        ;
                    if (j >= LineNumber) {
                        wt = new WorkTime(Datas[i].WorkName, Datas[i].WorkTime);
                        WorkTimeList.Add(wt);
                        LineNumber++;
                    }
                    else {
                        wt = new WorkTime(WorkTimeList[j].WorkName, WorkTimeList[j].WorkTimeInSecond);
                        wt.WorkTimeInSecond += Datas[i].WorkTime;
                        WorkTimeList.RemoveAt(j);
                        WorkTimeList.Insert(j, wt);
                    }
                }
                // Each line shows whole hours and minutes of the total, then decimal hours: 6000
                // seconds print as "A: 1:40 (1.67)". Minutes are not padded, so 3660 seconds give
                // 1:1.
                Report = string.Format("Elvégzett munkák a(z) {0}.{1:00}.{2:00} napon:\n", Date.Year, Date.Month, Date.Day);
                foreach (WorkTime item in WorkTimeList) {
                    TimeSpan ts = TimeSpan.FromSeconds(item.WorkTimeInSecond);
                    Report += string.Format("{0}: {1}:{2} ({3:0.00})\n", item.WorkName, ts.Hours, ts.Minutes, item.WorkTimeInSecond / 3600f);
                    // Every non-empty comment of an entry with this name is listed under it, in
                    // entry order, duplicates included.
                    for (int i = 0; i < Datas.Count; i++) {
                        if(item.WorkName == Datas[i].WorkName && Datas[i].WorkDescription != "")
                            Report += string.Format("   - {0}\n", Datas[i].WorkDescription);
                    }
                }
            }
            else {
                // A missing day file raises FileNotFoundException; a file with no rows raises
                // InvalidDataException above.
                throw new FileNotFoundException();
            }
            return Report;
        }
        public void SaveWorkList() {
            // Writes to the file for the date at the time of the call, the same name
            // GenerateReport() reads.
            string FileName = string.Format("{0}\\Datas\\Day.{1}{2:00}{3:00}.xml", Environment.CurrentDirectory, DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            tbl.WriteXml(FileName);
        }
        public void LoadWorkList() {
            string FileName = string.Format("{0}\\Datas\\Day.{1}{2:00}{3:00}.xml", Environment.CurrentDirectory, DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            // Reads today's file into the existing table; a missing file makes ReadXml throw.
            tbl.ReadXml(FileName);
        }
    }
}
