/*
 * Builds a per-project summary of order totals from a caller-supplied order table and shows it in
 * a grid dialog. On Load, three steps run in order: create an empty "tblProjectTotals" table, add
 * one zero-total row per distinct project name, then fill each row's Total by summing matching
 * order rows. The grid is then bound to that table, and its unbound column fetch reads the values
 * back by row index and column caption. Each step catches its own exceptions and reports them
 * through classMisc.displayMessage, so a failing step does not stop the steps after it.
 */
using System;


using System.ComponentModel;

using System.Drawing;

using System.Data;

using System.Windows.Forms;





namespace Zenvono.QG

{
	/// <summary>

	/// subtotals per project

	/// </summary>

	public class frmSubTotals : System.Windows.Forms.Form

	{

        #region CONSTANTS

        private const string MSG_TITLE = "Summary";

        #endregion

        #region DECLARATIONS

        private System.ComponentModel.Container components;

        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1GridSubTotals;



        /// <summary>
        /// Scratch values shared by addProjects and calculateSubTotals; each use overwrites them,
        /// so they carry nothing from one step to the next.
        /// </summary>
        private string strExpr;

        private System.Data.DataRow gridRow;

        private System.Data.DataRow[] foundRows;



        /// <summary>
        /// The caller's order table; this form only reads it, through row enumeration and Select.
        /// </summary>
        private DataTable dsTable_tblOrder;

        private DataSet dsSubTotal;

        private Misc classMisc;

        #endregion



        public frmSubTotals(DataTable tblOrder)

		{

			InitializeComponent();

            dsTable_tblOrder = tblOrder;

            classMisc = new Misc();

            dsSubTotal = new DataSet();

        }





		protected override void Dispose( bool disposing )

		{

			if( disposing )

			{

				if (components != null) 

				{

					components.Dispose();

				}

			}

			base.Dispose( disposing );

		}





        #region Windows Form Designer generated code

        /// <summary>

        /// Required method for Designer support - do not modify

        /// the contents of this method with the code editor.

        /// </summary>

        private void InitializeComponent()

        {

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSubTotals));

            this.c1GridSubTotals = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();

            ((System.ComponentModel.ISupportInitialize)(this.c1GridSubTotals)).BeginInit();

            this.SuspendLayout();

            // 

            // c1GridSubTotals

            // 

            this.c1GridSubTotals.AllowColMove = false;

            this.c1GridSubTotals.AllowColSelect = false;

            this.c1GridSubTotals.AllowRowSelect = false;

            this.c1GridSubTotals.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.None;

            this.c1GridSubTotals.AlternatingRows = true;

            this.c1GridSubTotals.EmptyRows = true;

            this.c1GridSubTotals.ExtendRightColumn = true;

            this.c1GridSubTotals.GroupByCaption = "Drag a column header here to group by that column";

            this.c1GridSubTotals.Images.Add(((System.Drawing.Image)(resources.GetObject("c1GridSubTotals.Images"))));

            this.c1GridSubTotals.Location = new System.Drawing.Point(0, 0);

            this.c1GridSubTotals.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.FloatingEditor;

            this.c1GridSubTotals.Name = "c1GridSubTotals";

            this.c1GridSubTotals.PreviewInfo.Location = new System.Drawing.Point(0, 0);

            this.c1GridSubTotals.PreviewInfo.Size = new System.Drawing.Size(0, 0);

            this.c1GridSubTotals.PreviewInfo.ZoomFactor = 75;

            this.c1GridSubTotals.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1GridSubTotals.PrintInfo.PageSettings")));

            this.c1GridSubTotals.RecordSelectors = false;

            this.c1GridSubTotals.RowDivider.Color = System.Drawing.Color.DarkGray;

            this.c1GridSubTotals.RowDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.None;

            this.c1GridSubTotals.Size = new System.Drawing.Size(290, 180);

            this.c1GridSubTotals.TabIndex = 0;

            this.c1GridSubTotals.Text = "c1TrueDBGrid1";

            this.c1GridSubTotals.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1GridSubTotals_UnboundColumnFetch);

            this.c1GridSubTotals.PropBag = resources.GetString("c1GridSubTotals.PropBag");

            // 

            // frmSubTotals

            // 

            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);

            this.BackColor = System.Drawing.SystemColors.Window;

            this.ClientSize = new System.Drawing.Size(290, 179);

            this.Controls.Add(this.c1GridSubTotals);

            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;

            this.MaximizeBox = false;

            this.MinimizeBox = false;

            this.Name = "frmSubTotals";

            this.ShowInTaskbar = false;

            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;

            this.Text = "Quote Summary";

            this.Load += new System.EventHandler(this.frmSubTotals_Load);

            ((System.ComponentModel.ISupportInitialize)(this.c1GridSubTotals)).EndInit();

            this.ResumeLayout(false);

        }

        #endregion







        #region FORM EVENTS

        private void frmSubTotals_Load(object sender, System.EventArgs e)

        {

            // The order matters: addProjects needs the table that createDsTables adds, and
            // calculateSubTotals totals only the rows addProjects created.
            createDsTables();

            addProjects();

            calculateSubTotals();

            try

            {

                // If createDsTables failed, Tables["tblProjectTotals"] is null, so this line
                // throws and the catch below reports it.
                c1GridSubTotals.SetDataBinding(dsSubTotal, dsSubTotal.Tables["tblProjectTotals"].TableName, true);

            }

            catch (Exception ex)

            {

                classMisc.displayMessage(ex.Message, "Summary:Load", true, true);

            }



        }

        /// <summary>

        /// create single datatable to hold info 

        /// </summary>

        private void createDsTables()

        {

            try

            {

                DataColumn myColumn;

                // Other methods look this table up by this exact name.
                DataTable myTable = new DataTable("tblProjectTotals");



                // Add columns

                myColumn = new DataColumn();

                myColumn.DataType = System.Type.GetType("System.String");

                myColumn.ColumnName = "ProjectName";

                myTable.Columns.Add(myColumn);



                myColumn = new DataColumn();

                // A Double column lets calculateSubTotals store its double sums without
                // conversion.
                myColumn.DataType = System.Type.GetType("System.Double");

                myColumn.ColumnName = "Total";

                myTable.Columns.Add(myColumn);



                dsSubTotal.Tables.Add(myTable);

            }

            catch (Exception ex)

            {

                classMisc.displayMessage(ex.Message, "Summary:Tables", true, true);

            }



        }

        /// <summary>

        /// add unique projects to dataset to prevent duplicates

        /// </summary>

        private void addProjects()

        {

            string myTable = "tblProjectTotals";

            try

            {

                string sProject = "";

                foreach (DataRow dsRow in dsTable_tblOrder.Rows)

                {

                    sProject = dsRow[0].ToString();



                    // The first project is added without a lookup; after that, a Select keeps
                    // names unique. For example, order projects A, B, A give two rows, A and B.
                    if (dsSubTotal.Tables[myTable].Rows.Count == 0)

                    {

                        gridRow = dsSubTotal.Tables[myTable].NewRow();

                        gridRow[0] = sProject;

                        gridRow[1] = 0;

                        dsSubTotal.Tables[myTable].Rows.Add(gridRow);



                    }

                    else

                    {

                        // Single quotes are doubled for the filter syntax, so O'Brien becomes
                        // ProjectName = 'O''Brien'.
                        strExpr = "ProjectName = '" + sProject.Replace("'", "''") + "'";



                        foundRows = dsSubTotal.Tables[myTable].Select(strExpr);

                        if (foundRows.Length == 0)

                        {

                            gridRow = dsSubTotal.Tables[myTable].NewRow();

                            gridRow[0] = sProject;

                            gridRow[1] = 0;

                            dsSubTotal.Tables[myTable].Rows.Add(gridRow);

                        }



                    }



                }//foreach



            }

            catch (Exception ex)

            {

                classMisc.displayMessage(ex.Message, "Summary:AP", true, true);

            }





        }

        private void calculateSubTotals()

        {

            double dSub = 0.0;

            string myTable = "tblProjectTotals";

            try

            {

                string sProject = "";

                double dProjTotal;

                foreach (DataRow dsRow in dsSubTotal.Tables[myTable].Rows)

                {

                    // Reset for each project so sums do not carry over between rows.
                    dSub = 0.0;

                    sProject = dsRow[0].ToString();



                    // The filter runs against the order table, so that table needs a ProjectName
                    // column, although addProjects read names from its first column.
                    strExpr = "ProjectName = '" + sProject.Replace("'", "''") + "'";

                    // a "foreach" statement will always  loop through all rows of the datatable

                    // datarow[] will only hold matches

                    foundRows = dsTable_tblOrder.Select(strExpr);



                    foreach (DataRow rowFound in foundRows)

                    {

                        // This is an unboxing cast, so column 9 must hold a boxed double; any
                        // other type throws. The exception leaves this project and all later ones
                        // at their zero totals. For example, A rows of 10.5 and 2 give 12.5.
                        dProjTotal = (double)rowFound[9];

                        dSub = dSub + dProjTotal;

                    }

                    dsRow[1] = dSub;



                }



            }

            catch (Exception ex)

            {

                classMisc.displayMessage(ex.Message, "Summary:CST", true, true);

            }



        }

        #endregion



        #region GRID SPECIFIC EVENTS

        private void c1GridSubTotals_UnboundColumnFetch(object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)

        {

            string myTable = "tblProjectTotals";

            try

            {

                // Columns are matched by caption; any other caption leaves e.Value unchanged.
                switch (c1GridSubTotals.Columns[e.Col].Caption)

                {

                    case "Project":

                        // e.Row is used directly as an index into the table's rows, so grid row
                        // order must match table row order.
                        e.Value = dsSubTotal.Tables[myTable].Rows[e.Row].ItemArray[0].ToString();

                        break;

                    case "Total":

                        e.Value = dsSubTotal.Tables[myTable].Rows[e.Row].ItemArray[1].ToString();

                        break;

                }

                //switch



            }

            catch (Exception ex)

            {

                classMisc.displayMessage(ex.Message, "Summary:c1SubTotals_UFC", true, true);

            }



        }

        #endregion

    }

}
