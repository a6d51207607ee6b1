/*
 * Tests for the patient report form and its registration-date search, run against a live database
 * and a real window. Each test first resets the pre-2000 patient rows through Patients, then
 * drives the form's controls and reads its private fields by reflection. Search and ShowReport run
 * the two steps in the order a user would: pick dates and press Next, then tick columns and press
 * Show Report. CloseMessageBox lets a test capture the text of the modal box a step opens without
 * blocking. Tests never run in parallel, because they all share those rows.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CustomeCrystalReportFields;
using HMIS.Main.Registration_Comm;
using MySqlConnector;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the form as the program builds it, under Xvfb, against the MariaDB server and schema that
/// scripts/run.sh starts and loads. The tests own the patients registered before 2000.
/// </summary>
public class PatientReportTests
{
    /// <summary>
    /// The sixteen Section3 objects that AssertOnlyShown checks, listed as a data field followed by
    /// its caption text for each report column.
    /// </summary>
    static readonly string[] Columns = { "FullName1", "FullNameText", "Relationship1", "RelationshipFullName1", "RelationShipNameText",
        "Text9", "MaleCheckBox1", "GenderText", "age1", "AgeText", "Address2", "AddressText", "nicno1", "NICNoText", "contactnumber1", "ContactNumberText" };

    /// <summary>
    /// Reads a private instance field of the form. A wrong name makes GetField return null and the
    /// call throw, and a wrong T fails the cast; value fields such as totalMales are unboxed here.
    /// </summary>
    static T Get<T>(Form form, string field)
    {
        return (T)typeof(PatientRerport2).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    static PatientRerport2 OpenForm()
    {
        PatientRerport2 form = new PatientRerport2();
        // DoEvents pumps the queued messages after Show, so the form's start-up events have run
        // before a test reads its controls.
        form.Show();
        Application.DoEvents();
        return form;
    }

    /// <summary>Replaces the tests' patients with these: (name, registered, male).</summary>
    static void Patients(params Tuple<string, DateTime, bool>[] patients)
    {
        using (MySqlConnection connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["AdventureWorksDB"].ConnectionString))
        {
            connection.Open();
            // Only rows dated before 2000 are removed, so every test starts from exactly the
            // patients it passes, whatever else the table holds.
            new MySqlCommand("DELETE FROM Patients WHERE RegistrationDate < '2000-01-01'", connection).ExecuteNonQuery();
            foreach (Tuple<string, DateTime, bool> patient in patients)
            {
                // Age, address, contact and NIC are fixed, so the tests can only vary name, date
                // and sex.
                MySqlCommand insert = new MySqlCommand("INSERT INTO Patients (FullName, RegistrationDate, isMale, Age, Address, ContactNumber, NICNo) " +
                    "VALUES (@name, @registered, @male, 30, 'Street 1', '0300-1', '352-1')", connection);
                insert.Parameters.AddWithValue("@name", patient.Item1);
                insert.Parameters.AddWithValue("@registered", patient.Item2);
                insert.Parameters.AddWithValue("@male", patient.Item3);
                insert.ExecuteNonQuery();
            }
        }
    }

    static Tuple<string, DateTime, bool> Patient(string name, DateTime registered, bool male)
    {
        return Tuple.Create(name, registered, male);
    }

    /// <summary>Runs the action and closes the message box that it opens; gives the box's message, or null.</summary>
    static string CloseMessageBox(Action action)
    {
        string message = null;
        // A Forms timer ticks only while this thread pumps messages, so it fires inside the modal
        // loop of a message box the action opens. If no box opens, the action returns first and
        // the result stays null.
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += delegate
        {
            // ToList takes a snapshot because closing a form changes OpenForms while it is being
            // enumerated. The timer is stopped before the close, so a later tick cannot close
            // anything else.
            foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => !(f is PatientRerport2)).ToList())
            {
                // Mono's message box keeps its text in this field.
                message = (string)open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(open);
                timer.Stop();
                open.Close();
            }
        };
        timer.Start();
        try
        {
            action();
        }
        finally
        {
            // Disposing in finally keeps a leftover timer from firing during a later test, even
            // when the action throws.
            timer.Dispose();
        }
        return message;
    }

    /// <summary>Picks the range, with From out of the way while To is set, and presses Next.</summary>
    static string Search(PatientRerport2 form, DateTime from, DateTime to)
    {
        DateTimePicker fromPicker = Get<DateTimePicker>(form, "fromDateTimePicker");
        // From is parked at MinDate first so setting To can never fall below it. Otherwise a new
        // To of 5 March after an old From of 9 March would raise the "To Date must not be less
        // than" box and pull From back.
        fromPicker.Value = fromPicker.MinDate;
        Get<DateTimePicker>(form, "toDateTimePicker").Value = to;
        // From is set last, so its value stays as given whenever from <= to.
        fromPicker.Value = from;
        // Gives null when Next opens no box, which is the case when records are found.
        return CloseMessageBox(Get<Button>(form, "btnNext").PerformClick);
    }

    /// <summary>Ticks the items as clicks do (the tick, then the selection moves to the item) and presses Show Report.</summary>
    static string ShowReport(PatientRerport2 form, params string[] items)
    {
        CheckedListBox list = Get<CheckedListBox>(form, "CBListField");
        foreach (string item in items)
        {
            // IndexOf gives -1 for a missing item, and SetItemChecked then throws, so the items
            // must be spelled exactly as listed.
            list.SetItemChecked(list.Items.IndexOf(item), true);
            // Selecting after the tick reproduces a mouse click. With no items, the method only
            // presses Show Report.
            list.SelectedIndex = list.Items.IndexOf(item);
        }
        return CloseMessageBox(Get<Button>(form, "btnShowReport").PerformClick);
    }

    static ReportObject Object(PatientRerport2 form, string name)
    {
        return Get<CrystalReport2>(form, "crystalReport21").Section3.ReportObjects[name];
    }

    static object Parameter(PatientRerport2 form, string name)
    {
        // Takes the last parameter of that name and its last current value. The ShowReport test
        // checks that each name and value occurs once.
        return Get<CrystalDecisions.Windows.Forms.CrystalReportViewer>(form, "crystalReportViewer1").ParameterFieldInfo
            .Last(p => p.Name == name).CurrentValues.Last().Value;
    }

    static void AssertOnlyShown(PatientRerport2 form, params string[] shown)
    {
        foreach (string name in Columns)
            Assert.True(Object(form, name).ObjectFormat.EnableSuppress != shown.Contains(name), name);
    }

    [Fact]
    public void MainOpensTheWindowOnTheDateStep()
    {
        // Runs the program's own entry point on an STA thread, as Windows Forms needs.
        // IsBackground keeps a thread that never ends from holding the test process open.
        Thread ui = new Thread(() => typeof(PatientRerport2).Assembly.EntryPoint.Invoke(null, null));
        ui.SetApartmentState(ApartmentState.STA);
        ui.IsBackground = true;
        ui.Start();
        PatientRerport2 form = null;
        // Polls up to 100 times at 100 ms, about 10 seconds, for a visible form.
        for (int i = 0; i < 100 && form == null; i++)
        {
            Thread.Sleep(100);
            form = Application.OpenForms.OfType<PatientRerport2>().FirstOrDefault(f => f.Visible);
        }
        Assert.NotNull(form);
        // The asserts run through Invoke because the controls belong to the UI thread.
        form.Invoke((Action)delegate
        {
            Assert.Equal("Patient Report", form.Text);
            foreach (string control in new[] { "fromDateTimePicker", "toDateTimePicker", "btnNext" })
                Assert.True(Get<Control>(form, control).Visible, control);
            Assert.Equal("Next", Get<Button>(form, "btnNext").Text);
            Assert.False(Get<GroupBox>(form, "GBCustomReport").Visible);
            form.Close();
        });
        // The entry point must return within 10 seconds of the form closing.
        Assert.True(ui.Join(10000));
    }

    [Fact]
    public void NextFindsThePatientsAndCountsEachSex()
    {
        Patients(Patient("A", new DateTime(1999, 3, 2, 9, 0, 0), true), Patient("B", new DateTime(1999, 3, 3, 9, 0, 0), false),
                 Patient("C", new DateTime(1999, 3, 4, 9, 0, 0), true));
        using (PatientRerport2 form = OpenForm())
        {
            // A null message means Next found rows. A and C are male and B female, so the counts
            // below are 2 and 1.
            Assert.Null(Search(form, new DateTime(1999, 3, 1), new DateTime(1999, 3, 5)));
            Assert.True(Get<GroupBox>(form, "GBCustomReport").Visible);
            Assert.False(Get<GroupBox>(form, "groupBox2").Visible);
            Assert.Equal(3, Get<DataTable>(form, "dtable").Rows.Count);
            Assert.Equal(2, Get<int>(form, "totalMales"));
            Assert.Equal(1, Get<int>(form, "totalFemales"));
        }
    }

    [Fact]
    public void SearchesAtTheSameTimeEachGetTheirOwnRange()
    {
        Patients(Patient("March", new DateTime(1999, 3, 2, 9, 0, 0), true), Patient("May", new DateTime(1999, 5, 2, 9, 0, 0), false));
        // The names that many searches of the month found, on the one shared provider.
        Func<int, string[]> search = month => Enumerable.Range(0, 500).Select(i => (string)Registration
            .GetPatientsByRegDate(new DateTime(1999, month, 1), new DateTime(1999, month, 28)).Rows[0]["FullName"]).Distinct().ToArray();
        // Two tasks each run 500 searches at once. Distinct must reduce each result to the one
        // name from its own month; a name from the other month means the ranges crossed. Rows[0]
        // throws if a search returns nothing.
        Task<string[]> march = Task.Run(() => search(3)), may = Task.Run(() => search(5));
        Assert.Equal(new[] { "March" }, march.Result);
        Assert.Equal(new[] { "May" }, may.Result);
    }

    [Fact]
    public void TheRangeHoldsAllOfItsFirstAndLastDaysAndNoMore()
    {
        // "before" (1 March 23:59:59) and "after" (5 March 00:00) sit just outside the range.
        // "first" at 00:05 is earlier than From's 10:15, and "last" at 23:30 is later than To's
        // 08:00. Both must be found, because the times on the pickers are ignored.
        Patients(Patient("before", new DateTime(1999, 3, 1, 23, 59, 59), true), Patient("first", new DateTime(1999, 3, 2, 0, 5, 0), true),
                 Patient("last", new DateTime(1999, 3, 4, 23, 30, 0), false), Patient("after", new DateTime(1999, 3, 5, 0, 0, 0), false));
        using (PatientRerport2 form = OpenForm())
        {
            Search(form, new DateTime(1999, 3, 2, 10, 15, 0), new DateTime(1999, 3, 4, 8, 0, 0));
            // The sequence comparison also checks that the rows come back in date order.
            Assert.Equal(new[] { "first", "last" }, Get<DataTable>(form, "dtable").Rows.Cast<DataRow>().Select(r => (string)r["FullName"]));
        }
    }

    [Fact]
    public void AnEmptyRangeSaysSoAndStaysOnTheDateStep()
    {
        Patients(Patient("A", new DateTime(1999, 3, 2, 9, 0, 0), true));
        using (PatientRerport2 form = OpenForm())
        {
            Assert.Equal("No Record Found against your search Criteria. Try Again!", Search(form, new DateTime(1999, 4, 1), new DateTime(1999, 4, 30)));
            // After an empty result the date step stays visible and the column step stays hidden.
            Assert.True(Get<GroupBox>(form, "groupBox2").Visible);
            Assert.False(Get<GroupBox>(form, "GBCustomReport").Visible);
        }
    }

    [Fact]
    public void FromAfterToIsPulledBackToTo()
    {
        using (PatientRerport2 form = OpenForm())
        {
            DateTimePicker from = Get<DateTimePicker>(form, "fromDateTimePicker"), to = Get<DateTimePicker>(form, "toDateTimePicker");
            from.Value = new DateTime(1999, 3, 9);
            // From is already 9 March, so setting To to 5 March triggers the check. The check then
            // moves From to match To.
            Assert.Equal("To Date must not be less than From DateTime", CloseMessageBox(() => to.Value = new DateTime(1999, 3, 5)));
            Assert.Equal(new DateTime(1999, 3, 5), from.Value);
        }
    }

    [Fact]
    public void ShowReportShowsOnlyTheTickedColumnsSlidIntoTheGaps()
    {
        Patients(Patient("A", new DateTime(1999, 3, 2, 9, 0, 0), true), Patient("B", new DateTime(1999, 3, 3, 9, 0, 0), false));
        using (PatientRerport2 form = OpenForm())
        {
            Search(form, new DateTime(1999, 3, 1), new DateTime(1999, 3, 5));
            // A null message means a non-empty selection builds the report without a prompt.
            Assert.Null(ShowReport(form, "FullName", "NIC_NO"));
            AssertOnlyShown(form, "FullName1", "FullNameText", "nicno1", "NICNoText");
            // NIC number takes the first gap, the relationship's slot; nothing is left to fill the others.
            Assert.Equal(Object(form, "Relationship1").Left, Object(form, "nicno1").Left);
            Assert.Equal(Object(form, "Text9").Left, Object(form, "NICNoText").Left);
            // FullName keeps its designed first slot at Left 0.
            Assert.Equal(0, Object(form, "FullName1").Left);
            CrystalReport2 report = Get<CrystalReport2>(form, "crystalReport21");
            Assert.True(report.Section2.ReportObjects["agegraph"].ObjectFormat.EnableSuppress);
            Assert.Same(report, Get<CrystalDecisions.Windows.Forms.CrystalReportViewer>(form, "crystalReportViewer1").ReportSource);
            // Two patients, one of each sex, give the totals 2, 1 and 1.
            Assert.Equal(new object[] { 2, 1, 1 }, new[] { "TotalPatient", "TotalMales", "TotalFemales" }.Select(p => Parameter(form, p)));

            // Space on the selected item unticks it and moves no selection.
            CheckedListBox list = Get<CheckedListBox>(form, "CBListField");
            list.SetItemChecked(list.Items.IndexOf("NIC_NO"), false);
            // Shows the report again with only FullName still ticked.
            ShowReport(form);
            AssertOnlyShown(form, "FullName1", "FullNameText");
            ParameterFields fields = Get<CrystalDecisions.Windows.Forms.CrystalReportViewer>(form, "crystalReportViewer1").ParameterFieldInfo;
            // After a second Show Report there is still one of each parameter with a single value,
            // so values do not build up across runs.
            Assert.Equal(new[] { "TotalPatient", "TotalMales", "TotalFemales", "fromDateString", "toDateString" }, fields.Select(p => p.Name));
            Assert.All(fields, p => Assert.Single(p.CurrentValues));
        }
    }

    [Fact]
    public void HiddenColumnsTakeTheFirstVisibleCandidatesInOrderEachMovingOnce()
    {
        Patients(Patient("A", new DateTime(1999, 3, 2, 9, 0, 0), true));
        using (PatientRerport2 form = OpenForm())
        {
            Search(form, new DateTime(1999, 3, 1), new DateTime(1999, 3, 5));
            // Designed positions are read before any report moves them.
            int gender = Object(form, "MaleCheckBox1").Left, address = Object(form, "Address2").Left;
            ShowReport(form, "Gender", "Age", "Contact Number", "NIC_NO");
            // With FullName, relationship and address hidden, the ticked columns fill those slots
            // in order: contact goes to Left 0, NIC to the relationship slot, and age to the
            // address slot. Gender is ticked and not displaced, so it keeps its place.
            Assert.Equal(new[] { 0, 0 }, new[] { Object(form, "contactnumber1").Left, Object(form, "ContactNumberText").Left });
            Assert.Equal(new[] { Object(form, "Relationship1").Left, Object(form, "Text9").Left }, new[] { Object(form, "nicno1").Left, Object(form, "NICNoText").Left });
            Assert.Equal(new[] { address, address }, new[] { Object(form, "age1").Left, Object(form, "AgeText").Left });
            Assert.Equal(gender, Object(form, "MaleCheckBox1").Left);
        }
    }

    [Fact]
    public void ShowReportWithNothingTickedBuildsNoReport()
    {
        Patients(Patient("A", new DateTime(1999, 3, 2, 9, 0, 0), true));
        using (PatientRerport2 form = OpenForm())
        {
            Search(form, new DateTime(1999, 3, 1), new DateTime(1999, 3, 5));
            // With nothing ticked the form only prompts, so the viewer gets no report and no
            // parameters.
            Assert.Equal("Select the fields to display", ShowReport(form));
            CrystalDecisions.Windows.Forms.CrystalReportViewer viewer = Get<CrystalDecisions.Windows.Forms.CrystalReportViewer>(form, "crystalReportViewer1");
            Assert.Null(viewer.ReportSource);
            Assert.Null(viewer.ParameterFieldInfo);
        }
    }

    [Fact]
    public void PreviousThenANewSearchStartsANewReportFromTheDesignedLayout()
    {
        Patients(Patient("A", new DateTime(1999, 3, 2, 9, 0, 0), true), Patient("B", new DateTime(1999, 3, 3, 9, 0, 0), false),
                 Patient("C", new DateTime(1999, 5, 3, 9, 0, 0), true));
        using (PatientRerport2 form = OpenForm())
        {
            // The designed Left of the contact column, read before the first report moves it to 0.
            int contact = Object(form, "contactnumber1").Left;
            Search(form, new DateTime(1999, 3, 1), new DateTime(1999, 3, 5));
            ShowReport(form, "Contact Number");
            Assert.Equal(0, Object(form, "contactnumber1").Left);

            Get<Button>(form, "btnNewSearch").PerformClick();
            Assert.True(Get<GroupBox>(form, "groupBox2").Visible);
            // New Search returns to the date step with every tick cleared.
            Assert.Empty(Get<CheckedListBox>(form, "CBListField").CheckedItems);
            Search(form, new DateTime(1999, 5, 1), new DateTime(1999, 5, 5));
            ShowReport(form, "FullName", "RelationShipName");
            AssertOnlyShown(form, "FullName1", "FullNameText", "Relationship1", "RelationshipFullName1", "RelationShipNameText", "Text9");
            // The second report must start from the designed layout, not from the first report's
            // moved positions.
            Assert.Equal(contact, Object(form, "contactnumber1").Left);
            // Only C (male) falls in 1–5 May, giving 1, 1 and 0. toDateString is To in short date
            // form.
            Assert.Equal(new object[] { 1, 1, 0, new DateTime(1999, 5, 5).ToShortDateString() }, new[] { "TotalPatient", "TotalMales", "TotalFemales", "toDateString" }.Select(p => Parameter(form, p)));
        }
    }

    [Fact]
    public void CachedReportCreatesACrystalReport2WithTheComponentsSite()
    {
        CachedCrystalReport2 cached = new CachedCrystalReport2();
        // Adding to a Container gives the component a Site, which the created report must share.
        new Container().Add(cached);
        CrystalReport2 report = Assert.IsType<CrystalReport2>(cached.CreateReport());
        Assert.Same(cached.Site, report.Site);
        Assert.Equal("toDateString", report.Parameter_toDateString.Name);
        Assert.NotNull(report.Section3.ReportObjects["FullName1"]);
    }
}
