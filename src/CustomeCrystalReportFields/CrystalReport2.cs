/*
 * Typed wrapper over the report stored as the resource CrystalReport2.rpt. Each property maps a
 * readable name to a fixed position in ReportDefinition.Sections or
 * DataDefinition.ParameterFields. The names therefore depend on the order of sections and
 * parameters inside the .rpt file, and reordering them there changes what each property returns.
 * All properties are hidden from the property grid and are not written by designer serialization.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions;

namespace CustomeCrystalReportFields
{
    public class CrystalReport2 : ReportClass
    {
        public CrystalReport2()
       {
       }

        /// <summary>
        /// This is the resource name the base ReportClass uses to find the embedded report. The
        /// empty setter discards assignments, so the name stays fixed.
        /// </summary>
        public override string ResourceName
        {
            get { return "CrystalReport2.rpt"; }
            set {}
        }  
        
        [Browsable(false)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public Section ReportHeaderSection2 
	    {
	  	    get
	  	    {
	  	        // Index 0 is the first section in the report file. Section2 through Section5 use
	  	        // indexes 1 through 4, so each name's number is one more than its index.
	  	        return this.ReportDefinition.Sections[0];
	  	    }
	    }


        [Browsable(false)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public Section Section2 
	    {
	  	    get
	  	    {
	  	        return this.ReportDefinition.Sections[1];
	  	    }
	    }

        [Browsable(false)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public Section Section3 
	    {
	  	    get
	  	    {
	  	        return this.ReportDefinition.Sections[2];
	  	    }
	    }

        [Browsable(false)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public Section Section4 
	    {
	  	    get
	  	    {
	  	        return this.ReportDefinition.Sections[3];
	  	    }
	    }

        [Browsable(false)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public Section Section5 
	    {
	  	    get
	  	    {
	  	        return this.ReportDefinition.Sections[4];
	  	    }
	    }

        [Browsable(false)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public IParameterField Parameter_fromDate
	    {
	  	    get
	  	    {
	  	        // Parameter positions follow the report's parameter order: fromDate is 0, toDate
	  	        // is 1, the three totals are 2 to 4, and the two date strings are 5 and 6.
	  	        return this.DataDefinition.ParameterFields[0];
	  	    }
	    }

        [Browsable(false)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public IParameterField Parameter_toDate
	    {
	  	    get
	  	    {
	  	        return this.DataDefinition.ParameterFields[1];
	  	    }
	    }
                
        [Browsable(false)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public IParameterField Parameter_TotalPatient
	    {
	  	    get
	  	    {
	  	        return this.DataDefinition.ParameterFields[2];
	  	    }
	    }
   
        [Browsable(false)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public IParameterField Parameter_TotalMales
	    {
	  	    get
	  	    {
	  	        return this.DataDefinition.ParameterFields[3];
	  	    }
	    }

        [Browsable(false)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public IParameterField Parameter_TotalFemales
	    {
	  	    get
	  	    {
	  	        return this.DataDefinition.ParameterFields[4];
	  	    }
	    }

        [Browsable(false)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public IParameterField Parameter_fromDateString
	    {
	  	    get
	  	    {
	  	        // This is a parameter separate from fromDate at index 0, so a caller that wants
	  	        // both the date value and its text form in the report must set both.
	  	        return this.DataDefinition.ParameterFields[5];
	  	    }
	    }

        [Browsable(false)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public IParameterField Parameter_toDateString
	    {
	  	    get
	  	    {
	  	        // Index 6 is the highest position used here. The report must define at least seven
	  	        // parameter fields for every parameter property to resolve.
	  	        return this.DataDefinition.ParameterFields[6];
	  	    }
	    }
    }
}
