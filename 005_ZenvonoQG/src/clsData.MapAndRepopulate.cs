/*
 * Rewrites quote sku mappings in the shared dsData DataSet, checks and loads the third-party and
 * design-tools source files, re-runs the table populate methods, and saves the import settings to
 * an XML file. Several methods reuse the shared strExpr field as their DataTable.Select filter, so
 * each one sets it before it selects. Each method catches its own exceptions and shows them
 * through classMisc.displayMessage instead of passing them to the caller. Import schema rows are
 * read by column position: column 0 is the name and column 9 is the map data file path, in both
 * the populate code and the save code.
 */
namespace Zenvono.QG
{
	// Imports.
	using C1.Win.C1TrueDBGrid;
	using System;
	using System.Data;
	using System.Data.SqlServerCe;
	using ICSharpCode.SharpZipLib.Checksum;
	using System.IO;
	using ICSharpCode.SharpZipLib.Zip;
	using System.Windows.Forms;
	using System.Xml;


	public partial class clsData
	{
		#region Other modular associated methods.
		
		// Map Quote Sku to User Sku.
		public bool MapToUserSku(string strQuoteSku, string strUserSku, string strQuoteDescription, string strProject, StatusBarPanel Panel1)
		{ 
			bool success = false;
			int col1 = 0;
			int col2 = 0;
			string tbl = "";

			try
			{
				// Clearing the shared filter matters: if the project matches no case, strExpr
				// stays empty, the Select below is skipped, and the method returns false instead
				// of running an earlier filter.
				strExpr = "";
				Panel1.Text = "Mapping Sku !";

				// Check for single/double quotes within sku.
				if (classMisc.testStringForSingleDoubleQuotes(strUserSku))
				{
					// Format sku.
					strUserSku = classMisc.format_string(strUserSku, 1);
				}

				// The upper-cased project name picks the table and the two column positions that
				// receive the quote sku and its description; for example "Envisioneer" selects
				// tblMSkus columns 1 and 2.
				switch(strProject.ToUpper())
				{
					case "20-20 KITCHEN": 
					{
						tbl = "tblMSkus";
						col1 = 7;
						col2 = 8;
						strExpr = "UserSku = '" + strUserSku + "'";
						break;}
					case "ENVISIONEER": 
					{
						tbl = "tblMSkus";
						col1 = 1;
						col2 = 2;
						strExpr = "UserSku = '" + strUserSku + "'";
						break;}
					case "ZENVONO DESIGNTOOLS": 
					{
						// Only design tools maps against tblProducts, and it filters on Sku
						// instead of UserSku.
						tbl = "tblProducts";
						col1 = 10;
						col2 = 13;
						strExpr = "Sku = '" + strUserSku + "'";
						break;}
					case "ZENVONOTAKEOFF": 
					{
						tbl = "tblMSkus";
						col1 = 3;
						col2 = 4;
						strExpr = "UserSku = '" + strUserSku + "'";
						break;}
					case "MSP": 
					{
						tbl = "tblMSkus";
						col1 = 9;
						col2 = 10;
						strExpr = "UserSku = '" + strUserSku + "'";
						break;}
					case "PROFESSIONAL ESTIMATING": 
					{
						tbl = "tblMSkus";
						col1 = 11;
						col2 = 12;
						strExpr = "UserSku = '" + strUserSku + "'";
						break;}
					case "WEYERHAEUSER": 
					{
						tbl = "tblMSkus";
						col1 = 5;
						col2 = 6;
						strExpr = "UserSku = '" + strUserSku + "'";
						break;}
				}

				if (!string.IsNullOrEmpty(strExpr))
				{
					// foundRows is a shared field, so it is replaced on every call.
					foundRows = dsData.Tables[tbl].Select(strExpr);

					foreach (DataRow dr in foundRows)
					{
						dr[col1] = strQuoteSku;
						dr[col2] = strQuoteDescription;

                        // Add entry to mapped skus table.
						DataRow drow = dsData.Tables["tblUpdatedMappedSkusList"].NewRow();
						// One audit row is added for each matched row, so a user sku that matches
						// three rows adds three entries.
						drow[0] = strProject;
						drow[1] = strUserSku;
						drow[2] = strQuoteSku;
						drow[3] = strQuoteDescription;

						dsData.Tables["tblUpdatedMappedSkusList"].Rows.Add(drow);
						// Success needs at least one match; when no row matches, the method
						// returns false and shows no message.
						success = true;
					}
				}
			}

			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Data:MP", true, true);
				success = false;
			}

			finally
			{
				// The status panel is cleared on both success and failure.
				Panel1.Text = "";
			}
			return success;
		}

		// 3rd Party
		public void Populate3rdPartyRecords(int iID)
		{ 
			string strMapDataFile = ""; 
			string strName = ""; 

			try
			{
				strExpr = "ID = " + iID;
				DataRow[] found = dsData.Tables["tblImportSchema"].Select(strExpr);

				// If several rows share the ID, the last one's name and file are kept; if none
				// match, strMapDataFile stays empty and the first check cancels.
				foreach (DataRow row in found)
				{
					strName = row[0].ToString();
					strMapDataFile = row[9].ToString();
				}

				if (string.IsNullOrEmpty(strMapDataFile))
				{
					msg = strName + " Product File not assigned.\nOperation cancelled !";
					classMisc.displayMessage(msg, "Import 3rdParty App records", true, true);
					// Abort procedure.
					return;
				}

				if (!File.Exists(strMapDataFile))
				{
					msg = strName + " Product File not found.\nOperation cancelled !";
					classMisc.displayMessage(msg, "Import 3rdParty App records", true, true);
					// Abort procedure.
					return;
				}
			}

			catch (Exception ex)
			{
                classMisc.displayMessage(ex.Message, "Data:PoP 3PR", true, true);
			}
		}
		
		public void PopulateDToolsData()
		{
			try
			{
				// If the design tools path is unassigned, get it from the global settings.
				if (string.IsNullOrEmpty(m_strSrcAppPath_DTools)) 
				{ 
					// The path is fetched only while the member is empty, so later calls reuse the
					// stored value.
					clsGlobal classGlobal = new clsGlobal(); 

					// Get design tools path.
					classGlobal.GET_DTOOLS_PATH(false);
					m_strSrcAppPath_DTools = classGlobal.strSrcAppPath;
				}

				// Populate tblLPakSkus and the wood types from the design tools Material files.
				strExpr = "ID = 1";					// DTools.
				string strDesignToolsFilePath = ""; 

				// Row ID 1 is the design tools schema row; its column 9 holds the path the user
				// entered.
				DataRow[] found = dsData.Tables["tblImportSchema"].Select(strExpr);

				foreach (DataRow row in found)
				{
					strDesignToolsFilePath = row[9].ToString();
				}

				// The user could have entered the Material file path or the Material\\Sku.sku file path.
				if (strDesignToolsFilePath.ToUpper().EndsWith(".SKU"))
				{
					// A path ending in .SKU is passed through classMisc.ExtractPath, so that
					// Sku.sku and Wood.typ are appended below to a folder and not to a file name.
					strDesignToolsFilePath = classMisc.ExtractPath(strDesignToolsFilePath);	
				}
					
				m_strDToolsSkuFilePath = strDesignToolsFilePath;

				if (string.IsNullOrEmpty(m_strDToolsSkuFilePath))
				{
					// With no path entered, the Material folder under the application path is
					// used.
					m_strDToolsSkuFilePath = m_strSrcAppPath_DTools + "\\Material"; 
				}

				// Each file is loaded only if it exists; a missing file is skipped without a
				// message.
				if (File.Exists(m_strDToolsSkuFilePath + "\\Sku.sku"))
				{
					populate_tblLPakSkus(m_strDToolsSkuFilePath + "\\Sku.sku");
				}

				if (File.Exists(m_strDToolsSkuFilePath + "\\Wood.typ"))
				{
					populate_tblDToolsWoodTypes(m_strDToolsSkuFilePath + "\\Wood.typ");
				}
			}

			catch (Exception ex)
			{
                classMisc.displayMessage(ex.Message, "Data:PoP DTD", true, true);
			}
		}
		#endregion

		
		#region Refresh/Repopulate methods.
		public void REFRESH()
		{
			// Members are cleared first, then populated again.
			clearMembers();
			populateMembers();
		}

		public void REPOPULATE_FACTORLIST_TABLES()
		{
			populate_tblCatalogs();
			populate_tblFactorList();
			populate_tblSellFactorLevels();
		}

		public void REPOPULATE_PRODUCT_TABLES()
		{
			populate_tblProducts();
			populate_tblMappedSkus();
		}
		#endregion


		#region Save.
		public void saveImportSchema()
		{ 
			DataRow[] found;
			XmlTextWriter xmlW = null;

			try 
			{
				Cursor.Current = Cursors.WaitCursor;
				
				clsCultural classCultural = new clsCultural();

				// Write header node.
				xmlW = new XmlTextWriter(m_strPath_Data + "Data\\" + "QGis.xml", null);
				xmlW.Formatting = Formatting.Indented;
				xmlW.WriteStartDocument();
				xmlW.WriteStartElement("QGis", "http://www.zenvono.example/QGis.xsd");
				// The schema version is converted through clsCultural.
				xmlW.WriteElementString("Version", classCultural.Convert_DoubleToString(QGIS_FILE_SCHEMA_VERSION));
				xmlW.WriteElementString("ModificationDate", System.DateTime.Today.ToLongDateString());

				// Write Defaults items.
				if (m_ImportCommentRecordsYN) { xmlW.WriteElementString("ImportCommentRecordsYN", "1"); }
				else { xmlW.WriteElementString("ImportCommentRecordsYN", "0"); }

				// Flags are stored as "1" or "0", not as True/False text.
				if (m_ImportNonAssignedCategoriesYN) { xmlW.WriteElementString("ImportNonAssignedCategoriesYN", "1"); }
				else { xmlW.WriteElementString("ImportNonAssignedCategoriesYN", "0"); }

				if (m_ImportNonAssignedCPhasesYN) { xmlW.WriteElementString("ImportNonAssignedCPhasesYN", "1"); }
				else { xmlW.WriteElementString("ImportNonAssignedCPhasesYN", "0"); }

				if (m_ImportNonAssignedMfgsYN) { xmlW.WriteElementString("ImportNonAssignedMfgsYN", "1"); }
				else { xmlW.WriteElementString("ImportNonAssignedMfgsYN", "0"); }

				// Write tblImportSchema.
				strExpr = "ID > 0";
				strSort = "ID Asc";

				// Only rows with ID above zero are written, in ascending ID order.
				found = dsData.Tables["tblImportSchema"].Select(strExpr, strSort);
				
				foreach (DataRow row in found)
				{
					xmlW.WriteStartElement("tblImportSchema");
					xmlW.WriteElementString("Name", row[0].ToString());

					// Convert.ToBoolean accepts only "True"/"False" text; an empty or DBNull cell
					// throws FormatException, which the catch reports, and the file is left partly
					// written.
					bool bYN = Convert.ToBoolean(row[1].ToString());
					if (bYN) { xmlW.WriteElementString("ImportYN", "1"); }
					else { xmlW.WriteElementString("ImportYN", "0"); }

					xmlW.WriteElementString("SchemaType", row[2].ToString());
					xmlW.WriteElementString("SchemaFile", row[3].ToString());
					xmlW.WriteElementString("ID", row[4].ToString());

					bYN = Convert.ToBoolean(row[5].ToString());
					if (bYN) { xmlW.WriteElementString("AllowImportYN", "1"); }
					else { xmlW.WriteElementString("AllowImportYN", "0"); }

					bYN = Convert.ToBoolean(row[6].ToString());
					if (bYN) { xmlW.WriteElementString("AcceptQGexportYN", "1"); }
					else { xmlW.WriteElementString("AcceptQGexportYN", "0"); }

					xmlW.WriteElementString("FileName", row[7].ToString());

					bYN = Convert.ToBoolean(row[8].ToString());
					if (bYN) { xmlW.WriteElementString("MapEditorYN", "1"); }
					else { xmlW.WriteElementString("MapEditorYN", "0"); }
					
					xmlW.WriteElementString("MapDataFile", row[9].ToString());
					xmlW.WriteElementString("DefaultFolder", row[10].ToString());
					xmlW.WriteEndElement();

				}
				
				// This closes the root QGis element opened in the header.
				xmlW.WriteEndElement();

				// The success message is shown only when every row was written without an
				// exception.
				msg = "Changes successfully Saved !";
				classMisc.displayMessage(msg, "Save", false, true);
			}

			catch (Exception ex) 
			{
				classMisc.displayMessage(ex.Message, "Data:Save IS", true, true);
			}

			finally // Clean up.
			{
				// Finish writing context to disk; close the current file.
				if (xmlW != null) { xmlW.Flush(); xmlW.Close(); }

				// The wait cursor set at the start is restored even when writing fails.
				Cursor.Current = Cursors.Default;
			}
		}
		#endregion
	}
}
