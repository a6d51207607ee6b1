/*
 * Wraps CrystalReport2 as a component that a Crystal Reports viewer can cache. CreateReport gives
 * the viewer a new report sited in this component's container. The fixed property values turn
 * caching on, keep database logon info unshared and use the library's default timeout. Every
 * setter is empty, so assigned values are discarded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CustomeCrystalReportFields
{
	[ToolboxBitmapAttribute(typeof(ExportOptions),"report.bmp")]		
	public class CachedCrystalReport2 : Component, CrystalDecisions.ReportSource.ICachedReport
	{
		public CachedCrystalReport2()
		{
		}

        [Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
		{
			get {return true;}
			set {}
		}

        [Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
		{
			get {return false;}
			set {}
		}

        [Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
		{
			get {return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;}
			set {}
		}

		public virtual ReportDocument CreateReport()
		{
			ReportDocument reportDocument = new CrystalReport2();
			// Passing this component's Site on lets the new report reach the same design container
			// and services.
			reportDocument.Site = this.Site;
			return reportDocument;
		}

		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
		    // No custom key is supplied; this method returns null for every request.
		    return null;
		}
	}
}
