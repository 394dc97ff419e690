/*
 * Groups door takeoff phases in the quote's tblOrder table whose component lines are identical,
 * giving each group a shared ID in tblSameRecords. ConsolidateOseDoorTakeoffRecords first collects
 * the distinct CPhase values of the exterior or interior door takeoff rows. Each phase that has no
 * tblSameRecords row yet becomes a seed: it gets a new SameRecordID, and its slab, jamb, casing,
 * hinge, stop, weather strip, extra item and threshold values are captured. Other phases whose
 * rows carry the seed's product as Usage are then compared with the seed one line at a time. Each
 * candidate that passes every check is written under the seed's ID, so a matched phase never
 * becomes a seed itself.
 */
using System;
using System.Data;
using System.Collections;
using Zenvono;

namespace Zenvono.QG
{
	partial class clsOseReports
	{
		#region Subroutines
		// Consolidate Door Takeoff records in tblSameRecords
		private void ConsolidateOseDoorTakeoffRecords(bool ExteriorDoorsYN, clsQuote objQuote)
		{
			// Seed-phase state, reset at the start of each pass over arrPhases; intCount_Slab
			// counts every recognised component line of the seed, not only slabs.
			bool boolSlabOption = false;
			int intCount_Slab = 0;
			
			double dblSlab_Door_Height = 0;
			double dblSlab_Door_Width = 0;
			
			double dblExt_Jamb_Nom_Thickness = 0;
			double dblExt_Jamb_Nom_Width = 0;
			
			double dblHCasing_Width = 0;
			double dblHCasing_Thickness = 0;
			
			double dblOCasing_Width = 0;
			double dblOCasing_Thickness = 0;
			
			double dblHinges_Quantity = 0;
			double dblHinges_Cost_Price = 0;
			
			double dblStops_Width = 0;
			double dblStops_Height = 0;
			
			double dblWeatherStrip_Width = 0;
			double dblWeatherStrip_Length = 0;
			
			// Seed-side column 3 and column 6 values of an extra item or threshold, compared with
			// dblMQty and dblMCost read for the candidate.
			double dblXd,dblLn;
			
			string strSlabPhase = "";
			string strExtJambPhase = "";
			string strHCasingPhase = "";
			string strOCasingPhase = "";
			string strHingesPhase = "";
			string strStopsPhase = "";
			string strWeatherStripPhase = "";
			string strProduct = "";
			string strCPhase = "";
			string strPreviousPhase = "";
			string strPhase = "";
			
			// Candidate-side state: boolMatch starts true for each candidate phase and any failed
			// check clears it, and intMatchCount must end equal to intCount_Slab.
			bool boolExtraItemOption,boolMSlabOption,boolMatch,boolTaxed;
			int intMatchCount,intIndex,intMRecordsPerPage;
			
			double dblMQty = 0;
			double dblMCost = 0;
			
			string strMPhase = "";
			string strMProduct = "";
			string strMOrgNotes = "";
			string strUsage = "";
			string strExtraControl = "";
			string ConfigurationType = "";
			
			//ArrayList variables
			ArrayList arrPhases = new ArrayList();
			// arrPhases holds seed phases, arrMPhases the candidate phases for one seed; the
			// extra-item and threshold lists hold column 1 phase names, seed side and candidate
			// side.
			ArrayList arrMPhases = new ArrayList();
			ArrayList arrExtraItems = new ArrayList();
			ArrayList arrThreshold = new ArrayList();
			ArrayList arrMExtraItems = new ArrayList();
			ArrayList arrMThreshold = new ArrayList();
			
			string strFieldName = "";
			string strProductName = "";
			// Starts at 1, so the first seed gets ID 1, because tblSameRecords is emptied before
			// any row is added.
			int intSameRecordID = 1;
			int intRecordsPerPage = 0;
			
			DataRow[] tblOrder_records;
			DataRow[] tblSameRecords_records;
			DataRow dr_tblSameRecord;
			
			object objValue = null;

			try
			{
				// Purge tblSameRecords table first
				ClearTable("tblSameRecords");

				// Select the Door Takeoff records
				m_strExpr = "ProjectName = 'ZENVONOTAKEOFF' AND Job = 'MVP'";
	   
				// If we are generating Door Takeoff records
				if(ExteriorDoorsYN == true)
					m_strExpr += " AND Usage = 'Exterior Doors'";
				else
					m_strExpr += " AND Usage = 'Interior Doors'";
					
				
				m_strSort = "CPhase DESC";
				// m_strExpr and m_strSort are shared fields overwritten before each query, so each
				// Select uses the filter built just before it.
				tblOrder_records = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr,m_strSort);
	
				// Sorting by CPhase descending puts equal phases next to each other, so the check
				// against strPreviousPhase drops each repeat; e.g. D2, D2, D1 yields D2 then D1.
				foreach(DataRow dr_tblOrder_record in tblOrder_records)
				{
					strCPhase = "";
					// Column 21 is read by position as the grouping phase, so tblOrder's column
					// order must not change.
					strCPhase = dr_tblOrder_record[21].ToString();	
								
					
					if(strCPhase != strPreviousPhase)
					{
						// Blank and NA phases are never seeds, but they still update
						// strPreviousPhase, so their repeats are skipped as well.
						if(!string.IsNullOrEmpty(strCPhase) && strCPhase.ToUpper() != "NA")
						{
							arrPhases.Add(strCPhase);
						}
						strPreviousPhase = strCPhase;
					}
				}
				
				foreach (string strPhaseC in arrPhases)
				{
					boolSlabOption = false;
					intCount_Slab = 0;
					// if slab record exist, boolExtraItemOption will be true
					boolExtraItemOption = false;
					
					dblSlab_Door_Height = 0;
					dblSlab_Door_Width = 0;
			
					dblExt_Jamb_Nom_Thickness = 0;
					dblExt_Jamb_Nom_Width = 0;
					
					dblHCasing_Width = 0;
					dblHCasing_Thickness = 0;
					
					dblOCasing_Width = 0;
					dblOCasing_Thickness = 0;
					
					dblHinges_Quantity = 0;
					dblHinges_Cost_Price = 0;
					
					dblStops_Width = 0;
					dblStops_Height = 0;
					
					dblWeatherStrip_Width = 0;
					dblWeatherStrip_Length = 0;
										
					strSlabPhase = "";
					strExtJambPhase = "";
					strHCasingPhase = "";
					strOCasingPhase = "";
					strHingesPhase = "";
					strStopsPhase = "";
					strWeatherStripPhase = "";
					strMPhase = "";
					strUsage = "";
					strProduct = "";
					
					strCPhase = strPhaseC;
					// The phase is passed through format_string with ImpExp.Quote.DR before being
					// placed inside the quoted Select filter text; the same step is repeated
					// before each filter below.
					strFieldName = objMisc.format_string(strCPhase,ImpExp.Quote.DR);
					// Read Phase (for slab, jamb, casing, and threshold)		
					
					arrExtraItems.Clear();
					arrExtraItems.TrimToSize();
					
					arrThreshold.Clear();
					arrThreshold.TrimToSize();
					
					// Get data from tblSameRecords table
					bool bNewSameRecord = false;
					
					m_strExpr = "CPhase = '" + strFieldName + "'";
					
					tblSameRecords_records = objData.Tables["tblSameRecords"].Select(m_strExpr);
					
					// A phase with a tblSameRecords row was written there as a match of an earlier
					// seed, so it gets no ID of its own and is not used as a seed.
					if(tblSameRecords_records.Length == 0)
					{
						bNewSameRecord = true;
					}
					
					// No matching CPhase record in tblSameRecords table, so add them
					if(bNewSameRecord)
					{		
						// Get SameRecordID
						m_strExpr = "SameRecordID > 0";
						m_strSort = "SameRecordID DESC";
						
						// The next ID is the highest existing SameRecordID plus one; e.g. with
						// rows 1, 1, 2 the new seed gets 3. On an empty table the current value of
						// intSameRecordID is kept.
						tblSameRecords_records = objData.Tables["tblSameRecords"].Select(m_strExpr,m_strSort);
						
						if(tblSameRecords_records.Length > 0)
						{
							intSameRecordID = (int)tblSameRecords_records[0][0];
							intSameRecordID = intSameRecordID + 1;
						}
						
						// Get intRecordsPerPage
						intRecordsPerPage = 0;
						m_strExpr = "CPhase = '" + strFieldName + "'";
						
						
						// Only the first row found for this CPhase supplies the records-per-page
						// value, and disabled rows are not filtered out here.
						tblOrder_records = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr);
						
						if(tblOrder_records.Length > 0)
						{
							string ExtraControl = "";
							// Column 30 holds the records-per-page value as text. When it is
							// blank, intRecordsPerPage stays 0.
							ExtraControl = tblOrder_records[0][30].ToString();
							if(!string.IsNullOrEmpty(ExtraControl))
							{
								intRecordsPerPage = Convert.ToInt32(ExtraControl);
							}
						}
						
						// The row layout is ID, phase, exterior flag and records per page in
						// columns 0 to 3; matched candidates are written with the same layout.
						dr_tblSameRecord = objData.Tables["tblSameRecords"].NewRow();
						
						dr_tblSameRecord[0] = intSameRecordID;
						dr_tblSameRecord[1] = strCPhase;
						dr_tblSameRecord[2] = ExteriorDoorsYN;
						dr_tblSameRecord[3] = intRecordsPerPage;
						
						objData.Tables["tblSameRecords"].Rows.Add(dr_tblSameRecord);
						
						// Read all record with same Phase, include Exterior doors and Interior doors
						strFieldName = objMisc.format_string(strCPhase,ImpExp.Quote.DR);
						// Only enabled rows of the seed phase are read, and this query is not
						// limited to the takeoff project, job or door usage.
						m_strExpr = "CPhase = '" + strFieldName + "' AND DisabledYN = False";

						tblOrder_records = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr);

						if(tblOrder_records.Length > 0)
						{
							foreach(DataRow dr in tblOrder_records)
							{
								// Column 10 selects the component type. strProduct keeps column 48
								// of the last row read, and that value later selects the candidate
								// phases.
								strUsage = dr[10].ToString();
								strProduct = dr[48].ToString();
								
								switch(strUsage)
								{
					
									case "Slab":
										
										// Slab rows take their phase from column 2, while every
										// other component type below reads column 1.
										strSlabPhase = dr[2].ToString();
										dblSlab_Door_Height = (double)dr[3];
										dblSlab_Door_Width = (double)dr[6];
										
										boolSlabOption = true;
										// Each recognised type adds one to intCount_Slab; a phase
										// with two Hinges rows adds 2 and keeps only the later
										// row's values.
										intCount_Slab = intCount_Slab + 1;
										break;
										
									case "Jambs":
                                    case "Exterior Jambs":
										strExtJambPhase = dr[1].ToString();
										dblExt_Jamb_Nom_Thickness = (double)dr[3];
										dblExt_Jamb_Nom_Width = (double)dr[6];
										
										intCount_Slab = intCount_Slab + 1;
										break;
										
									case "HCasing":
										strHCasingPhase = dr[1].ToString();
										dblHCasing_Width = (double)dr[3];
										dblHCasing_Thickness = (double)dr[6];
										
										intCount_Slab = intCount_Slab + 1;
										break;
										
									case "OCasing":
										strOCasingPhase = dr[1].ToString();
										dblOCasing_Width = (double)dr[3];
										dblOCasing_Thickness = (double)dr[6];
										
										intCount_Slab = intCount_Slab + 1;
										break;
										
									case "Hinges":
										strHingesPhase = dr[1].ToString();
										dblHinges_Quantity = (double)dr[3];
										dblHinges_Cost_Price = (double)dr[6];
										
										intCount_Slab = intCount_Slab + 1;
										break;
										
									case "Stops":								
										strStopsPhase = dr[1].ToString();
										dblStops_Width = (double)dr[3];
										dblStops_Height = (double)dr[6];
										
										intCount_Slab = intCount_Slab + 1;
										break;
										
									case "Weather Strip":						
										strWeatherStripPhase = dr[1].ToString();
										dblWeatherStrip_Width = (double)dr[3];
										dblWeatherStrip_Length = (double)dr[6];
										
										intCount_Slab = intCount_Slab + 1;
										break;
										
									case "Misc":
									case "Extra Items":
										// Extra items and thresholds are gathered as lists because
										// a phase may hold several of them; only their column 1
										// names are kept here, and their values are looked up
										// later.
										strMPhase = dr[1].ToString();
										arrExtraItems.Add(strMPhase);
										
										intCount_Slab = intCount_Slab + 1;
										break;
										
									case "Threshold":
										strMPhase = dr[1].ToString();
										arrThreshold.Add(strMPhase);
										
										intCount_Slab = intCount_Slab + 1;
										break;
							
									default:
									break;
								}
							}
									
							// Set whenever the seed phase has any enabled row, even if none of its
							// rows has a recognised type.
							boolExtraItemOption = true;
						}
		
					if(boolExtraItemOption == true)
					{
						// Read all same CPhase records, whose productname is same as user selected record, include manual entered phase record
						strPreviousPhase = "";
						strPhase = "";
						
						arrMPhases.Clear();
						arrMPhases.TrimToSize();
					
						// Get all record with user selected phase from tblOrder dataset
						strFieldName = objMisc.format_string(strCPhase,ImpExp.Quote.DR);
						strProductName = objMisc.format_string(strProduct,ImpExp.Quote.DR);
						// Candidates are rows whose Usage equals the seed's product, in any other
						// non-blank, non-NA phase; the ascending sort lets the check below drop
						// repeated phases.
						m_strExpr = "Usage = '" + strProductName + "' AND CPhase <> '" + strFieldName + "' AND CPhase <> 'NA' AND CPhase <> '' AND DisabledYN = False";
						m_strSort = "CPhase ASC";
						
						tblOrder_records = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr,m_strSort);

						foreach(DataRow dr_tblOrder_record in tblOrder_records)
						{
							// Extract Phase field
							strPhase = "";
							strPhase = dr_tblOrder_record[21].ToString();	
										
							// Remove duplicate
							if(strPhase != strPreviousPhase)
							{
								arrMPhases.Add(strPhase);
							
								strPreviousPhase = strPhase;
							}
						}
				
						foreach (string strPhaseM in arrMPhases)
						{
							// Every check below can only clear boolMatch, except
							// CompareNonSlabTakeoffProperties, which replaces it.
							boolMatch = true;
							boolMSlabOption = false;
							intMatchCount = 0;
							intMRecordsPerPage = 0;
							ConfigurationType = "";
						
							strPhase = strPhaseM;

							arrMExtraItems.Clear();
							arrMExtraItems.TrimToSize();
						
							arrMThreshold.Clear();
							arrMThreshold.TrimToSize();
	
							// Get data from tblOrder table
							strFieldName = objMisc.format_string(strPhase,ImpExp.Quote.DR);
							strProductName = objMisc.format_string(strProduct,ImpExp.Quote.DR);
							// Only the candidate's enabled rows whose Usage equals the seed
							// product are compared, and the switch below branches on column 10.
							m_strExpr = "CPhase = '" + strFieldName + "' AND DisabledYN = False AND Usage = '" + strProductName + "'";
							
							tblOrder_records = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr);
							
							foreach(DataRow dr_tblOrder_record in tblOrder_records)
							{
								dblMQty = 0;
								dblMCost = 0;
								strMPhase = "";
								strMProduct = "";
								strMOrgNotes = "";
								ConfigurationType = "";
								
                                strMProduct         = dr_tblOrder_record[10].ToString();
                                // intMRecordsPerPage keeps the last non-blank column 30 value
                                // among these rows, and stays 0 if every one is blank.
                                strExtraControl     = dr_tblOrder_record[30].ToString();
                                if(!string.IsNullOrEmpty(strExtraControl))
                                {
                                    intMRecordsPerPage = Convert.ToInt32(strExtraControl);
                                }
                                
								switch(strMProduct)
								{
									case "NA":
										// An NA line breaks the match only when column 22 is true
										// and ExtractMiscData_OSE returns a non-empty value for
										// its column 44 notes.
										boolTaxed = (bool)dr_tblOrder_record[22];
										if(boolTaxed == false)
											break;
										
										//if row is 'NA' record and OrgNotes is not blank
										strMOrgNotes = dr_tblOrder_record[44].ToString();
										ConfigurationType = ExtractMiscData_OSE(strMOrgNotes,"OrgNotes");
										
										if(!string.IsNullOrEmpty(ConfigurationType))
										{
											boolMatch = false;
										}
									
										break;
										
									case "Slab":
										
										// A slab line must match the seed's slab phase, its column
										// 3 must equal the seed height and its column 6 the seed
										// width, all by exact double equality.
										strMPhase = dr_tblOrder_record[2].ToString();
										dblMQty = (double)dr_tblOrder_record[3];
										dblMCost = (double)dr_tblOrder_record[6];										
																				
										if(strSlabPhase == strMPhase)
                                        {
                                            // When the slab phases are equal, a false result of
                                            // CompareDoorSpecs clears boolMatch. A mismatch already
                                            // recorded by an earlier line in this candidate is kept.
                                            // The height and width checks below can still clear it.
                                            if(!CompareDoorSpecs(strCPhase, strPhase, strProduct, objQuote))
                                                boolMatch = false;
										}
										else
										{
											boolMatch = false;
										}
										
										if(dblMQty != dblSlab_Door_Height)
											boolMatch = false;
										
										if(dblMCost != dblSlab_Door_Width)
											boolMatch = false;
										
										boolMSlabOption = true;
										intMatchCount = intMatchCount + 1;
										break;
										
									case "Jambs":
                                    case "Exterior Jambs":
										// Each of these types compares its column 1 phase and its
										// column 3 and column 6 values with the seed's values for
										// the same type, and all three must be equal.
										strMPhase = dr_tblOrder_record[1].ToString();
										dblMQty = (double)dr_tblOrder_record[3];
										dblMCost = (double)dr_tblOrder_record[6];
										
										if(strExtJambPhase != strMPhase)
											boolMatch = false;
										
										if(dblMQty != dblExt_Jamb_Nom_Thickness)
											boolMatch = false;
										
										if(dblMCost != dblExt_Jamb_Nom_Width)
											boolMatch = false;
										
										intMatchCount = intMatchCount + 1;
										break;
										
									case "HCasing":
										strMPhase = dr_tblOrder_record[1].ToString();
										dblMQty = (double)dr_tblOrder_record[3];
										dblMCost = (double)dr_tblOrder_record[6];
										
										if(strHCasingPhase != strMPhase)
											boolMatch = false;
										
										if(dblMQty != dblHCasing_Width)
											boolMatch = false;
										
										if(dblMCost != dblHCasing_Thickness)
											boolMatch = false;
										
										intMatchCount = intMatchCount + 1;
										break;
										
									case "OCasing":
										strMPhase = dr_tblOrder_record[1].ToString();
										dblMQty = (double)dr_tblOrder_record[3];
										dblMCost = (double)dr_tblOrder_record[6];
										
										if(strOCasingPhase != strMPhase)
											boolMatch = false;
										
										if(dblMQty != dblOCasing_Width)
											boolMatch = false;
										
										if(dblMCost != dblOCasing_Thickness)
											boolMatch = false;
										
										intMatchCount = intMatchCount + 1;
										break;
										
									case "Hinges":
										strMPhase = dr_tblOrder_record[1].ToString();
										dblMQty = (double)dr_tblOrder_record[3];
										dblMCost = (double)dr_tblOrder_record[6];
										
										if(strHingesPhase != strMPhase)
											boolMatch = false;
										
										if(dblMQty != dblHinges_Quantity)
											boolMatch = false;
										
										if(dblMCost != dblHinges_Cost_Price)
											boolMatch = false;
										
										intMatchCount = intMatchCount + 1;
										break;
										
									case "Stops":	
										strMPhase = dr_tblOrder_record[1].ToString();
										dblMQty = (double)dr_tblOrder_record[3];
										dblMCost = (double)dr_tblOrder_record[6];
										
										if(strStopsPhase != strMPhase)
											boolMatch = false;
										
										if(dblMQty != dblStops_Width)
											boolMatch = false;
										
										if(dblMCost != dblStops_Height)
											boolMatch = false;
										
										intMatchCount = intMatchCount + 1;
										break;
										
									case "Weather Strip":										
										strMPhase = dr_tblOrder_record[1].ToString();
										dblMQty = (double)dr_tblOrder_record[3];
										dblMCost = (double)dr_tblOrder_record[6];
										
										if(strWeatherStripPhase != strMPhase)
											boolMatch = false;
										
										if(dblMQty != dblWeatherStrip_Width)
											boolMatch = false;
										
										if(dblMCost != dblWeatherStrip_Length)
											boolMatch = false;
										
										intMatchCount = intMatchCount + 1;
										break;
										
									case "Misc":
									case "Extra Items":
                                        // Candidate extra items and thresholds are only listed
                                        // here; their values are compared after every row has been
                                        // read.
                                        strMPhase = dr_tblOrder_record[1].ToString();
										arrMExtraItems.Add(strMPhase);
										
										intMatchCount = intMatchCount + 1;
										break;
										
									case "Threshold":
										strMPhase = dr_tblOrder_record[1].ToString();
										arrMThreshold.Add(strMPhase);
										
										intMatchCount = intMatchCount + 1;
										break;

									default:
									break;
								}
							}
							
							// A slab on one side only, or a different number of recognised lines,
							// rules the candidate out; e.g. a seed with a slab, a jamb and two
							// hinges counts 4, so a candidate with one hinge counts 3 and fails.
							if(boolMSlabOption != boolSlabOption)
								boolMatch = false;
							
							if(intMatchCount != intCount_Slab)
								boolMatch = false;
							
							// Compare extra item phases
							if(arrMExtraItems.Count == arrExtraItems.Count)
							{
								// The lists must have the same length, and each seed phase must be
								// found in the candidate list by IndexOf, which finds a name's
								// first occurrence only.
								foreach(string strMisc in arrExtraItems)
								{
									intIndex = -1;
									strMPhase = strMisc;
									
									// Find record with Same Phases
									intIndex = arrMExtraItems.IndexOf(strMPhase);
							
									if(intIndex == -1)
									{
										boolMatch = false;
									}
									else
									{
										dblXd = 0;
										dblLn = 0;
										dblMQty = 0;
										dblMCost = 0;
										
										objValue = null;
										// Both sides look up the same phase name through
										// GetValue_tblOrder and differ only in records per page,
										// the seed's intRecordsPerPage against the candidate's
										// intMRecordsPerPage; a null result leaves the value at 0.
										objValue = GetValue_tblOrder(3,intRecordsPerPage,strMPhase,objQuote);
										if(objValue != null)
										{
											dblXd = (double)objValue;
										}
										
										objValue = null;
										objValue = GetValue_tblOrder(6,intRecordsPerPage,strMPhase,objQuote);
										if(objValue != null)
										{
											dblLn = (double)objValue;
										}
										
										objValue = null;
										objValue = GetValue_tblOrder(3,intMRecordsPerPage,strMPhase,objQuote);
										if(objValue != null)
										{
											dblMQty = (double)objValue;
										}
										
										objValue = null;
										objValue = GetValue_tblOrder(6,intMRecordsPerPage,strMPhase,objQuote);
										if(objValue != null)
										{
											dblMCost = (double)objValue;
										}
									
										// Column 3 and column 6 values must be equal on both sides
										// for the candidate to stay a match.
										if(dblXd != dblMQty)
											boolMatch = false;
										
										if(dblLn != dblMCost)
											boolMatch = false;
									}
								}
							}
							else
							{
								boolMatch = false;
							}
						
							// Compare threshold phases
							if(arrMThreshold.Count == arrThreshold.Count)
							{
								// Thresholds are checked the same way as extra items: equal
								// counts, each seed phase present, and equal column 3 and column 6
								// values.
								foreach(string strMisc in arrThreshold)
								{
									intIndex = -1;
									strMPhase = strMisc;
									
									// Find record with Same Phases
									intIndex = arrMThreshold.IndexOf(strMPhase);
									
									if(intIndex == -1)
									{
										boolMatch = false;
									}
									else
									{
										dblXd = 0;
										dblLn = 0;
										dblMQty = 0;
										dblMCost = 0;
										
										objValue = null;
										objValue = GetValue_tblOrder(3,intRecordsPerPage,strMPhase,objQuote);
										if(objValue != null)
										{
											dblXd = (double)objValue;
										}
										
										objValue = null;
										objValue = GetValue_tblOrder(6,intRecordsPerPage,strMPhase,objQuote);
										if(objValue != null)
										{
											dblLn = (double)objValue;
										}
										
										objValue = null;
										objValue = GetValue_tblOrder(3,intMRecordsPerPage,strMPhase,objQuote);
										if(objValue != null)
										{
											dblMQty = (double)objValue;
										}
										
										objValue = null;
										objValue = GetValue_tblOrder(6,intMRecordsPerPage,strMPhase,objQuote);
										if(objValue != null)
										{
											dblMCost = (double)objValue;
										}
										if(dblXd != dblMQty)
											boolMatch = false;
										
										if(dblLn != dblMCost)
											boolMatch = false;
									}
								}
							}
							else
							{
								boolMatch = false;
							}
							
							// If neither record has a slab, compare the remaining takeoff properties
							if(boolMatch == true && boolMSlabOption == false && boolSlabOption == false)
							{
								// When neither side has a slab, the result of
								// CompareNonSlabTakeoffProperties decides the match, but it is
								// called only if every check above passed.
								boolMatch = CompareNonSlabTakeoffProperties(strCPhase, strPhase, strProduct, objQuote);
                            }
							
							if(boolMatch == true)
							{
								strMPhase = objMisc.format_string(strPhase,ImpExp.Quote.DR);
								m_strExpr = "CPhase = '" + strMPhase + "'";
							
								// The candidate is written only if it has no tblSameRecords row
								// yet, so a phase already matched to an earlier seed keeps its
								// first ID.
								tblSameRecords_records = objData.Tables["tblSameRecords"].Select(m_strExpr);
					
								if(tblSameRecords_records.Length == 0)
								{						
									dr_tblSameRecord = objData.Tables["tblSameRecords"].NewRow();
							
									// The candidate shares the seed's ID, which is what links
									// grouped phases, but it stores its own records per page.
									dr_tblSameRecord[0] = intSameRecordID;
									dr_tblSameRecord[1] = strPhase;
									dr_tblSameRecord[2] = ExteriorDoorsYN;
									dr_tblSameRecord[3] = intMRecordsPerPage;
		
									objData.Tables["tblSameRecords"].Rows.Add(dr_tblSameRecord);
								}
							}
						}
					}
					}
				}
			}
			catch(Exception ex)
			{
				// Any exception ends the whole consolidation; rows already added to tblSameRecords
				// stay, and the message is shown with this routine's tag.
				objMisc.displayMessage(ex.Message, "C_OseRpt:CODTR", true, true);
			}
		}
		#endregion
	}
}
