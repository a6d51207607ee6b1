/*
 * Lets the user pick a registration date range, loads the matching patients, then lets them tick
 * which columns and graphs to show in a Crystal report. Next runs the query and tallies males and
 * females, then swaps the date group for the field-picker group. Show Report turns ticks into show
 * flags, passes the totals and date strings as report parameters, binds the table, hides unticked
 * objects and slides still-visible columns into the gaps. Previous swaps the groups back and
 * unticks everything. Form fields carry the table, the tallies, the show flags and the layout
 * flags from one handler to the next.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;
using HMIS.Main.Registration_Comm;


namespace CustomeCrystalReportFields
{
    public partial class PatientRerport2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Only the designer layout is built here. dtable stays null until Next succeeds, and Next
        /// is the only code that makes the field-picker group, and with it Show Report, visible.
        /// </summary>
        public PatientRerport2()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

      

        }

      private void btnNext_Click(object sender, System.EventArgs e)
         {
              try
              {
             

              // Time of day is dropped, so the range starts at midnight of the chosen From day.
              pickedDate = fromDateTimePicker.Value;
              fromDate = new DateTime(pickedDate.Year, pickedDate.Month, pickedDate.Day);

              pickedDate = toDateTimePicker.Value;
              // The end is pushed to 23:59:59 of the To day so the whole day is included. For
              // example, From at 10:30 on day D and To at 09:00 on day D query midnight to
              // 23:59:59 of D.
              dtable = Registration.GetPatientsByRegDate(fromDate, new DateTime(pickedDate.Year, pickedDate.Month, pickedDate.Day, 23, 59, 59));

              // The tallies are reset on each press so repeated searches don't add onto earlier
              // counts.
              totalMales = 0;
              totalFemales = 0;
              for (int j = 0; j < dtable.Rows.Count; j++)
              {
                  // Any value whose text isn't "true" in any letter case counts as female,
                  // including an empty or DBNull isMale. For example, rows holding True, False and
                  // DBNull give 1 male and 2 females.
                  if (dtable.Rows[j]["isMale"].ToString().ToLower().Equals("true"))
                      totalMales++;
                  else
                      totalFemales++;
              }
              }
              catch(Exception)
              {
               

                  // A failing query or a missing isMale column lands here. Returning leaves the
                  // date group showing, so the user can simply press Next again.
                  MessageBox.Show("Error Occured! Please Try Again");
                  return;

              }
              // An empty result keeps the date group in place and blanks the viewer, so an earlier
              // report isn't left on screen for a search that found nothing.
              if (dtable.Rows.Count == 0)
              {
                  MessageBox.Show("No Record Found against your search Criteria. Try Again!", "Information",
                                  MessageBoxButtons.OK, MessageBoxIcon.Information);
                  crystalReportViewer1.ReportSource = null;
              }
              else
              {

                  // The two groups sit at almost the same spot on the form, so only one is shown
                  // at a time.
                  groupBox2.Visible = false;
                  GBCustomReport.Visible = true;
           
                  // From now on, Enter triggers Show Report instead of Next.
                  this.AcceptButton = this.btnShowReport;

                          
              }
              }

        private void toDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            // A bad range is repaired by moving From down to To, never by moving To. Setting From
            // re-enters fromDateTimePicker_ValueChanged, but the two values are then equal and the
            // test fails, so it doesn't loop. The test compares full DateTime values, time of day
            // included.
            if (fromDateTimePicker.Value > toDateTimePicker.Value)
            {
                MessageBox.Show("To Date must not be less than From DateTime");
                fromDateTimePicker.Value = toDateTimePicker.Value;

            }
        }

        private void fromDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            // This is the same test and repair as the To handler, so changing either picker keeps
            // From at or before To.
            if (fromDateTimePicker.Value > toDateTimePicker.Value)
            {
                MessageBox.Show("To Date must not be less than From DateTime");
                fromDateTimePicker.Value = toDateTimePicker.Value;
            }
        }

        private void btnShowReport_Click(object sender, EventArgs e)
        {
            // With nothing ticked, no report is built and whatever the viewer shows stays.
            if (CBListField.CheckedItems.Count == 0)
            {

                MessageBox.Show("Select the fields to display",
                             "Informaiton",
                             MessageBoxButtons.OK,
                             MessageBoxIcon.Information);
            }
            else
            {
                // An untick that left the selection where it was raised no SelectedIndexChanged,
                // so the unticked items' show flags are turned off here first.
                CBListField_SelectedIndexChanged(sender, e);
                // Only ticked items set flags here; clearing is left to the handler call above, so
                // each flag ends up matching its tick. Item text is compared with spaces removed
                // and lowercased, so "Contact Number" matches "contactnumber". Renaming an item in
                // the designer needs the same change here and in CBListField_SelectedIndexChanged.
                for (int i = 0; i < CBListField.Items.Count; i++)
                {
                    if (CBListField.GetItemChecked(i))
                    {
                        if (CBListField.Items[i].ToString().Replace(" ", "").ToLower().Equals("fullname"))
                        {
                            showFullName = true;
                        }
                        else if (CBListField.Items[i].ToString().Replace(" ", "").ToLower().Equals("relationshipname"))
                        {
                            showRelationship = true;
                        }
                        else if (CBListField.Items[i].ToString().Replace(" ", "").ToLower().Equals("gender"))
                        {
                            showGender = true;
                        }
                        else if (CBListField.Items[i].ToString().Replace(" ", "").ToLower().Equals("age"))
                        {
                            showAge = true;
                        }
                        else if (CBListField.Items[i].ToString().Replace(" ", "").ToLower().Equals("address"))
                        {
                            showAddress = true;
                        }
                        else if (CBListField.Items[i].ToString().Replace(" ", "").ToLower().Equals("contactnumber"))
                        {
                            showContact = true;
                        }
                        else if (CBListField.Items[i].ToString().Replace(" ", "").ToLower().Equals("nic_no"))
                        {
                            showNICNo = true;
                        }
                        else if (CBListField.Items[i].ToString().Replace(" ", "").ToLower().Equals("agegraph"))
                        {
                            showAgeGraph = true;
                        }
                        else if (CBListField.Items[i].ToString().Replace(" ", "").ToLower().Equals("gendergraph"))
                        {
                            showGenderGraph = true;
                        }

                    }

                }

                // The form's own fields are passed in. The parameter objects go by ref, so the new
                // objects built inside ShowReport are stored back into those fields.
                ShowReport(dtable, totalMales, totalFemales, ref paramField, paramFields, ref discValue);

            }
        }

        /// <summary>
        /// The viewer is rebuilt on every call: the report is detached and closed, five parameters
        /// are filled, the table is bound, and then columns are hidden and rearranged. Parameters
        /// are given to the viewer before the report is assigned to it.
        /// </summary>
        private void ShowReport(DataTable dtable, int totalMales, int totalFemales, ref CrystalDecisions.Shared.ParameterField paramField, CrystalDecisions.Shared.ParameterFields paramFields, ref CrystalDecisions.Shared.ParameterDiscreteValue discValue)
        {
            // The viewer is emptied before the report is closed. It only gets the report back once
            // the data and parameters are in place.
            crystalReportViewer1.ReportSource = null;
            crystalReport21.Close();
            // The last press's fields are dropped, and the first parameter gets a new field and
            // value too, as the ones passed in are those of the last press.
            paramFields.Clear();
            discValue = new CrystalDecisions.Shared.ParameterDiscreteValue();
            paramField = new CrystalDecisions.Shared.ParameterField();
            paramField.Name = "TotalPatient";
            // TotalPatient is the row count. It equals TotalMales plus TotalFemales, because the
            // loop in btnNext_Click puts every row in exactly one tally.
            discValue.Value = dtable.Rows.Count;
            paramField.CurrentValues.Add(discValue);
            paramFields.Add(paramField);

            discValue = new CrystalDecisions.Shared.ParameterDiscreteValue();
            paramField = new CrystalDecisions.Shared.ParameterField();
            paramField.Name = "TotalMales";
            discValue.Value = totalMales;
            paramField.CurrentValues.Add(discValue);
            paramFields.Add(paramField);

            discValue = new CrystalDecisions.Shared.ParameterDiscreteValue();
            paramField = new CrystalDecisions.Shared.ParameterField();
            paramField.Name = "TotalFemales";
            discValue.Value = totalFemales;
            paramField.CurrentValues.Add(discValue);
            paramFields.Add(paramField);

            discValue = new CrystalDecisions.Shared.ParameterDiscreteValue();
            paramField = new CrystalDecisions.Shared.ParameterField();
            paramField.Name = "fromDateString";
            // Both date strings are read from the pickers in the current culture's short date
            // format, not from the trimmed fromDate.
            discValue.Value = this.fromDateTimePicker.Value.ToShortDateString();
            paramField.CurrentValues.Add(discValue);
            paramFields.Add(paramField);

            discValue = new CrystalDecisions.Shared.ParameterDiscreteValue();
            paramField = new CrystalDecisions.Shared.ParameterField();
            paramField.Name = "toDateString";
            discValue.Value = this.toDateTimePicker.Value.ToShortDateString();
            paramField.CurrentValues.Add(discValue);
            paramFields.Add(paramField);

            // Each parameter name here must match a parameter defined in the report.
            crystalReportViewer1.ParameterFieldInfo = paramFields;

            crystalReport21.SetDataSource(dtable);
            crystalReportViewer1.ReportSource = crystalReport21;

            // The order matters. showFields sets the suppression flags that adjustFieldsonCR
            // tests, and setFieldsState clears the filled and moved flags between the two calls,
            // so each press plans the layout afresh.
            showFields();
            setFieldsState();
            adjustFieldsonCR();


        }



        /// <summary>
        /// Hides each unticked field by suppressing its value object and its heading in Section3,
        /// the details. Relationship hides four objects, and each graph hides a single object in
        /// Section2. Object names must match the report layout.
        /// </summary>
        private void showFields()
        {
            // Suppression is only ever switched on here; a ticked field is left as it already is.
            if (!showFullName)
            {
                crystalReport21.Section3.ReportObjects["FullName1"].ObjectFormat.EnableSuppress = true;
                crystalReport21.Section3.ReportObjects["FullNameText"].ObjectFormat.EnableSuppress = true;
            }
            if (!showRelationship)
            {
                crystalReport21.Section3.ReportObjects["Relationship1"].ObjectFormat.EnableSuppress = true;
                crystalReport21.Section3.ReportObjects["RelationshipFullName1"].ObjectFormat.EnableSuppress = true;
                crystalReport21.Section3.ReportObjects["RelationShipNameText"].ObjectFormat.EnableSuppress = true;
                crystalReport21.Section3.ReportObjects["Text9"].ObjectFormat.EnableSuppress = true;
            }
            if (!showGender)
            {
                crystalReport21.Section3.ReportObjects["MaleCheckBox1"].ObjectFormat.EnableSuppress = true;
                crystalReport21.Section3.ReportObjects["GenderText"].ObjectFormat.EnableSuppress = true;
            }
            if (!showAge)
            {
                crystalReport21.Section3.ReportObjects["age1"].ObjectFormat.EnableSuppress = true;
                crystalReport21.Section3.ReportObjects["AgeText"].ObjectFormat.EnableSuppress = true;

            }
            if (!showAddress)
            {
                crystalReport21.Section3.ReportObjects["address2"].ObjectFormat.EnableSuppress = true;
                crystalReport21.Section3.ReportObjects["AddressText"].ObjectFormat.EnableSuppress = true;
            }
            if (!showNICNo)
            {
                crystalReport21.Section3.ReportObjects["nicno1"].ObjectFormat.EnableSuppress = true;
                crystalReport21.Section3.ReportObjects["NICNoText"].ObjectFormat.EnableSuppress = true;
            }
            if (!showContact)
            {
                crystalReport21.Section3.ReportObjects["contactnumber1"].ObjectFormat.EnableSuppress = true;
                crystalReport21.Section3.ReportObjects["ContactNumberText"].ObjectFormat.EnableSuppress = true;
            }
            if (!showGenderGraph)
            {
                crystalReport21.Section2.ReportObjects["gendergraph"].ObjectFormat.EnableSuppress = true;
            }
            if (!showAgeGraph)
            {
                crystalReport21.Section2.ReportObjects["agegraph"].ObjectFormat.EnableSuppress = true;
            }
        }

        private void setFieldsState()
        {
            // This clears the five "gap already filled" flags and the five "column already moved"
            // flags that adjustFieldsonCR and SetSuppressFields consult.
            isFullNameSet = false;
            isRelationshipSet = false;
            isGenderSet = false;
            isAgeSet = false;
            isAddressSet = false;
            contactNo = false;
            nicno = false;
            address = false;
            age = false;
            gender = false;
        }

        private void adjustFieldsonCR()
        {
            // Five left-hand columns are walked in order: full name, relationship, gender, age,
            // address. For each one suppressed in Sections[2], the third section,
            // SetSuppressFields slides one visible column into its slot, and the is*Set flag stops
            // a second fill. For example, with FullName and Relationship unticked and everything
            // else ticked, the contact columns move to the full-name position, then the NIC
            // columns move to the relationship position.
            if (crystalReport21.ReportDefinition.Sections[2].ReportObjects["fullname1"].ObjectFormat.EnableSuppress && !isFullNameSet)
            {
                FullNameSuppress();
                isFullNameSet = true;
            }
            if (crystalReport21.ReportDefinition.Sections[2].ReportObjects["relationship1"].ObjectFormat.EnableSuppress && !isRelationshipSet)
            {
                RelationShipSuppress();
                isRelationshipSet = true;
            }
            if (crystalReport21.ReportDefinition.Sections[2].ReportObjects["MaleCheckBox1"].ObjectFormat.EnableSuppress && !isGenderSet)
            {
                GenderSuppress();
                isGenderSet = true;
            }
            if (crystalReport21.ReportDefinition.Sections[2].ReportObjects["age1"].ObjectFormat.EnableSuppress && !isAgeSet)
            {
                AgeSuppress();
                isAgeSet = true;
            }
            if (crystalReport21.ReportDefinition.Sections[2].ReportObjects["Address2"].ObjectFormat.EnableSuppress && !isAddressSet)
            {
                AddressSuppress();
                isAddressSet = true;
            }
        }

        private void AgeSuppress()
        {
            SetSuppressFields("age1", "AgeText");
        }

        private void GenderSuppress()
        {
            SetSuppressFields("MaleCheckBox1", "genderText");
        }

        private void AddressSuppress()
        {
            SetSuppressFields("Address2", "AddressText");
        }

        private void RelationShipSuppress()
        {
            // The value slot reused is RelationshipNameText's and the heading slot is Text9's, not
            // the relationship1 object tested in adjustFieldsonCR.
            SetSuppressFields("RelationshipNameText", "Text9");
        }

        private void FullNameSuppress()
        {
            SetSuppressFields("fullname1", "fullnametext");
        }

        private void SetSuppressFields(string fieldName,string fieldText)
        {
            // This picks the first column, in the order contact, NIC, address, age, gender, that
            // is still shown and not yet moved. It copies the Left of fieldName and fieldText onto
            // that column's value and heading, then marks the column as moved. If every candidate
            // is hidden or already moved, nothing changes and the gap stays. Address, age and
            // gender are both gaps and candidates; a hidden one fails the suppress test, so it is
            // skipped as a candidate.
            if (!crystalReport21.ReportDefinition.Sections[2].ReportObjects["contactnumber1"].ObjectFormat.EnableSuppress && !contactNo)
            {
                crystalReport21.ReportDefinition.Sections[2].ReportObjects["contactnumber1"].Left = 
                    crystalReport21.ReportDefinition.Sections[2].ReportObjects[fieldName].Left;
                crystalReport21.ReportDefinition.Sections[2].ReportObjects["contactnumbertext"].Left =
                    crystalReport21.ReportDefinition.Sections[2].ReportObjects[fieldText].Left;
                
                contactNo = true;
            }
            else if (!crystalReport21.ReportDefinition.Sections[2].ReportObjects["nicno1"].ObjectFormat.EnableSuppress && !nicno)
            {
                crystalReport21.ReportDefinition.Sections[2].ReportObjects["nicno1"].Left =
                    crystalReport21.ReportDefinition.Sections[2].ReportObjects[fieldName].Left;
                crystalReport21.ReportDefinition.Sections[2].ReportObjects["nicnotext"].Left =
                    crystalReport21.ReportDefinition.Sections[2].ReportObjects[fieldText].Left;
                nicno = true;
            }
            else if (!crystalReport21.ReportDefinition.Sections[2].ReportObjects["address2"].ObjectFormat.EnableSuppress && !address)
            {
                crystalReport21.ReportDefinition.Sections[2].ReportObjects["address2"].Left =
                    crystalReport21.ReportDefinition.Sections[2].ReportObjects[fieldName].Left;
                crystalReport21.ReportDefinition.Sections[2].ReportObjects["addresstext"].Left =
                    crystalReport21.ReportDefinition.Sections[2].ReportObjects[fieldText].Left;
                address = true;
            }
            else if (!crystalReport21.ReportDefinition.Sections[2].ReportObjects["age1"].ObjectFormat.EnableSuppress && !age)
            {
                crystalReport21.ReportDefinition.Sections[2].ReportObjects["age1"].Left =
                    crystalReport21.ReportDefinition.Sections[2].ReportObjects[fieldName].Left;
                crystalReport21.ReportDefinition.Sections[2].ReportObjects["agetext"].Left =
                    crystalReport21.ReportDefinition.Sections[2].ReportObjects[fieldText].Left;
                age = true;
            }
            else if (!crystalReport21.ReportDefinition.Sections[2].ReportObjects["malecheckbox1"].ObjectFormat.EnableSuppress && !gender)
            {
                crystalReport21.ReportDefinition.Sections[2].ReportObjects["malecheckbox1"].Left =
                    crystalReport21.ReportDefinition.Sections[2].ReportObjects[fieldName].Left;
                crystalReport21.ReportDefinition.Sections[2].ReportObjects["Gendertext"].Left =
                    crystalReport21.ReportDefinition.Sections[2].ReportObjects[fieldText].Left;
                gender = true;
            }
        }


        private void btnNewSearch_Click(object sender, EventArgs e)
        {
            // Returns to the date step. The report is closed and detached, the date group is
            // brought in front of the field group, which stays Visible but is placed behind it,
            // and every item is unticked. The show flags aren't touched here; the handler call at
            // the start of the next Show Report clears them for the unticked items.
            crystalReport21.Close();
            crystalReportViewer1.ReportSource = null;
            groupBox2.Visible = true;
            groupBox2.Enabled = true;
            groupBox2.BringToFront();
            GBCustomReport.SendToBack();
            CBListField.ClearSelected();
            for (int i = 0; i < CBListField.Items.Count; i++)
            {
                this.CBListField.SetItemChecked(i, false);
            }
            // Enter goes back to triggering Next, matching the designer default.
            this.AcceptButton = this.btnNext;
        }

        private void CBListField_SelectedIndexChanged(object sender, EventArgs e)
        {
            // All move flags are reset, and the show flag of every unticked item is cleared.
            // Nothing here sets a flag to true; that is left to btnShowReport_Click. With
            // CheckOnClick set, a click both selects and toggles an item, so this runs on most
            // clicks in the list.
            isFullNameSet = false;
            isRelationshipSet = false;
            isGenderSet = false;
            isAgeSet = false;
            isAddressSet = false;
            contactNo = false;
            nicno = false;
            address = false;
            age = false;
            gender = false;
            for (int i = 0; i < CBListField.Items.Count; i++)
            {
                if (!CBListField.GetItemChecked(i))
                {
                    // The text is normalised the same way as in btnShowReport_Click, so the item
                    // names and both chains of comparisons must stay in step.
                    if (CBListField.Items[i].ToString().Replace(" ", "").ToLower().Equals("fullname"))
                    {
                        showFullName = false;
                    }
                    else if (CBListField.Items[i].ToString().Replace(" ", "").ToLower().Equals("relationshipname"))
                    {
                        showRelationship = false;
                    }
                    else if (CBListField.Items[i].ToString().Replace(" ", "").ToLower().Equals("gender"))
                    {
                        showGender = false;
                    }
                    else if (CBListField.Items[i].ToString().Replace(" ", "").ToLower().Equals("age"))
                    {
                        showAge = false;
                    }
                    else if (CBListField.Items[i].ToString().Replace(" ", "").ToLower().Equals("address"))
                    {
                        showAddress = false;
                    }
                    else if (CBListField.Items[i].ToString().Replace(" ", "").ToLower().Equals("contactnumber"))
                    {
                        showContact = false;
                    }
                    else if (CBListField.Items[i].ToString().Replace(" ", "").ToLower().Equals("nic_no"))
                    {
                        showNICNo = false;
                    }
                    else if (CBListField.Items[i].ToString().Replace(" ", "").ToLower().Equals("agegraph"))
                    {
                        showAgeGraph = false;
                    }
                    else if (CBListField.Items[i].ToString().Replace(" ", "").ToLower().Equals("gendergraph"))
                    {
                        showGenderGraph = false;
                    }

                }

            }

        }
    }
}
