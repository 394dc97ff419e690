/*
 * Loads the kit-editing tables from the database into the form's local DataSet and lets the user
 * add and remove a kit's products there. It then writes kits, parts, part groups, finishes and
 * styles back by building SQL text one statement at a time. Populate has to run first, because
 * every other method reads the tables it fills in objDS and the shared product table in
 * objData.dsData. The methods share the m_strSQL, m_strExpr and m_strSort fields as scratch space,
 * so each one sets them again before use. The m_*ModifiedYN flags record that changes are pending
 * and are cleared by the matching save.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections;

namespace Zenvono.QG
{
    public partial class frmEditor_Kits : System.Windows.Forms.Form
    {
        /// <summary>
        /// Opens the door-rates editor as a modal dialog for the kit whose name is currently shown
        /// in cboKitName.
        /// </summary>
        private void OpenForm_DoorRates()
		{ 
			try
			{
                int intKitID = GetKitID(cboKitName.Text);

				// The dialog gets the same tblKits DataTable object that objDS holds, since
				// DataTable is a reference type, so any row change the dialog makes is visible to
				// this form.
				frmEditor_KitDoorRates objEditor = new frmEditor_KitDoorRates(intKitID, objDS.Tables["tblKits"]);
				objEditor.ShowDialog();
				// ShowDialog blocks until the user closes the editor, and a form shown with
				// ShowDialog is not disposed when it closes, which is why Dispose is called here.
				objEditor.Dispose();
			}
			catch (Exception exc)
			{
				// An error from the kit lookup or from the dialog is reported and the method
				// returns without rethrowing.
				objMisc.displayMessage(exc.Message,"fKitEditor:OF DR", true, true);
			}
		} // END: OpenForm_DoorRates


        /// <summary>
        /// Refills the local copies of the kit, kit-product, finish, style, part and part-group
        /// tables in that order, then rebuilds the style and part-group pick lists. If one table
        /// fails to load, the error is reported and loading goes on with the next table.
        /// </summary>
        private void Populate()
        {
            // Numbers the load steps for error messages: 1 kits, 2 kit products, 3 finishes, 4
            // styles, 5 kit parts, 6 part groups.
            int intIndex = 1;
            string strTable = "";
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                DataRow[] drRowSet;
                clsDB_SQL objSql = new clsDB_SQL();

                // An empty product table only produces a warning, and the kit tables are still
                // loaded.
                if (objData.dsData.Tables["tblProducts"].Rows.Count == 0)
                {
                    m_strMsg = "There are NO Products to assign to Kits !";
                    MessageBox.Show(m_strMsg, "Product Kits", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                /////////////////////
                // POP Kits Table //
                /////////////////////
                strTable = "tblKits";
                ClearTable(strTable);

                m_strSQL = "SELECT * FROM " + strTable;
                m_strSQL += " ORDER BY Name ASC";

                // PopulateTable returning false is reported but does not stop the method, so the
                // later steps can run against a table that did not load.
                if (objSql.PopulateTable(m_strSQL, strTable, objDS) == false)
                {
                    m_strMsg = "Error on Process #" + intIndex;
                    objMisc.displayMessage(m_strMsg, "fKitEditor:PoP", true, true);
                }
                // Column 3 of every loaded kit is set to false. Save clears this same column after
                // writing a kit, so a fresh load starts with no kit pending.
                foreach (DataRow row in objDS.Tables["tblKits"].Rows)
                {
                    row[3] = false;
                }

                intIndex++;

                /////////////////////////////
                // POP Kit_Products Table //
                /////////////////////////////
                strTable = "tblKitProducts";
                ClearTable(strTable);

                m_strSQL = "SELECT * FROM " + strTable;

                if (objSql.PopulateTable(m_strSQL, strTable, objDS) == false)
                {
                    m_strMsg = "Error on Process #" + intIndex;
                    objMisc.displayMessage(m_strMsg, "fKitEditor:PoP", true, true);
                }

                // Overwrites column 0 with 1..N in table order. For example, three loaded rows
                // become UIDs 1, 2 and 3. ProductRecord_New takes the highest of these plus one
                // for a new row, and ProductRecord_Delete matches grid rows to this UID. Save does
                // not write column 0, so these numbers exist only locally.
                int intCounter = 1;
                foreach (DataRow row in objDS.Tables["tblKitProducts"].Rows)
                {
                    row[0] = intCounter;
                    intCounter++;
                }


                //////////////////////
                // Finishes Table //
                //////////////////////
                intIndex++;
                strTable = "tblFinishes";
                ClearTable(strTable);

                m_strSQL = "SELECT * FROM " + strTable;

                if (objSql.PopulateTable(m_strSQL, strTable, objDS) == false)
                {
                    m_strMsg = "Error on Process #" + intIndex;
                    objMisc.displayMessage(m_strMsg, "fKitEditor:PoP", true, true);
                }


                //////////////////////
                // Styles Table //
                //////////////////////
                intIndex++;
                strTable = "tblStyles";
                ClearTable(strTable);

                m_strSQL = "SELECT * FROM " + strTable;

                if (objSql.PopulateTable(m_strSQL, strTable, objDS) == false)
                {
                    m_strMsg = "Error on Process #" + intIndex;
                    objMisc.displayMessage(m_strMsg, "fKitEditor:PoP", true, true);
                }

                // Only rows with UID above zero are listed, sorted by Name, and column 1 supplies
                // the text shown.
                m_strExpr = "UID > 0";
                m_strSort = "Name Asc";
                drRowSet = objDS.Tables[strTable].Select(m_strExpr, m_strSort);
                foreach (DataRow dr in drRowSet)
                {
                  cboStyle.Items.Add(dr[1].ToString());
                }
                // The first style is selected only when at least one style exists, so an empty
                // table leaves the combo with no selection.
                if (cboStyle.Items.Count > 0)
                {
                  cboStyle.SelectedIndex = 0;
                }


                //////////////////////
                // POP Kit_Parts Table //
                //////////////////////
                intIndex++;
                strTable = "tblKitParts";
                ClearTable(strTable);

                m_strSQL = "SELECT * FROM " + strTable;

                if (objSql.PopulateTable(m_strSQL, strTable, objDS) == false)
                {
                    m_strMsg = "Error on Process #" + intIndex;
                    objMisc.displayMessage(m_strMsg, "fKitEditor:PoP", true, true);
                }


                //////////////////////
                // POP Kit Part Groups Table //
                //////////////////////
                intIndex++;
                strTable = "tblKitPartGroups";
                ClearTable(strTable);

                m_strSQL = "SELECT * FROM " + strTable;

                if (objSql.PopulateTable(m_strSQL, strTable, objDS) == false)
                {
                    m_strMsg = "Error on Process #" + intIndex;
                    objMisc.displayMessage(m_strMsg, "fKitEditor:PoP", true, true);
                }


                // PartGroup ComboBox
                cboPartGroups.Items.Clear();
                // Because "ALL" is always added first, the count check below is always true and
                // index 0 selects "ALL".
                cboPartGroups.Items.Add("ALL");

                m_strExpr = "UID > 0";
                m_strSort = "Name Asc";
                drRowSet = objDS.Tables[strTable].Select(m_strExpr, m_strSort);

                foreach (DataRow dr in drRowSet)
                {
                    cboPartGroups.Items.Add(dr[1].ToString());
                }

                if (cboPartGroups.Items.Count > 0)
                {
                    cboPartGroups.SelectedIndex = 0;
                }
            }

            catch (Exception exc)
            {
                // intIndex names the step that threw. For example, an exception while filling
                // cboStyle reports process 4.
                m_strMsg = exc.Message + "\nerror on Process" + intIndex;
                objMisc.displayMessage(m_strMsg, "fKitEditor:PoP", true, true);
            }

            finally
            {
                // The cursor is restored in finally, so it resets even when a step throws.
                Cursor.Current = Cursors.Default;
            }
        }


        /// <summary>
        /// Reloads the shared product table in objData.dsData, ordered by Sku.
        /// </summary>
        private void Populate_tblProducts()
        {
            try
            {
                // The rows are cleared before the reload, so if PopulateTable fails the shared
                // product table is left empty for Populate and ProductRecord_New.
                objData.dsData.Tables["tblProducts"].Rows.Clear();
                clsDB_SQL objSql = new clsDB_SQL();
                m_strSQL = "SELECT * FROM tblProducts ORDER BY Sku";

                if (!objSql.PopulateTable(m_strSQL, "tblProducts", objData.dsData))
                {
                    objMisc.displayMessage( "Error updating Product records","fKitEditor:Pop P", true, true);
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message,"fKitEditor:Pop P", true, true);
            }
        }


        /// <summary>
        /// Removes the products selected in c1GridProducts from the current kit, both from the
        /// local kit-product table and from the grid's table. It also deletes the matching paint
        /// and stain coverage rows from the database right away.
        /// </summary>
        private void ProductRecord_Delete()
        {
            int intKitID = 0;
            int intKit_ProductsID = 0;
            string strSku = "";
            DataRow[] drRowSet;

            ArrayList al = new ArrayList();

            try
            {
                // CHECK
                // Record selected ?
                if (c1GridProducts.SelectedRows.Count == 0)
                {
                    m_strMsg = "No records selected.";
                    m_strMsg += "\nOperation Cancelled !";
                    MessageBox.Show(m_strMsg, "Delete", MessageBoxButtons.OK, MessageBoxIcon.Asterisk );

                    return;
                } // END - IF

                clsDB_SQL objSql = new clsDB_SQL();

                intKitID = GetKitID(cboKitName.Text);

								// The selected rows come back as int row positions in
								// tblGrid_KitProducts. All their UIDs are collected before
								// anything is deleted, because deleting during this loop would
								// shift the positions of the selected rows that come later.
								foreach (int Item in (System.Collections.IEnumerable)c1GridProducts.SelectedRows)
                {
                  // Column 0 of the grid table holds the same UID that identifies the row in
                  // tblKitProducts.
                  intKit_ProductsID = Convert.ToInt32(objDS.Tables["tblGrid_KitProducts"].Rows[Item][0].ToString());

                  al.Add(intKit_ProductsID);
                } // END - Foreach Item



                foreach (int ID in al)
                {
									////////////////////////
									// Delete Kit Product //
									////////////////////////
									m_strExpr = "UID = " + ID;
									drRowSet = objDS.Tables["tblKitProducts"].Select(m_strExpr);

									foreach (DataRow dr in drRowSet)
									{
										// Column 4 of the kit-product row is its Sku, kept here
										// for the coverage delete below.
										strSku = dr[4].ToString();
										dr.Delete();
									}
									// AcceptChanges after Delete removes the rows from the table
									// outright instead of leaving them in the Deleted state. The
									// database rows of tblKitProducts are replaced later, when
									// Save deletes and re-inserts the kit's products.
									objDS.Tables["tblKitProducts"].AcceptChanges();



									//////////////////////////
									// Delete Grid Products //
									//////////////////////////
									m_strExpr = "UID = " + ID;
									drRowSet = objDS.Tables["tblGrid_KitProducts"].Select(m_strExpr);

									foreach (DataRow dr in drRowSet)
									{
										dr.Delete();
									}
									// The grid's own table is pruned in the same way, so Rebind
									// afterwards shows only the rows that remain.
									objDS.Tables["tblGrid_KitProducts"].AcceptChanges();



									//////////////////////////////////
									// Delete Kit Paint & Stain Rec //
									//////////////////////////////////
									strSku = objMisc.format_string(strSku, 1);
									// Unlike the kit-product rows, the coverage rows for this kit
									// and Sku are deleted in the database immediately, without
									// waiting for Save. Selecting two products issues two DELETE
									// statements.
									m_strSQL = "DELETE FROM tblKitPaintStainCoverage ";
									m_strSQL += " WHERE tblKitPaintStainCoverage.KitID = " + intKitID;
									m_strSQL += " AND tblKitPaintStainCoverage.Sku = '" + strSku + "'";
									objSql.ExecuteNonQuery(m_strSQL);
                }
                	
                c1GridProducts.Rebind(true);


                // The kit is flagged and the form-level modified flag is set only after every
                // selected product has been processed. An exception earlier skips both.
                KitRecord_MarkAsModified(intKitID);

								m_RecordsModifiedYN = true;
            }

            catch (Exception exc)
            {
                objMisc.displayMessage(exc.Message, "fKitEditor:PRD", true, true);
            }
        } // END: ProductRecord_Delete


        /// <summary>
        /// Adds one or more products to the current kit as new rows of the local tblKitProducts. In
        /// 2020-editor mode the user picks one part and one product from lists. Otherwise the
        /// multiple-product dialog is used. Nothing reaches the database until Save.
        /// </summary>
        private void ProductRecord_New()
        {
            int intKitID = 0;
						int intPartID = 0;
                int intKit_ProductsID = 0;
            string strTable = "tblKitProducts";
            string strSku = "";
            string strPartDesc = "";
            DataRow[] drRowSet;
            DataRow drNewRow;
            ArrayList al = new ArrayList();


            try
            {
                // With no kits in the combo, there is no kit to attach products to, so the method
                // does nothing.
                if (cboKitName.Items.Count == 0)
                {
                    return;
                }

                intKitID = GetKitID(cboKitName.Text);



              if (m_Display2020EditorYN == true)
              {
                /////////////////////
                // Select the PART //
                /////////////////////
                if (cboKitType.Text == "Cabinet Door")
                {
                  // For the "Cabinet Door" kit type, the part list is limited to part groups 7, 9
                  // and 30. Any other kit type offers every part with a positive UID.
                  m_strExpr = "PartGroupID = 7 OR PartGroupID = 9 OR PartGroupID = 30";
                }
                else
                {
                  m_strExpr = "UID > 0";
                }
                m_strSort = "Description Asc";

                drRowSet = objDS.Tables["tblKitParts"].Select(m_strExpr, m_strSort);

                foreach (DataRow dr in drRowSet)
                {
                  // Column 3 of tblKitParts is the description shown in the part list and later
                  // turned back into a part ID by GetPartID.
                  al.Add(dr[3]);
                }
                strPartDesc = objMisc.displayListbox("Select Part", al);
                // An empty return from the list box means the user cancelled, and the method
                // returns without adding anything.
                if (string.IsNullOrEmpty(strPartDesc)) {
                  return;
                }

                intPartID = GetPartID(strPartDesc);

                // The same ArrayList is reused for the product list, so it is emptied here.
                al.Clear();
                al.TrimToSize();


                ////////////////////
                // Select Product //
                ////////////////////
                m_strExpr = "Sku <> ''";
                m_strSort = "Description Asc";

                drRowSet = objData.dsData.Tables["tblProducts"].Select(m_strExpr, m_strSort);

                foreach (DataRow dr in drRowSet)
                {
                    // The product list shows column 1, the description, of every product whose Sku
                    // is not empty.
                    al.Add(dr[1]);
                }
                string strResult = objMisc.displayListbox("Select a Product", al);
                if (string.IsNullOrEmpty(strResult))
                {
                    return;
                }
                // The chosen description is passed through format_string before it goes into the
                // filter. If several products share that description, the loop below keeps the Sku
                // of the last match.
                strResult = objMisc.format_string(strResult, 1);
                m_strExpr = "Description = '" + strResult + "'";
                drRowSet = objData.dsData.Tables["tblProducts"].Select(m_strExpr, m_strSort);

                foreach (DataRow dr in drRowSet)
                {
                    strSku = dr[0].ToString();
                }

                // If no product matched the description, no Sku was found and no row is added.
                if (string.IsNullOrEmpty(strSku))
                {
                    return;
                }

                // ValidateKitProduct is given the part description and Sku, and a false result
                // blocks the add with a message.
                if (ValidateKitProduct(strPartDesc, strSku) == false)
                {
                    m_strMsg = "Product under selected Category already exist.";
                    m_strMsg += "\nOperation Cancelled !";
                    MessageBox.Show(m_strMsg, "New Record", MessageBoxButtons.OK);

                    return;
                } // END - IF - new product check


                ////////////////////////////
                // Generate Kit_Products ID //
                ////////////////////////////
                m_strExpr = "UID > 0";
                // The new ID is one more than the highest UID already in the local table. For
                // example, if the highest is 41 the new row gets 42, and an empty table gives 1.
                m_strSort = "UID DESC";
                drRowSet = objDS.Tables[strTable].Select(m_strExpr, m_strSort);
                if (drRowSet.Length > 0)
                {
                    intKit_ProductsID = (int)drRowSet[0][0];
                }
                //
                intKit_ProductsID += 1;
								int intFinishID = GetFinishID(cboDoorConstructionMethod.Text);
                // The new row gets quantity 1 in column 5, 1 in column 6, zeros in columns 7 and
                // 11, false in column 3, and the finish ID looked up from the door construction
                // method combo.
                drNewRow = objDS.Tables[strTable].NewRow();
                drNewRow[0] = intKit_ProductsID;
                drNewRow[1] = intKitID;
                drNewRow[2] = intPartID;
                drNewRow[3] = false;
                drNewRow[4] = strSku;
                drNewRow[5] = 1;
                drNewRow[6] = 1;
                drNewRow[7] = 0;
								drNewRow[8] = intFinishID;
								drNewRow[9] = "";
                drNewRow[10] = "";
                drNewRow[11] = 0;
                objDS.Tables[strTable].Rows.Add(drNewRow);
              }
              else
              { // Non-2020 Editor
                DataTable objTable = null;
								// In this path no part is chosen, so intPartID stays 0 and
								// strPartDesc stays empty for every product added.
								frmEditor_AddMultipleProducts objEditor = new frmEditor_AddMultipleProducts(objData.dsData.Tables["tblProducts"], null, false);
                objEditor.ShowDialog();
                bool blnRecordsSavedYN = objEditor.RecordsModifiedYN;
                // The dialog's Sku table is copied before the dialog is disposed, so the loop
                // works on a table that belongs to this method.
                objTable = objEditor.objTable_Skus.Copy();
                objEditor.Dispose();

                bool blnVerified;
                foreach (DataRow row in objTable.Rows)
                {
                    blnVerified = true;
                    strSku = row[0].ToString();
                    // Column 1 of the dialog table must hold a double. Any other type throws, the
                    // outer catch takes over, and the remaining rows are not added.
                    double dblQty = (double)row[1];

                    //////////////////////////////
                    // Validate Kit-Product //
                    //////////////////////////////
                    if (ValidateKitProduct(strPartDesc, strSku) == false)
                    {
                        m_strMsg = "Product already exist.";
                        m_strMsg += "\nOperation Cancelled !";
                        MessageBox.Show(m_strMsg, "New Record", MessageBoxButtons.OK);
                        // A failed validation skips only this Sku. The loop goes on with the other
                        // rows, and each rejected one shows its own message.
                        blnVerified = false;
                    }


                    //////////////////////////////
                    // Generate Kit_Products ID //
                    //////////////////////////////
                    if (blnVerified)
                    {
                        m_strExpr = "UID > 0";
                        m_strSort = "UID DESC";
                        // The highest UID is looked up again on every pass, so rows added earlier
                        // in this loop count. For example, two new rows after a highest UID of 10
                        // get 11 and 12.
                        drRowSet = objDS.Tables[strTable].Select(m_strExpr, m_strSort);
                        if (drRowSet.Length > 0)
                        {
                            intKit_ProductsID = (int)drRowSet[0][0];
                        }

                        intKit_ProductsID += 1;
                        drNewRow = objDS.Tables[strTable].NewRow();
                        drNewRow[0] = intKit_ProductsID;
                        drNewRow[1] = intKitID;
                        drNewRow[2] = intPartID;
                        drNewRow[3] = false;
                        drNewRow[4] = strSku;
                        drNewRow[5] = dblQty;
                        drNewRow[6] = 1;
                        drNewRow[7] = 0;
												// Rows from the dialog get finish 0 and keep the
												// quantity chosen in the dialog, unlike the 2020
												// path, which uses quantity 1 and a looked-up
												// finish.
												drNewRow[8] = 0;
												drNewRow[9] = "";
                        drNewRow[10] = "";
                        drNewRow[11] = 0;
                        objDS.Tables[strTable].Rows.Add(drNewRow);
                    }
                } // End - Foreach row

            } // End - Non-2020 Editor


                // The grid refresh, kit flag and form flag run after either path. Every early
                // return above skips them.
                UpdateGrid_KitProducts();

                KitRecord_MarkAsModified(intKitID);

								m_RecordsModifiedYN = true;
            }

            catch (Exception exc)
            {
                objMisc.displayMessage(exc.Message, "fKitEditor:PRN", true, true);
            }
        } // END: ProductRecord_New



        /// <summary>
        /// Writes every kit selected by ModifiedYN = true to tblKits, then replaces that kit's rows
        /// in the database tblKitProducts with its current local rows. Strings are passed through
        /// format_string and quoted, while numbers and flags are appended directly to the SQL text.
        /// </summary>
        private void Save()
        {
            int intReturn = -1;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                clsDB_SQL objSql = new clsDB_SQL();
                DataRow[] drRowSet_KitName;
                DataRow[] drRowSet_KitProduct;



                /////////////////////////
                // KIT - CONSOLIDATION //
                /////////////////////////
                m_strExpr = "ModifiedYN = true";

                drRowSet_KitName = objDS.Tables["tblKits"].Select(m_strExpr);

                foreach (DataRow drK in drRowSet_KitName)
                {
                  // Kit columns are read by position. Column 3 is skipped here and is the one
                  // cleared at the end of each kit.
                  int intKitID          = (int)drK[0];            //0
                  string strName        = drK[1].ToString();      //1
                  string strIdentifying = drK[2].ToString();      //2
                  string strKitType     = drK[4].ToString();      //4
                  int intStyleID        = (int)drK[5];            //5
                  int intFinishID       = (int)drK[6];            //6
                  string strKitCncPath  = drK[7].ToString();      //7
                  int intHt             = (int)drK[8];            //8
                  int intHt16           = (int)drK[9];            //9
                  int intWidth          = (int)drK[10];           //10
                  int intWidth16        = (int)drK[11];           //11
                  bool blnCompleteYN    = (bool)drK[12];          //12
                  double dblPanelClr    = (double)drK[13];        //13
                  double dblTopRailWid  = (double)drK[14];        //14
                  double dblBottmRailWid= (double)drK[15];        //15
                  double dblStilesWid   = (double)drK[16];        //16
                  double dblTenonDepth  = (double)drK[17];        //17
                  string strDrConstrMth = drK[18].ToString();      //18


                  strName = objMisc.format_string(strName, 1);
                  strIdentifying = objMisc.format_string(strIdentifying, 1);
                  strKitType = objMisc.format_string(strKitType, 1);
                  strKitCncPath = objMisc.format_string(strKitCncPath, 1);


									///////////////////////////
									// Check for new record  //
									///////////////////////////
									m_strSQL = "SELECT COUNT(*)";
									m_strSQL += " FROM tblKits";
									m_strSQL += " WHERE tblKits.UID = " + intKitID;
									// TestForRecord's count decides the statement: 0 means the kit
									// is new and is inserted, and any other value means it is
									// updated by UID.
									intReturn = objSql.TestForRecord(m_strSQL);


									if (intReturn == 0)			// NEW Record
									{
										/////////////////////
										// TblKits - INSERT //
										/////////////////////
										m_strSQL = "INSERT INTO tblKits ";
										// The INSERT gives no column list, so the order of these
										// values must match the column order of tblKits.
										m_strSQL += "VALUES (";
										m_strSQL += intKitID + ", ";
										m_strSQL += "'" + strName + "', ";
										m_strSQL += "'" + strIdentifying + "', ";
										m_strSQL += "'" + strKitType + "', ";
                    m_strSQL += intStyleID + ", ";
                    m_strSQL += intFinishID + ", ";
                    m_strSQL += "'" + strKitCncPath + "', ";
                    m_strSQL += intHt + ", ";
                    m_strSQL += intHt16 + ", ";
                    m_strSQL += intWidth + ", ";
                    m_strSQL += intWidth16 + ", ";
                    // The bool is written as 1 or 0.
                    if (blnCompleteYN == true)
                    {
                      m_strSQL += "1, ";
                    }
                    else
                    {
                      m_strSQL += "0, ";
                    }
                    m_strSQL += dblPanelClr + ", ";
                    m_strSQL += dblTopRailWid + ", ";
                    m_strSQL += dblBottmRailWid + ", ";
                    m_strSQL += dblStilesWid + ", ";
                    m_strSQL += dblTenonDepth + ", ";
                    m_strSQL += "'" + strDrConstrMth + "'";
                    m_strSQL += ")";

										intReturn = objSql.ExecuteNonQuery(m_strSQL);
									}
									else
									{															// UPDATE Record
										///////////////////
										// KIT - UPDATE  //
										///////////////////
										m_strSQL = "UPDATE tblKits SET ";
										m_strSQL += "Name = '" + strName + "', ";
										m_strSQL += "IdentifyingSku = '" + strIdentifying + "', ";
										m_strSQL += "KitType = '" + strKitType + "', ";
                    m_strSQL += "StyleID = " + intStyleID + ", ";
                    m_strSQL += "FinishID = " + intFinishID + ", ";
                    m_strSQL += "KitCncPath = '" + strKitCncPath + "', ";
                    m_strSQL += "Ht = " + intHt + ", ";
                    m_strSQL += "Ht16 = " + intHt16 + ", ";
                    m_strSQL += "Width = " + intWidth + ", ";
                    m_strSQL += "Width16 = " + intWidth16 + ", ";
                    if (blnCompleteYN == true)
                    {
                      m_strSQL += "KitCompleteYN = 1, ";
                    }
                    else
                    {
                      m_strSQL += "KitCompleteYN = 0, ";
                    }
                    m_strSQL += "PanelClearance = " + dblPanelClr + ", ";
                    m_strSQL += "TopRailWidth = " + dblTopRailWid + ", ";
                    m_strSQL += "BtmRailWidth = " + dblBottmRailWid + ", ";
                    m_strSQL += "StileWidth = " + dblStilesWid + ", ";
                    m_strSQL += "TenonDepth = " + dblTenonDepth + ", ";
                    m_strSQL += "DoorConstructionMethod = '" + strDrConstrMth + "'";
										m_strSQL += " WHERE tblKits.UID = " + intKitID;
										intReturn = objSql.ExecuteNonQuery(m_strSQL);                   
									}


                  /////////////////////
                  // Kit_Products - DELETE //
                  /////////////////////
                  m_strSQL = "DELETE FROM tblKitProducts ";
                  m_strSQL += " WHERE tblKitProducts.KitID = " + intKitID;
                  // All of the kit's product rows in the database are deleted before the local
                  // ones are inserted, so the local table decides the final set. For example, a
                  // kit with three database rows and two local rows ends with two. This is how
                  // deletions from ProductRecord_Delete reach the database.
                  intReturn = objSql.ExecuteNonQuery(m_strSQL);



                  ///////////////////////////////
                  // Kit_Products - INSERT //
                  ///////////////////////////////
                  m_strExpr = "KitID = " + intKitID;

                  drRowSet_KitProduct = objDS.Tables["tblKitProducts"].Select(m_strExpr);

                  foreach (DataRow drKP in drRowSet_KitProduct)
                  {
                    int intPartID         = (int)drKP[2];            //2
                    bool blnKPCompleteYN  = (bool)drKP[3];          //3
										string strSKU         = drKP[4].ToString();     //4
										double dblQty         = (double)drKP[5];        //5
                    double dblApplyQtyRule= (double)drKP[6];        //6
                    // Every kit-product row is written with style 0. This reuses the kit's
                    // variables, which are no longer needed once the kit statement has run.
                    intStyleID            = 0;
                    intFinishID           = (int)drKP[8];            //8
										int intLaborRate      = (int)drKP[11];          //11


                    strSKU = objMisc.format_string(strSKU, 1);

                    /////////////////////////////
                    // Kit_Product - INSERT //
                    /////////////////////////////
                    m_strSQL = "INSERT INTO tblKitProducts ";
                    // The values are positional and leave out the local UID and columns 7, 9 and
                    // 10, so only KitID, part, flag, Sku, quantity, column 6, style, finish and
                    // column 11 are stored.
                    m_strSQL += "VALUES (";
                    m_strSQL += intKitID + ", ";
                    m_strSQL += intPartID + ", ";
                    if (blnKPCompleteYN == true)
                    {
                      m_strSQL += "1, ";
                    }
                    else
                    {
                      m_strSQL += "0, ";
                    }
                    m_strSQL += "'" + strSKU + "', ";
                    m_strSQL += dblQty + ", ";
                    m_strSQL +=  dblApplyQtyRule + ", ";
										m_strSQL += intStyleID + ", ";
										m_strSQL += intFinishID + ", ";
										m_strSQL += intLaborRate;
                    m_strSQL += ")";

                    intReturn = objSql.ExecuteNonQuery(m_strSQL);

                  } // End Second Foreach


                  // The kit's flag is cleared only after all of its statements have run. If one
                  // throws, the catch stops the loop, so this kit and the kits after it stay
                  // flagged.
                  drK[3] = false;

                } // End First Foreach



                // The form-level flag is cleared only when every flagged kit was written without
                // an exception.
                m_RecordsModifiedYN = false;
            }

            catch (Exception exc)
            {
                objMisc.displayMessage(exc.Message,"fKitEditor:SV", true, true);
            }

            finally
            {
                Cursor.Current = Cursors.Default;
            }
        } // END: Save


        /// <summary>
        /// Writes every row of the local part and part-group tables, whether changed or not. Each
        /// row is updated when its UID already exists in the database and inserted otherwise.
        /// </summary>
        private void Save_KitParts()
        {
            int intReturn = -1;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                clsDB_SQL objSql = new clsDB_SQL();

                foreach (DataRow dr in objDS.Tables["tblKitParts"].Rows)
                {
                    int intPartID = (int)dr[0];
                    int intPartGrpID = (int)dr[1];
                    string strPartSku = dr[2].ToString();
                    string strPartDesc = dr[3].ToString();
                    bool blnExportYN = (bool)dr[4];
										string strUsage = dr[5].ToString();

                    strPartSku = objMisc.format_string(strPartSku, 1);
                    strPartDesc = objMisc.format_string(strPartDesc, 1);
										strUsage = objMisc.format_string(strUsage, 1);

                    //////////////////////////
                    // Check for new record //
                    //////////////////////////
                    m_strSQL = "SELECT COUNT(*)";
                    m_strSQL += " FROM tblKitParts";
                    m_strSQL += " WHERE tblKitParts.UID = " + intPartID;
                    // A count of 0 sends the part down the INSERT branch, and any other count
                    // updates it by UID.
                    intReturn = objSql.TestForRecord(m_strSQL);

                    if (intReturn == 0)
                    {
                        m_strSQL = "INSERT INTO tblKitParts ";
                        // Positional VALUES without a column list, so the order must match
                        // tblKitParts.
                        m_strSQL += "VALUES (";
                        m_strSQL += intPartID + ", ";
                        m_strSQL += intPartGrpID + ", ";
                        m_strSQL += "'" + strPartSku + "', ";
                        m_strSQL += "'" + strPartDesc + "', ";
                        if (blnExportYN == true)
                        {
                            m_strSQL += "1, ";
                        }
                        else
                        {
                            m_strSQL += "0, ";
                        }
												m_strSQL += "'" + strUsage + "'";
                        m_strSQL += ")";

                        intReturn = objSql.ExecuteNonQuery(m_strSQL);
                    }
                    else
                    {                               // UPDATE record
                        m_strSQL = "UPDATE tblKitParts SET ";
                        m_strSQL += "PartGroupID = " + intPartGrpID + ", ";
                        m_strSQL += "PartSku = '" + strPartSku + "', ";
                        m_strSQL += "Description = '" + strPartDesc + "', ";
                        if (blnExportYN == true)
                        {
                            m_strSQL += "ExportYN = 1, ";
                        }
                        else
                        {
                            m_strSQL += "ExportYN = 0, ";
                        }
												m_strSQL += "Usage = '" + strUsage + "'";
                        m_strSQL += " WHERE tblKitParts.UID = " + intPartID;
                        intReturn = objSql.ExecuteNonQuery(m_strSQL);
                    }
                }


                // Part groups are saved after parts and use the same count-then-insert-or-update
                // pattern.
                foreach (DataRow dr in objDS.Tables["tblKitPartGroups"].Rows)
                {
                    int intPartGrpID = (int)dr[0];
                    string strName = dr[1].ToString();

                    strName = objMisc.format_string(strName, 1);

                    //////////////////////////
                    // Check for new record //
                    //////////////////////////
                    m_strSQL = "SELECT COUNT(*)";
                    m_strSQL += " FROM tblKitPartGroups";
                    m_strSQL += " WHERE tblKitPartGroups.UID = " + intPartGrpID;
                    intReturn = objSql.TestForRecord(m_strSQL);

                    if (intReturn == 0)
                    {
                        m_strSQL = "INSERT INTO tblKitPartGroups ";
                        m_strSQL += "VALUES (";
                        m_strSQL += intPartGrpID + ", ";
                        m_strSQL += "'" + strName + "'";
                        m_strSQL += ")";

                        intReturn = objSql.ExecuteNonQuery(m_strSQL);
                    }
                    else
                    {                               // UPDATE record
                        m_strSQL = "UPDATE tblKitPartGroups SET ";
                        m_strSQL += "Name = '" + strName + "' ";
												m_strSQL += "WHERE tblKitPartGroups.UID = " + intPartGrpID;
                        intReturn = objSql.ExecuteNonQuery(m_strSQL);
                    }
                }

                // Reached only if every statement above ran without throwing.
                m_KitPartRecordsModifiedYN = false;

            }

            catch (Exception exc)
            {
                objMisc.displayMessage(exc.Message,"fKitEditor:SV KP", true, true);
            }

            finally
            {
                Cursor.Current = Cursors.Default;
            }

        } // END: Save_KitParts



				/// <summary>
				/// Replaces the database finishes and styles by deleting every row in each table
				/// and inserting every local row, then rebuilds the style pick list from the local
				/// table.
				/// </summary>
				private void Save_FinishesStyles()
				{
					DataRow[] drRowSet;

					try
					{
						Cursor.Current = Cursors.WaitCursor;
						clsDB_SQL objSql = new clsDB_SQL();

            /////////////////////////
            // FINISHES Table - SAVE //
            /////////////////////////
            m_strSQL = "DELETE FROM tblFinishes";
            // Because the table is emptied first, if an insert below throws, the database keeps
            // only the finishes inserted before the failure.
            objSql.ExecuteNonQuery(m_strSQL);

						foreach (DataRow dr in objDS.Tables["tblFinishes"].Rows)
						{
							int intFinishID = (int)dr[0];
							string strName = dr[1].ToString();
							bool blnPaintedYN = (bool)dr[2];
							bool blnStainedYN = (bool)dr[3];

							strName = objMisc.format_string(strName, 1);

							m_strSQL = "INSERT INTO tblFinishes ";
							m_strSQL += "VALUES (";
							m_strSQL += intFinishID + ", ";
							m_strSQL += "'" + strName + "', ";
							// The painted and stained flags are written as 1 or 0, in that order
							// after the name.
							if (blnPaintedYN == true)
							{
								m_strSQL += "1, ";
							}
							else
							{
								m_strSQL += "0, ";
							}
							if (blnStainedYN == true)
							{
								m_strSQL += "1";
							}
							else
							{
								m_strSQL += "0";
							}
							m_strSQL += ")";

							objSql.ExecuteNonQuery(m_strSQL);
						}



            /////////////////////////
            // STYLES Table - SAVE //
            /////////////////////////
            m_strSQL = "DELETE FROM tblStyles";
            // Styles are replaced in the same delete-then-insert way, and only after all finishes
            // have been inserted.
            objSql.ExecuteNonQuery(m_strSQL);

            foreach (DataRow dr in objDS.Tables["tblStyles"].Rows)
            {
              int intStyleID = (int)dr[0];
              string strName = dr[1].ToString();

              strName = objMisc.format_string(strName, 1);

              m_strSQL = "INSERT INTO tblStyles ";
              m_strSQL += "VALUES (";
              m_strSQL += intStyleID + ", ";
              m_strSQL += "'" + strName + "'";
              m_strSQL += ")";

              objSql.ExecuteNonQuery(m_strSQL);
            }


            // Update the Style picklist.
            this.cboStyle.Items.Clear();
            m_strExpr = "UID > 0";
            m_strSort = "Name Asc";
            drRowSet = objDS.Tables["tblStyles"].Select(m_strExpr, m_strSort);

            foreach (DataRow dr in drRowSet)
            {
              cboStyle.Items.Add(dr[1].ToString());
            }



						// The flag is cleared only when both tables were saved without an
						// exception.
						m_StyleFinishRecordsModifiedYN = false;

					}

					catch (Exception exc)
					{
						objMisc.displayMessage(exc.Message,"fKitEditor:SV FS", true, true);
					}

					finally
					{
						Cursor.Current = Cursors.Default;
					}

				} // END: Save_FinishesStyles
	}
}
