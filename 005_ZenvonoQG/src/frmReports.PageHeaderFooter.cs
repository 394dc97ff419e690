/*
 * Builds the page footer of the rptCustomerReports layout: a line across the full layout width,
 * then two calculated text fields, one with the print time and one with "Page n of m". Each field
 * is placed through the form's shared colLeft, colTop, colWidth, colHeight, colLabel and colText
 * values, which are all reset just before their Fields.Add call. The page header builder is empty.
 * Any error is shown as a message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using C1.Win.C1TrueDBGrid;

namespace Zenvono.QG
{
    public partial class frmReports : Form
    {

        #region SectionLayouts

        private void createPageHeaderLayout(int ReportID)
        {

        }

        private void createPageFooterLayout(int ReportID, double pageWidth)
        {

            try
            {
                this.Cursor = Cursors.WaitCursor;

                C1.C1Report.Section s = rptCustomerReports.Sections[C1.C1Report.SectionTypeEnum.PageFooter];

                //set up footer
                s.Height = 0;
                s.BackColor = Color.FromArgb(255, 255, 255);

                s.Visible = true;
                s.CanGrow = true;
                s.CanShrink = true;

                colLeft = 0;
                colTop = 0;
                colHeight = 20;

                colLabel = "FldLine";
                colText = "";

                currentField = s.Fields.Add(colLabel, colText, colLeft, colTop, rptCustomerReports.Layout.Width, colHeight);
                // With a TLBR slant the field draws one line from its top-left to its bottom-right
                // corner, so it falls 20 units across the page.
                currentField.LineSlant = C1.C1Report.LineSlantEnum.TLBR;
                currentField.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                currentField.BorderColor = Color.FromArgb(000, 000, 000);


                // Print Date - followed by time
                colTop = 25;
                colWidth = 1500;
                colHeight = 250;
                colLeft = 4500;

                colLabel = "RptDate";
                // This is a report expression; Calculated at 63 makes the report evaluate it at
                // print time.
                colText = "\"Printed: \" & Now";

                currentField = s.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                currentField.Font.Name = "System";
                currentField.Font.Size = 8f;
                currentField.Font.Bold = false;
                currentField.Calculated = true;
                currentField.Align = C1.C1Report.FieldAlignEnum.RightTop;

                // Print Page Nbr of 
                colTop = 25;
                colWidth = 1000;
                colHeight = 250;
                // Aligns the field to the right edge, e.g. a pageWidth of 12000 gives a left of
                // 11000.
                colLeft = pageWidth - colWidth;

                colLabel = "FldLine";
                colText = "\"Page \" & Page & \" of \" & Pages";

                currentField = s.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                currentField.Font.Name = "System";
                currentField.Font.Size = 8f;
                currentField.Font.Bold = false;
                currentField.Calculated = true;
                currentField.Align = C1.C1Report.FieldAlignEnum.RightTop;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Reports:Page Footer", true, true);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion SectionLayouts

    }
}
