using C1.Win.C1TrueDBGrid;
using System.Drawing;
using System.Windows.Forms;
using System;

namespace Zenvono.QG
{
    public partial class frmEditor_Mapper : Form
    {
        #region PRIVATE FUNCTIONS

        private void PurgeOrphanedMappedRecords_QG()
        {
            bool ynOrphanedRecords = false;
            string strDataTableName = "tblGrid_UserProducts";

            string strErrorAction = "";

            System.Collections.ArrayList objStringArray = new System.Collections.ArrayList();
            try
            {
                if (this.c1GridUserProducts.SelectedRows.Count == 0)
                {
                    m_strMsg = "No records selected." + "\n" + "Operation Cancelled !";
                    System.Windows.Forms.MessageBox.Show(m_strMsg, "Purge QG records", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return;
                }

                strErrorAction = "Delete";
                objStringArray.Clear();
                objStringArray.TrimToSize();

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                tsLabel2.Text = "Updating QG Product records";
                this.statusStrip1.Refresh();

                clsDB_SQL objDB_SQL = new clsDB_SQL();

                for (int i = 0; i < this.c1GridUserProducts.SelectedRows.Count; i++)
                {
                    int iRowPosition = (int)this.c1GridUserProducts.SelectedRows[i];
                    var strSku = this.objDS.Tables[strDataTableName].Rows[iRowPosition][2].ToString();
                    var ynOrphanedRecord = Convert.ToBoolean(this.objDS.Tables[strDataTableName].Rows[iRowPosition][5].ToString());
                    if (ynOrphanedRecord == true)
                    {
                        ynOrphanedRecords = true;
                    }
                    if ((string.IsNullOrEmpty(strSku) == false) && (ynOrphanedRecord == false))
                    {
                        objStringArray.Add(strSku);
                    }
                }

                foreach (string strTemp in objStringArray)
                {
                    var strSku_3P = "";
                    var strSku_User = strTemp;
                    strSku_User = objMisc.format_string(strSku_User, 1); //Replace apostrophe

                    switch (strErrorAction)
                    {
                        case "Delete":
                            this.m_strExpr = "Sku = '" + strSku_User + "'";
                            System.Data.DataRow[] customerRows = this.objDS.Tables["tblMasterRecords_User"].Select(this.m_strExpr);
                            foreach (System.Data.DataRow customerRow in customerRows)
                            {
                                customerRow.Delete();
                            }
                            this.objDS.Tables["tblMasterRecords_User"].AcceptChanges();

                            this.m_strExpr = "Sku = '" + strSku_User + "'";
                            customerRows = this.objDS.Tables["tblGrid_UserProducts"].Select(this.m_strExpr);
                            foreach (System.Data.DataRow customerRow in customerRows)
                            {
                                customerRow.Delete();
                            }
                            this.objDS.Tables["tblGrid_UserProducts"].AcceptChanges();

                            this.m_strExpr = "Sku = '" + strSku_User + "'";
                            customerRows = this.objData.dsData.Tables["tblProducts"].Select(this.m_strExpr);
                            foreach (System.Data.DataRow customerRow in customerRows)
                            {
                                customerRow.Delete();
                            }
                            this.objData.dsData.Tables["tblProducts"].AcceptChanges();

                            this.m_strSQL = "DELETE FROM tblProducts WHERE Sku = '" + strSku_User + "'";
                            objDB_SQL.ExecuteNonQuery(this.m_strSQL);

                            break;
                        case "un-Map":
                            this.m_strExpr = "Sku = '" + strSku_User + "'";
                            customerRows = this.objDS.Tables["tblMasterRecords_User"].Select(this.m_strExpr);
                            foreach (System.Data.DataRow customerRow in customerRows)
                            {
                                customerRow[0] = "";
                                customerRow[1] = "";
                                customerRow[7] = true;
                                customerRow[9] = "";
                            }

                            this.m_strExpr = "Sku = '" + strSku_User + "'";
                            customerRows = this.objDS.Tables["tblGrid_UserProducts"].Select(this.m_strExpr);
                            foreach (System.Data.DataRow customerRow in customerRows)
                            {
                                customerRow[0] = "";
                                customerRow[1] = "";
                                customerRow[5] = true;
                            }

                            this.m_strExpr = "Sku = '" + strSku_User + "'";
                            customerRows = this.objData.dsData.Tables["tblProducts"].Select(this.m_strExpr);
                            foreach (System.Data.DataRow customerRow in customerRows)
                            {
                                customerRow[10] = "";
                                customerRow[13] = "";
                            }

                            this.m_strSQL = "UPDATE tblProducts SET ";
                            this.m_strSQL = this.m_strSQL + "LPakSku = '" + strSku_3P + "', ";
                            this.m_strSQL = this.m_strSQL + "LPakSkuDescription = '" + strSku_3P + "' ";
                            this.m_strSQL = this.m_strSQL + "WHERE Sku = '" + strSku_User + "'";
                            objDB_SQL.ExecuteNonQuery(this.m_strSQL);

                            break;
                    }
                }

                this.c1GridUserProducts.Rebind(true);
                this.txtUser_RecordCnt.Text = this.objDS.Tables[strDataTableName].Rows.Count.ToString();

                if (ynOrphanedRecords == true)
                {
                    m_strMsg = "1 or more selected records were non-Orphaned" + "\n" + "(they still exist in the 3rd Party App)." + "\n" + "These records were not Purged !";
                    System.Windows.Forms.MessageBox.Show(m_strMsg, "Purge QG records", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
            }
            catch (System.Exception Ex) { objMisc.displayMessage(Ex.Message, "fMapEditor:POMR QG", true, true); }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                tsLabel2.Text = "";
                this.statusStrip1.Refresh();
            }
        }

        private void ResetDragDrop()
        {
            try
            {
                this.ptGridStartDrag = System.Drawing.Point.Empty;
                this.iDragRow = -1;
                this.c1Grid3rdPartyProducts.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.HighlightRow;
                this.c1GridUserProducts.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.HighlightRow;
            }
            catch (System.Exception Ex) { objMisc.displayMessage(Ex.Message, "fMapEditor:RDD", true, true); }
        }

        private void Save()
        {
            long lRecordCnt = 1;
            int iCntMapped = 0;
            int iCntUnMapped = 0;
            string strApp3P = "";
            string strDataTableName = "tblMasterRecords_User";
            System.Collections.ArrayList objStringArray = new System.Collections.ArrayList();

            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                tsLabel2.Text = "Updating records";
                this.statusStrip1.Refresh();

                clsDB_SQL objDB_SQL = new clsDB_SQL();

                strApp3P = this.tsCbo3rdPartyApp.Text;
                if (strApp3P == "Professional Estimating")
                {
                    if (UpdateData_ToPE(this.objDS.Tables[strDataTableName]) == false)
                    {
                        return;
                    }
                }

                this.m_strExpr = "Status > 0 AND App3P = '" + strApp3P + "'";
                System.Data.DataRow[] selectedRows = this.objDS.Tables[strDataTableName].Select(this.m_strExpr);
                foreach (System.Data.DataRow row in selectedRows)
                {
                    string strSku_User = row[2].ToString();
                    string strSku_3P = row[0].ToString();
                    string strDescr_3P = row[1].ToString();
                    int iStatus = (int)row[5];
                    string strMfgSku_3P = row[9].ToString();
                    string strMfgName_3P = row[10].ToString();

                    strSku_User = objMisc.format_string(strSku_User, 1); //Replace apostrophe
                    strSku_3P = objMisc.format_string(strSku_3P, 1);
                    strDescr_3P = objMisc.format_string(strDescr_3P, 1);
                    strMfgSku_3P = objMisc.format_string(strMfgSku_3P, 1);
                    strMfgName_3P = objMisc.format_string(strMfgName_3P, 1);

                    switch (iStatus)
                    {
                        case 1:
                            if (strApp3P == "Zenvono DesignTools")
                            {
                                this.m_strSQL = "UPDATE tblProducts SET ";
                                this.m_strSQL = this.m_strSQL + "LPakSku = '" + strSku_3P + "', ";
                                this.m_strSQL = this.m_strSQL + "LPakSkuDescription = '" + strDescr_3P + "', ";
                                this.m_strSQL = this.m_strSQL + "MfgSku = '" + strMfgSku_3P + "', ";
                                this.m_strSQL = this.m_strSQL + "MfgID = '" + strMfgName_3P + "' ";
                                this.m_strSQL = this.m_strSQL + "WHERE Sku = '" + strSku_User + "'";
                                objDB_SQL.ExecuteNonQuery(this.m_strSQL);

                                this.m_strExpr = "Sku = '" + strSku_User + "'";
                                System.Data.DataRow[] customerRows = this.objData.dsData.Tables["tblProducts"].Select(this.m_strExpr);
                                foreach (System.Data.DataRow customerRow in customerRows)
                                {
                                    customerRow[10] = strSku_3P;
                                    customerRow[11] = strMfgSku_3P;
                                    customerRow[12] = strMfgName_3P;
                                    customerRow[13] = strDescr_3P;
                                }
                                customerRows = null;
                            }
                            else
                            {
                                int iSkuIndex = 0;
                                int iDescrIndex = 0;
                                string ch3P_Sku = "";
                                string ch3P_Descr = "";

                                switch (strApp3P)
                                {
                                    case "MSP Coffman":
                                        iSkuIndex = 9;
                                        iDescrIndex = 10;
                                        ch3P_Sku = "MspSku";
                                        ch3P_Descr = "MspDescription";
                                        break;
                                    case "Professional Estimating":
                                        iSkuIndex = 11;
                                        iDescrIndex = 12;
                                        ch3P_Sku = "PeSku";
                                        ch3P_Descr = "PeDescription";
                                        break;
                                }

                                if (string.IsNullOrEmpty(ch3P_Sku) == false)
                                {
                                    this.m_strSQL = "UPDATE tblMSkus SET ";
                                    this.m_strSQL = this.m_strSQL + ch3P_Sku + " = '" + strSku_3P + "', ";
                                    this.m_strSQL = this.m_strSQL + ch3P_Descr + " = '" + strDescr_3P + "' ";
                                    this.m_strSQL = this.m_strSQL + "WHERE UserSku = '" + strSku_User + "'";
                                    objDB_SQL.ExecuteNonQuery(this.m_strSQL);
                                }

                                if (iSkuIndex > 0)
                                {
                                    this.m_strExpr = "UserSku = '" + strSku_User + "'";
                                    System.Data.DataRow[] customerRows = this.objData.dsData.Tables["tblMSkus"].Select(this.m_strExpr);
                                    foreach (System.Data.DataRow customerRow in customerRows)
                                    {
                                        customerRow[iSkuIndex] = strSku_3P;
                                        customerRow[iDescrIndex] = strDescr_3P;
                                    }
                                    customerRows = null;
                                }
                            }

                            iCntMapped += 1;

                            break;
                        case 2:
                            if (strApp3P == "Zenvono DesignTools")
                            {
                                this.m_strSQL = "UPDATE tblProducts SET ";
                                this.m_strSQL = this.m_strSQL + "LPakSku = '" + "" + "', ";
                                this.m_strSQL = this.m_strSQL + "LPakSkuDescription = '" + "" + "' ";
                                this.m_strSQL = this.m_strSQL + "WHERE Sku = '" + strSku_User + "'";
                                objDB_SQL.ExecuteNonQuery(this.m_strSQL);

                                this.m_strExpr = "Sku = '" + strSku_User + "'";
                                System.Data.DataRow[] customerRows = this.objData.dsData.Tables["tblProducts"].Select(this.m_strExpr);
                                foreach (System.Data.DataRow customerRow in customerRows)
                                {
                                    customerRow[10] = "";
                                    customerRow[13] = "";
                                }
                                customerRows = null;
                            }
                            else
                            {
                                int iSkuIndex = 0;
                                int iDescrIndex = 0;
                                string ch3P_Sku = "";
                                string ch3P_Descr = "";

                                switch (strApp3P)
                                {
                                    case "MSP Coffman":
                                        iSkuIndex = 9;
                                        iDescrIndex = 10;
                                        ch3P_Sku = "MspSku";
                                        ch3P_Descr = "MspDescription";
                                        break;
                                    case "Professional Estimating":
                                        iSkuIndex = 11;
                                        iDescrIndex = 12;
                                        ch3P_Sku = "PeSku";
                                        ch3P_Descr = "PeDescription";
                                        break;
                                }

                                if (string.IsNullOrEmpty(ch3P_Sku) == false)
                                {
                                    this.m_strSQL = "UPDATE tblMSkus SET ";
                                    this.m_strSQL = this.m_strSQL + ch3P_Sku + " = '" + "" + "', ";
                                    this.m_strSQL = this.m_strSQL + ch3P_Descr + " = '" + "" + "' ";
                                    this.m_strSQL = this.m_strSQL + "WHERE UserSku = '" + strSku_User + "'";
                                    objDB_SQL.ExecuteNonQuery(this.m_strSQL);
                                }

                                if (iSkuIndex > 0)
                                {
                                    this.m_strExpr = "UserSku = '" + strSku_User + "'";
                                    System.Data.DataRow[] customerRows = this.objData.dsData.Tables["tblMSkus"].Select(this.m_strExpr);
                                    foreach (System.Data.DataRow customerRow in customerRows)
                                    {
                                        customerRow[iSkuIndex] = "";
                                        customerRow[iDescrIndex] = "";
                                    }
                                    customerRows = null;
                                }
                            }

                            iCntUnMapped += 1;

                            break;
                    }
                    //- end of switch ------------

                    objStringArray.Add(strSku_User);

                    //-------- Reset Update Flag --------
                    row[5] = 0;


                    tsLabel2.Text = "Updating record " + lRecordCnt + " of " + selectedRows.Length;
                    this.statusStrip1.Refresh();
                    lRecordCnt++;
                }   //- end of foreach loop ===========


                if (strApp3P == "Zenvono DesignTools")
                {
                    //-------------
                    //This section is updating the DTools Update File called mappedskus.txt 
                    //-------------
                    if (String.IsNullOrEmpty(objGlobal.strSrcAppPath))
                    {
                        objGlobal.strSrcAppPath = objGlobal.GET_DTOOLS_PATH(true);
                    }
                    if (String.IsNullOrEmpty(objGlobal.strSrcAppPath))
                    {
                        m_strMsg = "DTools folder was not found. Update File not modified." + "\n" + "Operation Cancelled !";
                        System.Windows.Forms.MessageBox.Show(m_strMsg, "Save", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        return;
                    }

                    string strLine = "";
                    string strDestinationFileName = objGlobal.strSrcAppPath + "\\mappedskus.txt";

                    var ynExistDestinationFile = System.IO.File.Exists(strDestinationFileName);
                    System.IO.StreamWriter editFile = new System.IO.StreamWriter(strDestinationFileName, true);
                    if (ynExistDestinationFile == false)
                    {
                        strLine = $"{"VERSION "}|{"1.0"}";
                        editFile.WriteLine(strLine);
                    }

                    foreach (string _strSku_User in objStringArray)
                    {
                        this.m_strExpr = "Sku = '" + _strSku_User + "'";
                        selectedRows = objDS.Tables[strDataTableName].Select(this.m_strExpr);
                        foreach (var _selectedRow in selectedRows)
                        {
                            var _strSku_3P = _selectedRow[0].ToString();
                            var _strDescr_3P = _selectedRow[1].ToString();
                            var _strDescr_3P_Cat = _selectedRow[3].ToString();
                            var _strDescr_3P_Unit = _selectedRow[4].ToString();
                            int _iStatus = (int)_selectedRow[5];                                   //0->No Change | 1->Mapped | 2->Un-Mapped
                            var _strMfgSku_3P = _selectedRow[8].ToString();
                            var _strMfgName_3P = _selectedRow[9].ToString();

                            for (int iCnt = 0; iCnt <= 6; iCnt++)
                            {
                                string _fieldName = "";
                                string _fieldValue = "";

                                switch (iCnt)
                                {
                                    case 0:
                                        _fieldName = "DT_Sku";
                                        _fieldValue = _strSku_3P;
                                        break;
                                    case 1:
                                        _fieldName = "ynSku_Unmapped";
                                        if (_iStatus == 2)
                                        {
                                            _fieldValue = "True";
                                        }
                                        else
                                        {
                                            _fieldValue = "False";
                                        }
                                        break;
                                    case 2:
                                        _fieldName = "User_Sku";
                                        _fieldValue = _strSku_User;
                                        break;
                                    case 3:
                                        _fieldName = "User_Description";
                                        if (_iStatus == 2)
                                        {
                                            _fieldValue = _strDescr_3P;
                                        }
                                        else
                                        {
                                            _fieldValue = _strDescr_3P_Cat;
                                        }
                                        break;
                                    case 4:
                                        _fieldName = "User_Unit";
                                        if (_iStatus == 2)
                                        {
                                            _fieldValue = "EA";
                                        }
                                        else
                                        {
                                            _fieldValue = _strDescr_3P_Unit;
                                        }
                                        break;
                                    case 5:
                                        _fieldName = "User_Category";
                                        _fieldValue = _strMfgSku_3P;
                                        break;
                                    case 6:
                                        _fieldName = "User_Mfg";
                                        _fieldValue = _strMfgName_3P;
                                        break;
                                }

                                strLine = $"{_fieldName}|{_fieldValue}";
                                editFile.WriteLine(strLine);
                            }
                        }
                    }

                    editFile.Flush();
                    editFile.Close();

                    clsLog objLog = new clsLog();
                    m_strMsg = "Mapped records written to DTools Update File = " + iCntMapped;
                    m_strMsg = m_strMsg + "Un-Mapped records written to DTools Update File = " + iCntUnMapped;
                    objLog.writeMessageToFile(m_strMsg, "MAP Records", false);
                }

                this.m_RecordsModifiedYN = false;
            }
            catch (System.Exception Ex) { objMisc.displayMessage(Ex.Message, "fMapEditor:SV", true, true); }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                tsLabel2.Text = "";
                this.statusStrip1.Refresh();
            }
        }

        private string SetDbaseConnectionString_PE()
        {
            bool ynTrustedConnection = true;
            bool ynConnectToSQLEXPRESS = false;
            string strDatabaseName = "";
            string strServerName = "";
            string strLogin = "";
            string strPassword = "";
            string strDBconnectionString = "";

            try
            {

                this.m_strExpr = "AppName = '" + this.tsCbo3rdPartyApp.Text + "'";
                System.Data.DataRow[] selectedRows = this.objDS.Tables["tblSqlParameters"].Select(this.m_strExpr);
                foreach (System.Data.DataRow customerRow in selectedRows)
                {
                    strServerName = customerRow[2].ToString();
                    strDatabaseName = customerRow[3].ToString();
                    strLogin = customerRow[4].ToString();
                    strPassword = customerRow[5].ToString();
                    ynTrustedConnection = (bool)customerRow[6];
                    ynConnectToSQLEXPRESS = (bool)customerRow[7];
                }
                if ((string.IsNullOrEmpty(strServerName)) || (string.IsNullOrEmpty(strDatabaseName)))
    {
                    return "";
                }
                if ((ynTrustedConnection == false) && (string.IsNullOrEmpty(strLogin)))
                {
                    return "";
                }

                if ((ynConnectToSQLEXPRESS == true) && (strServerName.ToUpper().EndsWith("SQLEXPRESS") == false))
                {
                    strServerName = strServerName + @"\SQLEXPRESS";
                }

                if (ynTrustedConnection == true)
                {
                    strDBconnectionString = "Network Library=dbnmpntw;Data Source=" + strServerName +
                        ";Initial Catalog=" + strDatabaseName + ";Integrated Security=SSPI";
                }
                else
                {
                    strDBconnectionString = "Server=" + strServerName + ";Initial Catalog=" +
                        strDatabaseName + ";User Id=" + strLogin + ";Password=" + strPassword;
                }
            }
            catch (System.Exception Ex) { objMisc.displayMessage(Ex.Message, "fMapEditor:SDCS PE", true, true); strDBconnectionString = ""; }

            return strDBconnectionString;
        }

        private void SetPaths()
        {
            try
            {
                this.m_strDataPathQG = "";
                this.m_strDataPathQG = clsRegistry.ReadRegistry("QG", "DataPath");
                if (string.IsNullOrEmpty(this.m_strDataPathQG))
                {
                    this.m_strDataPathQG = "C:\\Users\\Public\\Documents\\Zenvono\\QG\\";
                }
            }
            catch (System.Exception Ex) { objMisc.displayMessage(Ex.Message, "fMapEditor:SP", true, true); }
        }

        private void SortRecords(byte bGridID)
        {
            string strReqSort = "";

            try
            {
                m_strExpr = "Sku <> ''";
                m_strSort = "";

                switch (bGridID)
                {
                    case 1:                     //- User Grid
                        strReqSort = this.tsCboSort_User.Text; ;
                        switch (strReqSort)
                        {
                            case "User Sku Asc":
                                m_strSort = "Sku ASC";
                                break;
                            case "User Sku Desc":
                                m_strSort = "Sku DESC";
                                break;
                            case "User Description Asc":
                                m_strSort = "Description ASC";
                                break;
                            case "User Description Desc":
                                m_strSort = "Description DESC";
                                break;
                            case "3rd Party Sku Asc":
                                m_strSort = "Sku3P ASC";
                                break;
                            case "3rd Party Sku Desc":
                                m_strSort = "Sku3P DESC";
                                break;
                        }
                        if (string.IsNullOrEmpty(m_strSort) == false)
                        {
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                            System.Data.DataTable targetTable = this.objDS.Tables["tblGrid_UserProducts"].Copy();
                            System.Data.DataRow[] rows = targetTable.Select(this.m_strExpr, this.m_strSort);
                            if (rows.Length > 0)
                            {
                                this.objDS.Tables["tblGrid_UserProducts"].Clear();
                                this.objDS.Tables["tblGrid_UserProducts"].BeginLoadData();
                                foreach (System.Data.DataRow sorted in rows)
                                {
                                    this.objDS.Tables["tblGrid_UserProducts"].ImportRow(sorted);
                                }
                                this.objDS.Tables["tblGrid_UserProducts"].EndLoadData();
                                this.c1GridUserProducts.Rebind(true);
                            }
                        }
                        this.objTable_CloneGrid_UserProducts.Clear();
                        this.objTable_CloneGrid_UserProducts = this.objDS.Tables["tblGrid_UserProducts"].Copy();

                        break;
                    case 2:                     //- 3rd Party Grid
                        strReqSort = this.tsCboSort_3P.Text; ;
                        switch (strReqSort)
                        {
                            case "3rd Party Sku Asc":
                                m_strSort = "Sku ASC";
                                break;
                            case "3rd Party Sku Desc":
                                m_strSort = "Sku DESC";
                                break;
                            case "3rd Party Description Asc":
                                m_strSort = "Description ASC";
                                break;
                            case "3rd Party Description Desc":
                                m_strSort = "Description DESC";
                                break;
                            case "Mfg Sku Asc":
                                m_strSort = "MfgSku ASC";
                                break;
                            case "Mfg Sku Desc":
                                m_strSort = "MfgSku DESC";
                                break;
                        }
                        if (string.IsNullOrEmpty(m_strSort) == false)
                        {
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                            System.Data.DataTable targetTable = this.objDS.Tables["tblGrid_3rdPartyProducts"].Copy();
                            System.Data.DataRow[] rows = targetTable.Select(this.m_strExpr, this.m_strSort);
                            if (rows.Length > 0)
                            {
                                this.objDS.Tables["tblGrid_3rdPartyProducts"].Clear();
                                this.objDS.Tables["tblGrid_3rdPartyProducts"].BeginLoadData();
                                foreach (System.Data.DataRow sorted in rows)
                                {
                                    this.objDS.Tables["tblGrid_3rdPartyProducts"].ImportRow(sorted);
                                }
                                this.objDS.Tables["tblGrid_3rdPartyProducts"].EndLoadData();
                                this.c1Grid3rdPartyProducts.Rebind(true);
                            }
                        }
                        break;
                }

            }
            catch (System.Exception Ex) { objMisc.displayMessage(Ex.Message, "fMapEditor:SR", true, true); }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        private void UnMapRecords()
        {
            string strSku_User = "";
            string strDescr_User = "";

            try
            {
                if (this.c1GridUserProducts.SelectedRows.Count == 0)
                {
                    m_strMsg = "No records selected." + "\n" + "Operation Cancelled !";
                    System.Windows.Forms.MessageBox.Show(m_strMsg, "UN-MAP record", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return;
                }

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                foreach (int i in this.c1GridUserProducts.SelectedRows)
                {
                    strSku_User = this.objDS.Tables["tblGrid_UserProducts"].Rows[i][2].ToString();
                    strDescr_User = this.objDS.Tables["tblGrid_UserProducts"].Rows[i][0].ToString();
                    if (string.IsNullOrEmpty(strSku_User) == false)
                    {
                        strSku_User = objMisc.format_string(strSku_User, 1);
                        this.m_strExpr = "Sku = '" + strSku_User + "'";
                        System.Data.DataRow[] selectedRows = this.objDS.Tables["tblMasterRecords_User"].Select(this.m_strExpr);
                        foreach (System.Data.DataRow row in selectedRows)
                        {
                            row[0] = "";
                            row[1] = "";
                            row[5] = 2;
                        }

                        this.m_strExpr = "Sku = '" + strSku_User + "'";
                        selectedRows = this.objDS.Tables["tblGrid_UserProducts"].Select(this.m_strExpr);
                        foreach (System.Data.DataRow row in selectedRows)
                        {
                            row[0] = "";
                            row[1] = "";
                        }

                        if (this.tsCbo3rdPartyApp.Text == "Professional Estimating")
                        {
                            strDescr_User = objMisc.format_string(strDescr_User, 1);
                            strSku_User = strDescr_User;
                        }

                        this.m_strExpr = "SkuMap = '" + strSku_User + "'";
                        selectedRows = this.objDS.Tables["tblMasterRecords_3P"].Select(this.m_strExpr);
                        foreach (System.Data.DataRow row in selectedRows)
                        {
                            row[8] = "";
                        }

                        this.m_strExpr = "SkuMap = '" + strSku_User + "'";
                        selectedRows = this.objDS.Tables["tblGrid_3rdPartyProducts"].Select(this.m_strExpr);
                        foreach (System.Data.DataRow row in selectedRows)
                        {
                            row[6] = "";
                        }
                    }
                }

                int iPosA = this.c1Grid3rdPartyProducts.Row;
                this.c1Grid3rdPartyProducts.Rebind(true);
                this.c1Grid3rdPartyProducts.Row = iPosA;

                int iPosB = this.c1GridUserProducts.Row;
                this.c1GridUserProducts.Rebind(true);
                this.c1GridUserProducts.Row = iPosB;

                CountMappedRecords();

                Save();
            }
            catch (System.Exception Ex) { objMisc.displayMessage(Ex.Message, "fMapEditor:UMR", true, true); }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        private bool UpdateData_ToPE(System.Data.DataTable objTable)
        {
            string strDBconnectionString = "";

            System.Data.DataRow[] selectedRows;
            System.Data.DataRow[] selectedRows2;

            System.Data.SqlClient.SqlTransaction SQLtransaction = null;

            try
            {
                strDBconnectionString = SetDbaseConnectionString_PE();
                if (string.IsNullOrEmpty(strDBconnectionString))
                {
                    m_strMsg = "Invalid Database Parameters" + "\n" + "Operation Cancelled !";
                    System.Windows.Forms.MessageBox.Show(m_strMsg, "PoP PE", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    return false;
                }

                this.m_strExpr = "Status > 0 AND App3P = 'Professional Estimating'";
                selectedRows = objTable.Select(this.m_strExpr);

                string strSku_3P;
                string strSku_User;
                string strMfgSku;
                string strDescr;
                int iStatus;
                string strNewPartId = "";
                string strNewDescription = "";
                string strWherePartId = "";

                System.Data.SqlClient.SqlConnection SQLconn;
                System.Data.SqlClient.SqlCommand SQLcommand;

                foreach (System.Data.DataRow row in selectedRows)
                {
                    strSku_User = "";
                    strSku_3P = "";
                    strMfgSku = "";
                    strDescr = row[2].ToString();
                    iStatus = (int)row[5];

                    if (iStatus == 1)
                    {
                        strSku_User = row[0].ToString();
                        strSku_3P = row[1].ToString();
                    }
                    if (iStatus == 2)
                    {
                        this.m_strExpr = "UserSku = '" + strDescr + "'";
                        selectedRows2 = this.objData.dsData.Tables["tblMSkus"].Select(this.m_strExpr);
                        foreach (System.Data.DataRow row2 in selectedRows2)
                        {
                            strSku_User = row2[11].ToString();
                            strSku_3P = row2[12].ToString();
                        }
                    }

                    string strDescrExpr = objMisc.format_string(strDescr, 1);

                    //------ fetch corresponding Part Description from internal tblProducts
                    this.m_strExpr = "Sku = '" + strDescrExpr + "'";
                    selectedRows2 = this.objData.dsData.Tables["tblProducts"].Select(this.m_strExpr);
                    foreach (System.Data.DataRow row2 in selectedRows2)
                    {
                        strMfgSku = row2[1].ToString();
                    }

                    switch (iStatus)
                    {
                        case 1:
                            this.m_strSQL = "UPDATE Part SET ";
                            this.m_strSQL = this.m_strSQL + "PartId = @NewPartId, ";
                            this.m_strSQL = this.m_strSQL + "Description = @NewDescription ";
                            this.m_strSQL = this.m_strSQL + "WHERE Part.PartId = @WherePartId";
                            strNewPartId = strDescr;
                            strNewDescription = strMfgSku;
                            strWherePartId = strSku_User;
                            break;
                        case 2:
                            this.m_strSQL = "UPDATE Part SET ";
                            this.m_strSQL = this.m_strSQL + "PartId = @NewPartId, ";
                            this.m_strSQL = this.m_strSQL + "Description = @NewDescription ";
                            this.m_strSQL = this.m_strSQL + "WHERE Part.PartId = @WherePartId";
                            strNewPartId = strSku_User;
                            strNewDescription = strSku_3P;
                            strWherePartId = strDescr;
                            break;
                    }

                    SQLconn = new System.Data.SqlClient.SqlConnection();
                    try
                    {
                        SQLconn.ConnectionString = strDBconnectionString;

                        SQLconn.ConnectionString = strDBconnectionString;
                        SQLconn.Open();
                        SQLcommand = SQLconn.CreateCommand();
                        SQLcommand.CommandText = this.m_strSQL;
                        SQLcommand.Parameters.AddWithValue("@NewPartId", strNewPartId);
                        SQLcommand.Parameters.AddWithValue("@NewDescription", strNewDescription);
                        SQLcommand.Parameters.AddWithValue("@WherePartId", strWherePartId);
                        SQLtransaction = SQLconn.BeginTransaction();
                        SQLcommand.Connection = SQLconn;
                        SQLcommand.Transaction = SQLtransaction;
                        SQLcommand.ExecuteNonQuery();

                        SQLtransaction.Commit();

                        SQLconn.Close();
                        SQLconn.Dispose();
                    }
                    finally
                    {
                        if (SQLconn != null) ((IDisposable)SQLconn).Dispose();
                    }
                }

                return true;
            }
            catch (System.Exception Ex)
            {
                this.objMisc.displayMessage(Ex.Message, "fMapEditor:UD PE", true, true);

                if (SQLtransaction != null)
                {
                    try
                    {
                        SQLtransaction.Rollback();
                    }
                    catch (System.Data.SqlClient.SqlException SQLex)
                    {
                        m_strMsg = SQLex.Message + ". Unable to Rollback db changes !";
                        this.objMisc.displayMessage(m_strMsg, "fMapEditor:UD PE", true, true);
                    }
                }

                return false;
            }
            finally
            {
                if (SQLtransaction != null)
                {
                    SQLtransaction.Dispose();
                }
            }
        }

        #endregion
    }
}
