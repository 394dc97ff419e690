/*
 * Builds the customer report's page footer with three fields: a rule across the layout width, a
 * calculated print-time stamp, and a calculated "Page X of Y" field set against the right edge of
 * the given page width. Each field is placed through the form's shared colTop, colLeft, colWidth,
 * colHeight, colLabel and colText values, which are overwritten before every Fields.Add call. Any
 * exception is passed to classMisc.displayMessage rather than rethrown.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Resources;
using System.Windows.Forms;
using System.Data.SqlServerCe;

using C1.C1Excel;

namespace Zenvono.QG
{
	public partial class frmReportDesigner: System.Windows.Forms.Form
	{
        #region ReportFooter

        private void createPageFooterLayout(int ReportID, double pageWidth)
        {
            try
            {

                C1.C1Report.Section sectionPageFooter = rptCustomerReports.Sections[C1.C1Report.SectionTypeEnum.PageFooter];
                // The section starts at zero height, and CanGrow lets it expand to hold the fields
                // added below.
                sectionPageFooter.Height = 0;
                sectionPageFooter.BackColor = Color.FromArgb(255, 255, 255);
                sectionPageFooter.Visible = true;
                sectionPageFooter.CanGrow = true;
                sectionPageFooter.CanShrink = true;

                colTop = 0;
                colHeight = 20;
                colLeft = 0;
                colLabel = "FldLine";
                colText = "";
                // With empty text and LineSlant set, the field draws as a line spanning the full
                // layout width.
                currentField = sectionPageFooter.Fields.Add(colLabel, colText, colLeft, colTop, rptCustomerReports.Layout.Width, colHeight);
                currentField.LineSlant = C1.C1Report.LineSlantEnum.Up;
                currentField.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                currentField.Font.Bold = true;
                currentField.BorderColor = Color.FromArgb(0, 0, 0);

                colTop = 25;
                colWidth = 1500;
                colHeight = 250;

                colLeft =4500;
                colLabel = "RptDate";
                // This is a report expression, evaluated at render time because Calculated is set
                // below.
                colText = "\"Printed: \" & Now";
                currentField = sectionPageFooter.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                currentField.Font.Name = "System";
                currentField.Font.Size = 8;
                currentField.Font.Bold = false;
                currentField.Calculated = true;
                currentField.Align = C1.C1Report.FieldAlignEnum.LeftBottom;


                colTop = 25;
                colWidth = 1000;
                colHeight = 250;
                // Aligns the field's right edge with the page width; for example, pageWidth 11000
                // gives left 10000.
                colLeft = pageWidth - colWidth; ;
                colLabel = "FldLine";
                colText = "\"Page \" & Page & \" of \" & Pages";
                currentField = sectionPageFooter.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                currentField.Font.Name = "System";
                currentField.Font.Size = 8;
                currentField.Font.Bold = false;
                currentField.Calculated = true;
                currentField.Align = C1.C1Report.FieldAlignEnum.LeftBottom;

            }
            catch (Exception e)
            {
                classMisc.displayMessage(e.Message, "Report Designer:Page Footer", true, true);
            }
        }
#endregion
        /// <summary>
        /// Leaves the page header unchanged.
        /// </summary>
        private void createPageHeaderLayout()
        {
        }
    }
}
