/*
 * Brings the program's XML data files up to fixed target schema versions by adding the elements
 * each later version introduced. ValidateXML reads a file's Version element through getXML_Version
 * and shows a warning when the value is below 1. When the file is older than its type's target,
 * ValidateXML calls the matching update method. Each update method converts versions to integer
 * hundredths, keeps a backup copy and loads the document. It then steps through a switch in tens,
 * where each case inserts default-valued elements at fixed child positions and rewrites the root's
 * first child as the new version text. Finally it saves and logs, using the data folder path set
 * up by the constructor and the shared msg field.
 */
namespace Zenvono.QG;

using System;
using System.IO;
using System.Xml;

/// <summary>
/// Holds the target version for each file type and the path, message and display helper that the
/// validation and update methods share. Construction resolves the data folder before any method
/// builds a path from it.
/// </summary>
public class clsUpdateXML
{
    private const string MSG_TITLE = "clsUpdateXML";
    /// <summary>
    /// Target version for the reports file. updateXML_Report rounds 2.5 * 100 to 250 and stops
    /// stepping there. Its last case, 240, writes the text 2.5, so a file at 1.0 passes through 15
    /// steps (100 to 240).
    /// </summary>
    private const double c_CurrentSchemaVersion_Report = 2.5;
    /// <summary>
    /// Target version for the options file, also returned by CurrentSchemaVersion_Options. It
    /// scales to 360, and the options switch runs from the file's value up to case 350, which
    /// writes 3.60.
    /// </summary>
    private const double c_CurrentSchemaVersion_Options = 3.6;
    /// <summary>
    /// Target version for quote files. ValidateXML treats a file exactly equal to 3.2 as current
    /// and anything lower as needing updateXML_QGquote, whose last case, 310, writes 3.2.
    /// </summary>
    private const double c_CurrentSchemaVersion_QGquote = 3.2;
    /// <summary>
    /// Target version for the QGeo export options file. updateXML_ExportOptions has two steps, 100
    /// and 110, ending at 1.2.
    /// </summary>
    private const double c_CurrentSchemaVersion_QGeo = 1.2;
    /// <summary>
    /// Message text for the validation and update methods. Each update run starts it with the
    /// original version, appends the completion note and passes it to the log. Warnings and caught
    /// errors overwrite it before display. Nothing resets it between calls, so it always holds
    /// whatever the last method put there.
    /// </summary>
    protected string msg;
    /// <summary>
    /// Data folder path, set once by SetPaths as the registry DataPath followed by Data\. The
    /// options, reports and QGeo updates, and getXML_Version with FullPathIncludedYN false, build
    /// file paths by plain concatenation onto it, so it must end with a separator.
    /// </summary>
    protected string subFolderDataPath;
    /// <summary>
    /// Helper whose displayMessage shows every warning and caught error in this class. It has to
    /// exist before SetPaths runs, because SetPaths reports through it.
    /// </summary>
    protected Misc objMisc;

    /// <summary>
    /// Builds the display helper first, then resolves the data folder. No file is read or written
    /// during construction.
    /// </summary>
    public clsUpdateXML()
    {
        // Must come before SetPaths: SetPaths reports registry failures through objMisc, and with
        // the calls reversed its catch would itself throw a null reference out of the constructor.
        objMisc = new Misc();
        SetPaths();
    }

    /// <summary>
    /// Lets callers compare an options file's version against the target without seeing the private
    /// constant.
    /// </summary>
    public double CurrentSchemaVersion_Options => c_CurrentSchemaVersion_Options;

    /// <summary>
    /// Resolves subFolderDataPath from a registry value. It falls back to a fixed public documents
    /// folder when that value is null or empty.
    /// </summary>
    private void SetPaths()
    {
        try
        {
            // Only the string result of clsRegistry is used here. Any exception it throws is
            // handled by the catch below.
            var loc_DataPath = clsRegistry.ReadRegistry("QG", "DataPath");
            // The fallback ends in a backslash, and a registry value needs one too, because Data\
            // is appended with no separator. For example, a value of C:\QG would give C:\QGData\
            // instead of C:\QG\Data\.
            if (string.IsNullOrEmpty(loc_DataPath)) loc_DataPath = "C:\\Users\\Public\\Documents\\Zenvono\\QG\\";

            subFolderDataPath = loc_DataPath + "Data\\";
        }
        catch (Exception ex)
        {
            // On failure subFolderDataPath stays null. C# concatenation treats null as empty, so
            // later paths become bare names such as QGoptions.xml, which file calls resolve
            // against the working directory.
            objMisc.displayMessage(ex.Message, "clsUpdateXML:SP", true, true);
        }
    }

    /// <summary>
    /// Updates a quote file in place, given its full path, and returns true unless an exception is
    /// caught. It reads the version itself, copies the file to a backup beside it, loads the
    /// document through one read-write stream, applies each missing step, then empties that stream
    /// and saves into it. Unlike the other update methods, it never deletes the original path.
    /// </summary>
    protected bool updateXML_QGquote(string XML_File)
    {
        // Stays 0 when no Version element is found. That triggers the warning below and makes
        // every step from case 100 onward run.
        double loc_Version = 0;
        XmlTextReader oReaderV = null;
        try
        {
            // Used only to turn the Version element's text into a double.
            clsCultural oCC = new clsCultural();

            // The path is used exactly as given; ValidateXML passes the full quote file path for
            // this type.
            oReaderV = new XmlTextReader(XML_File);
            // With no resolver, the reader does not fetch external resources such as a referenced
            // DTD while parsing.
            oReaderV.XmlResolver = null;

            // Skipping whitespace nodes keeps the scan on the element and text nodes it checks.
            oReaderV.WhitespaceHandling = WhitespaceHandling.None;

            // Reads the whole document. If several elements named Version exist anywhere, the last
            // one read decides the version.
            while (oReaderV.Read())
                if (oReaderV.NodeType == XmlNodeType.Element && oReaderV.Name == "Version")
                {
                    string loc_Txt;

                    //get text version
                    loc_Txt = oReaderV.ReadString();

                    // Conversion is left to clsCultural. Whatever it returns for the text becomes
                    // the version used by the checks and stepping below.
                    loc_Version = oCC.Convert_StringToDouble(loc_Txt);
                }

            // Released before the file is copied and reopened for writing below.
            if (oReaderV != null) oReaderV.Close();

            // A value below 1 means no usable Version element was found. The warning is shown but
            // processing continues. With version 0, the loop starts at 0, passes 0 through 90
            // without a matching case, and then applies every step from 100.
            if (loc_Version < 1)
            {
                msg = "WARNING !\nUnable to get Version from " + XML_File + ".xml\n";
                msg = msg + "The File may be out of Date or Corrupted which may cause other problems.";
                objMisc.displayMessage(msg, "clsUpdateXML:Validate " + XML_File
                    + ".xsd", true, true);
            }

            //convert a decimal to int (1.0*100) = 100
            double loc_d_VersionNumber_Current = Math.Round(loc_Version * 100);
            // Math.Round matters because 2.3 * 100 in double arithmetic is 229.99999999999997,
            // which a plain cast would truncate to 229 and so miss case 230. The checked cast
            // makes an out-of-range value throw OverflowException instead of wrapping, and the
            // catch turns that into a message and a false result.
            int loc_VersionNumber_Current = checked((int)loc_d_VersionNumber_Current);

            double loc_d_VersionNumber_Final = Math.Round(c_CurrentSchemaVersion_QGquote * 100);
            // The target 3.2 becomes 320. The loop below stops once the current value reaches it.
            int loc_VersionNumber_Final = checked((int)loc_d_VersionNumber_Final);

            // A file already at or above the target skips all editing; the method still returns
            // true below.
            if (loc_VersionNumber_Current < loc_VersionNumber_Final)
            {
                // Used only for the single log write after the rewrite has been saved.
                clsLog objLog = new clsLog();

                // Versions up to 1, including the 0 of an unreadable Version element, are logged
                // as 1.0. The real value is still used for stepping and for the backup name.
                if (loc_Version <= 1)
                    msg = "Updating " + XML_File + ", Original version = 1.0, ";
                else
                    msg = "Updating " + XML_File + ", Original version = " + loc_Version + ", ";

                string loc_FileVersion;
                // The backup name is the given path plus _v and the integer version; for example,
                // a file quote.xml at 2.5 is copied to quote.xml_v250. Overwrite is allowed, so a
                // later update from the same version replaces that backup.
                loc_FileVersion = XML_File + "_v" + loc_VersionNumber_Current.ToString();
                File.Copy(XML_File,
                    loc_FileVersion, true);

                var loc_XmlDoc = new XmlDocument();
                // As with the reader, no external resources are fetched while the document loads.
                loc_XmlDoc.XmlResolver = null;
                // Opened read-write so the same stream that is loaded can later be emptied and
                // saved, which keeps the file at its original path. FileShare.ReadWrite lets other
                // handles open the file while this stream is held.
                FileStream loc_XmlFile = new FileStream(XML_File, FileMode.Open,
                    FileAccess.ReadWrite, FileShare.ReadWrite);
                // PreserveWhitespace still has its default of false during this Load. Indentation
                // between elements is therefore not loaded as child nodes, and the fixed Item
                // indexes in the steps below are not thrown off by it.
                loc_XmlDoc.Load(loc_XmlFile);
                loc_XmlDoc.PreserveWhitespace = false;

                XmlElement loc_XmlElement_1;
                XmlNode loc_XmlNode;

                // Each pass applies one schema step keyed by the current integer version, then
                // adds 10; for example, a 2.0 file runs cases 200 through 310 in order. Later
                // steps insert relative to positions created by earlier ones, so they must run in
                // this sequence.
                while (loc_VersionNumber_Current < loc_VersionNumber_Final)
                {
                    XmlNode loc_XmlNode_1;

                    // The cases are exact multiples of 10. A version such as 1.05 (105) matches
                    // none of them and is only counted up through 115, 125 and so on until it
                    // passes 320, so the log then reports 3.25.
                    switch (loc_VersionNumber_Current)
                    {
                        // Only direct children of the root named tblOrder are edited. InsertAfter
                        // with Item(38) places the new element at index 39, right after the 39th
                        // existing child. If a record has fewer than 39 children, Item returns
                        // null and InsertAfter puts the element first.
                        case 100: //1.1 Add MfgDescription

                            //For each order get the record 
                            loc_XmlNode = loc_XmlDoc.DocumentElement;
                            // Inserting into a tblOrder changes that record's own children, not
                            // the root's list. Enumerating the root's ChildNodes while editing is
                            // therefore unaffected.
                            foreach (XmlNode loc_XmlNode_tbl in loc_XmlNode.ChildNodes)
                                if (loc_XmlNode_tbl.Name == "tblOrder")
                                {
                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("MfgDescription");
                                    loc_XmlElement_1.InnerText = "NA";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(38));
                                }

                            //set the version
                            loc_XmlNode_1 = loc_XmlDoc.DocumentElement;
                            // The version is located by position, not by name. The root's first
                            // child must be the Version element, and its content is replaced with
                            // the text of the version this step reaches.
                            loc_XmlNode_1.ChildNodes.Item(0).InnerXml = "1.1";

                            break;

                        // Each step's index is one past the previous step's insert. MfgDescription
                        // now sits at index 39, so inserting after Item(39) puts LF_YN at index
                        // 40, directly after it.
                        case 110: //1.2 Add LF_YN

                            //For each order get the record 
                            loc_XmlNode = loc_XmlDoc.DocumentElement;
                            foreach (XmlNode loc_XmlNode_tbl in loc_XmlNode.ChildNodes)
                                if (loc_XmlNode_tbl.Name == "tblOrder")
                                {
                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("LF_YN");
                                    loc_XmlElement_1.InnerText = "0";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(39));
                                }

                            //set the version
                            loc_XmlNode_1 = loc_XmlDoc.DocumentElement;
                            loc_XmlNode_1.ChildNodes.Item(0).InnerXml = "1.2";

                            break;

                        case 120: //1.3 Update version

                            //set the version
                            loc_XmlNode_1 = loc_XmlDoc.DocumentElement;
                            loc_XmlNode_1.ChildNodes.Item(0).InnerXml = "1.3";

                            break;

                        // Two fields in one step. RecordExportedYN goes to index 41, after LF_YN.
                        // ExportDate is then inserted after Item(41), which by then is
                        // RecordExportedYN, so the pair lands in the written order at indexes 41
                        // and 42.
                        case 130: //1.4 Add RecordExportedYN & ExportDate

                            //For each order get the record 
                            loc_XmlNode = loc_XmlDoc.DocumentElement;
                            foreach (XmlNode loc_XmlNode_tbl in loc_XmlNode.ChildNodes)
                                if (loc_XmlNode_tbl.Name == "tblOrder")
                                {
                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("RecordExportedYN");
                                    loc_XmlElement_1.InnerText = "0";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(40));

                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("ExportDate");
                                    loc_XmlElement_1.InnerText = "00/00/0000";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(41));
                                }

                            //set the version
                            loc_XmlNode_1 = loc_XmlDoc.DocumentElement;
                            loc_XmlNode_1.ChildNodes.Item(0).InnerXml = "1.4";

                            break;

                        // Usage lands at index 43 of each tblOrder, after ExportDate.
                        case 140: //1.5 Add Usage to tblOrder

                            //For each order get the record 
                            loc_XmlNode = loc_XmlDoc.DocumentElement;
                            foreach (XmlNode loc_XmlNode_tbl in loc_XmlNode.ChildNodes)
                                if (loc_XmlNode_tbl.Name == "tblOrder")
                                {
                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("Usage");
                                    loc_XmlElement_1.InnerText = "NA";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(42));
                                }

                            //set the version
                            loc_XmlNode_1 = loc_XmlDoc.DocumentElement;
                            loc_XmlNode_1.ChildNodes.Item(0).InnerXml = "1.5";

                            break;

                        // ApplyTax3RateYN lands at index 44, after Usage.
                        case 150: //1.6 Add tblOreder ApplyTax3RateYN = 0

                            //For each order get the record 
                            loc_XmlNode = loc_XmlDoc.DocumentElement;
                            foreach (XmlNode loc_XmlNode_tbl in loc_XmlNode.ChildNodes)
                                if (loc_XmlNode_tbl.Name == "tblOrder")
                                {
                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("ApplyTax3RateYN");
                                    loc_XmlElement_1.InnerText = "0";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(43));
                                }

                            //set the version
                            loc_XmlNode_1 = loc_XmlDoc.DocumentElement;
                            loc_XmlNode_1.ChildNodes.Item(0).InnerXml = "1.6";

                            break;

                        // RetailDiscount lands at index 45.
                        case 160: //1.7 Add tblOrder RetailDiscount = 0

                            //For each order get the record 
                            loc_XmlNode = loc_XmlDoc.DocumentElement;
                            foreach (XmlNode loc_XmlNode_tbl in loc_XmlNode.ChildNodes)
                                if (loc_XmlNode_tbl.Name == "tblOrder")
                                {
                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("RetailDiscount");
                                    loc_XmlElement_1.InnerText = "0";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(44));
                                }

                            //set the version
                            loc_XmlNode_1 = loc_XmlDoc.DocumentElement;
                            loc_XmlNode_1.ChildNodes.Item(0).InnerXml = "1.7";

                            break;

                        // Four fields, each inserted after the one just added, fill indexes 46 to
                        // 49 of each tblOrder. This step writes 1.8.
                        case 170: //Add tblOrder UniqueID = 0 CommentType = NA CommentTypeValue = NA CommentAssociatedRecordID = 0

                            //For each order get the record 
                            loc_XmlNode = loc_XmlDoc.DocumentElement;
                            foreach (XmlNode loc_XmlNode_tbl in loc_XmlNode.ChildNodes)
                                if (loc_XmlNode_tbl.Name == "tblOrder")
                                {
                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("UniqueID");
                                    loc_XmlElement_1.InnerText = "0";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(45));

                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("CommentType");
                                    loc_XmlElement_1.InnerText = "NA";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(46));

                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("CommentTypeValue");
                                    loc_XmlElement_1.InnerText = "NA";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(47));

                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("CommentAssociatedRecordID");
                                    loc_XmlElement_1.InnerText = "0";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(48));
                                }

                            //set the version
                            loc_XmlNode_1 = loc_XmlDoc.DocumentElement;
                            loc_XmlNode_1.ChildNodes.Item(0).InnerXml = "1.8";

                            break;

                        // Unlike the tblOrder steps, these three elements go directly under the
                        // document element itself, not into any record. They are placed after root
                        // children 43, 44 and 45, so they take root indexes 44 to 46. The
                        // GSO_SortParameter default is RecordID Asc, and the other two default to
                        // DEFAULT.
                        case 180: //Add GSO_SortParameter, GSO_GroupBy, GSO_SortBy

                            XmlNode loc_XMLNode_tblQuoteGridOptions = loc_XmlDoc.DocumentElement;

                            loc_XmlElement_1 = loc_XmlDoc.CreateElement("GSO_SortParameter");
                            loc_XmlElement_1.InnerText = "RecordID Asc";
                            loc_XMLNode_tblQuoteGridOptions.InsertAfter(loc_XmlElement_1, loc_XMLNode_tblQuoteGridOptions.ChildNodes.Item(43));

                            loc_XmlElement_1 = loc_XmlDoc.CreateElement("GSO_GroupBy");
                            loc_XmlElement_1.InnerText = "DEFAULT";
                            loc_XMLNode_tblQuoteGridOptions.InsertAfter(loc_XmlElement_1, loc_XMLNode_tblQuoteGridOptions.ChildNodes.Item(44));

                            loc_XmlElement_1 = loc_XmlDoc.CreateElement("GSO_SortBy");
                            loc_XmlElement_1.InnerText = "DEFAULT";
                            loc_XMLNode_tblQuoteGridOptions.InsertAfter(loc_XmlElement_1, loc_XMLNode_tblQuoteGridOptions.ChildNodes.Item(45));

                            //set the version
                            loc_XmlNode_1 = loc_XmlDoc.DocumentElement;
                            loc_XmlNode_1.ChildNodes.Item(0).InnerXml = "1.9";

                            break;

                        // QtyMultiplier and xQty both default to 1 and land at indexes 50 and 51
                        // of each tblOrder.
                        case 190: //Add tblOrder QtyMultiplier = 1, xQty = 1

                            //For each order get the record 
                            loc_XmlNode = loc_XmlDoc.DocumentElement;
                            foreach (XmlNode loc_XmlNode_tbl in loc_XmlNode.ChildNodes)
                                if (loc_XmlNode_tbl.Name == "tblOrder")
                                {
                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("QtyMultiplier");
                                    loc_XmlElement_1.InnerText = "1";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(49));

                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("xQty");
                                    loc_XmlElement_1.InnerText = "1";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(50));
                                }

                            //set the version
                            loc_XmlNode_1 = loc_XmlDoc.DocumentElement;
                            loc_XmlNode_1.ChildNodes.Item(0).InnerXml = "2.0";

                            break;

                        // Fills indexes 52 to 54 of each tblOrder. CostField defaults to 1, while
                        // the two cost amounts default to 0.
                        case 200: //Add tblOrder ReplacementCost = 0, MarketCost = 0, CostField = 1

                            //For each order get the record 
                            loc_XmlNode = loc_XmlDoc.DocumentElement;
                            foreach (XmlNode loc_XmlNode_tbl in loc_XmlNode.ChildNodes)
                                if (loc_XmlNode_tbl.Name == "tblOrder")
                                {
                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("ReplacementCost");
                                    loc_XmlElement_1.InnerText = "0";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(51));

                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("MarketCost");
                                    loc_XmlElement_1.InnerText = "0";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(52));

                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("CostField");
                                    loc_XmlElement_1.InnerText = "1";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(53));
                                }

                            //set the version
                            loc_XmlNode_1 = loc_XmlDoc.DocumentElement;
                            loc_XmlNode_1.ChildNodes.Item(0).InnerXml = "2.1";

                            break;

                        // PUnit defaults to EA and PQty to 0, at indexes 55 and 56.
                        case 210: //Add tblOrder PUnit = EA, PQty = 0

                            //For each order get the record 
                            loc_XmlNode = loc_XmlDoc.DocumentElement;
                            foreach (XmlNode loc_XmlNode_tbl in loc_XmlNode.ChildNodes)
                                if (loc_XmlNode_tbl.Name == "tblOrder")
                                {
                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("PUnit");
                                    loc_XmlElement_1.InnerText = "EA";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(54));

                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("PQty");
                                    loc_XmlElement_1.InnerText = "0";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(55));
                                }

                            //set the version
                            loc_XmlNode_1 = loc_XmlDoc.DocumentElement;
                            loc_XmlNode_1.ChildNodes.Item(0).InnerXml = "2.2";

                            break;

                        // UnitConvertedYN lands at index 57.
                        case 220: //Add tblOrder UnitConvertedYN = 0

                            //For each order get the record 
                            loc_XmlNode = loc_XmlDoc.DocumentElement;
                            foreach (XmlNode loc_XmlNode_tbl in loc_XmlNode.ChildNodes)
                                if (loc_XmlNode_tbl.Name == "tblOrder")
                                {
                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("UnitConvertedYN");
                                    loc_XmlElement_1.InnerText = "0";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(56));
                                }

                            //set the version
                            loc_XmlNode_1 = loc_XmlDoc.DocumentElement;
                            loc_XmlNode_1.ChildNodes.Item(0).InnerXml = "2.3";

                            break;

                        // ListPrice (0) and CostFactor (1) land at indexes 58 and 59.
                        case 230: //Add tblOrder ListPrice, CostFactor

                            //For each order get the record 
                            loc_XmlNode = loc_XmlDoc.DocumentElement;
                            foreach (XmlNode loc_XmlNode_tbl in loc_XmlNode.ChildNodes)
                                if (loc_XmlNode_tbl.Name == "tblOrder")
                                {
                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("ListPrice");
                                    loc_XmlElement_1.InnerText = "0";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(57));

                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("CostFactor");
                                    loc_XmlElement_1.InnerText = "1";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(58));
                                }

                            //set the version
                            loc_XmlNode_1 = loc_XmlDoc.DocumentElement;
                            loc_XmlNode_1.ChildNodes.Item(0).InnerXml = "2.4";

                            break;

                        // SellFactorLevel and Weight land at indexes 60 and 61 of each tblOrder.
                        case 240: //Add tblOrder SellFactorLevel, Weight

                            //For each order get the record 
                            loc_XmlNode = loc_XmlDoc.DocumentElement;
                            foreach (XmlNode loc_XmlNode_tbl in loc_XmlNode.ChildNodes)
                                if (loc_XmlNode_tbl.Name == "tblOrder")
                                {
                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("SellFactorLevel");
                                    loc_XmlElement_1.InnerText = "0";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(59));

                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("Weight");
                                    loc_XmlElement_1.InnerText = "0";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(60));
                                }

                            //set the version
                            loc_XmlNode_1 = loc_XmlDoc.DocumentElement;
                            loc_XmlNode_1.ChildNodes.Item(0).InnerXml = "2.5";

                            break;

                        // Root-level again, like case 180. Six elements are inserted after root
                        // children 47 through 52, taking root indexes 48 to 53 in the written
                        // order. The two string fields are given a single space as text.
                        case 250: //Add iMisc1, iMisc2, dMisc1, dMisc2, sMisc1, sMisc2

                            //Get the record and insert the fields
                            loc_XmlNode_1 = loc_XmlDoc.DocumentElement;

                            loc_XmlElement_1 = loc_XmlDoc.CreateElement("iMisc1");
                            loc_XmlElement_1.InnerText = "0";
                            loc_XmlNode_1.InsertAfter(loc_XmlElement_1, loc_XmlNode_1.ChildNodes.Item(47));

                            loc_XmlElement_1 = loc_XmlDoc.CreateElement("iMisc2");
                            loc_XmlElement_1.InnerText = "0";
                            loc_XmlNode_1.InsertAfter(loc_XmlElement_1, loc_XmlNode_1.ChildNodes.Item(48));

                            loc_XmlElement_1 = loc_XmlDoc.CreateElement("dMisc1");
                            loc_XmlElement_1.InnerText = "0";
                            loc_XmlNode_1.InsertAfter(loc_XmlElement_1, loc_XmlNode_1.ChildNodes.Item(49));

                            loc_XmlElement_1 = loc_XmlDoc.CreateElement("dMisc2");
                            loc_XmlElement_1.InnerText = "0";
                            loc_XmlNode_1.InsertAfter(loc_XmlElement_1, loc_XmlNode_1.ChildNodes.Item(50));

                            loc_XmlElement_1 = loc_XmlDoc.CreateElement("sMisc1");
                            loc_XmlElement_1.InnerText = " ";
                            loc_XmlNode_1.InsertAfter(loc_XmlElement_1, loc_XmlNode_1.ChildNodes.Item(51));

                            loc_XmlElement_1 = loc_XmlDoc.CreateElement("sMisc2");
                            loc_XmlElement_1.InnerText = " ";
                            loc_XmlNode_1.InsertAfter(loc_XmlElement_1, loc_XmlNode_1.ChildNodes.Item(52));

                            //set the version
                            loc_XmlNode_1 = loc_XmlDoc.DocumentElement;
                            loc_XmlNode_1.ChildNodes.Item(0).InnerXml = "2.6";

                            break;

                        // Image1 and Image2 follow at root indexes 54 and 55, both holding a
                        // single space.
                        case 260: //Add Image1, Image2

                            //Get the record and insert the fields
                            loc_XmlNode_1 = loc_XmlDoc.DocumentElement;

                            loc_XmlElement_1 = loc_XmlDoc.CreateElement("Image1");
                            loc_XmlElement_1.InnerText = " ";
                            loc_XmlNode_1.InsertAfter(loc_XmlElement_1, loc_XmlNode_1.ChildNodes.Item(53));

                            loc_XmlElement_1 = loc_XmlDoc.CreateElement("Image2");
                            loc_XmlElement_1.InnerText = " ";
                            loc_XmlNode_1.InsertAfter(loc_XmlElement_1, loc_XmlNode_1.ChildNodes.Item(54));

                            //set the version
                            loc_XmlNode_1 = loc_XmlDoc.DocumentElement;
                            loc_XmlNode_1.ChildNodes.Item(0).InnerXml = "2.7";

                            break;

                        // SoldToCounty lands at root index 56, after Image2.
                        case 270: //Add SoldToCounty

                            //Get the record and insert the field
                            loc_XmlNode_1 = loc_XmlDoc.DocumentElement;

                            loc_XmlElement_1 = loc_XmlDoc.CreateElement("SoldToCounty");
                            loc_XmlElement_1.InnerText = " ";
                            loc_XmlNode_1.InsertAfter(loc_XmlElement_1, loc_XmlNode_1.ChildNodes.Item(55));

                            //set the version
                            loc_XmlNode_1 = loc_XmlDoc.DocumentElement;
                            loc_XmlNode_1.ChildNodes.Item(0).InnerXml = "2.8";

                            break;

                        // Thirteen fields are inserted into each tblOrder after Item(61) through
                        // Item(73). They fill indexes 62 to 74 in the listed order, directly after
                        // Weight. The measurements default to 0 and the three style fields to a
                        // single space.
                        case 280: //Add tblOrder Depth, Depth_x16, Height, Height_x16, Width, Width_x16,
                            // ToekickDepth, ToekickDepth_x16, ToekickHeight, ToekickHeight_x16, DoorStyle, DrawerStyle, Finish

                            //For each order get the record 
                            loc_XmlNode = loc_XmlDoc.DocumentElement;

                            foreach (XmlNode loc_XmlNode_tbl in loc_XmlNode.ChildNodes)
                                if (loc_XmlNode_tbl.Name == "tblOrder")
                                {
                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("Depth");
                                    loc_XmlElement_1.InnerText = "0";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(61));

                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("Depth_x16");
                                    loc_XmlElement_1.InnerText = "0";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(62));

                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("Height");
                                    loc_XmlElement_1.InnerText = "0";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(63));

                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("Height_x16");
                                    loc_XmlElement_1.InnerText = "0";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(64));

                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("Width");
                                    loc_XmlElement_1.InnerText = "0";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(65));

                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("Width_x16");
                                    loc_XmlElement_1.InnerText = "0";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(66));

                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("ToekickDepth");
                                    loc_XmlElement_1.InnerText = "0";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(67));

                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("ToekickDepth_x16");
                                    loc_XmlElement_1.InnerText = "0";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(68));

                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("ToekickHeight");
                                    loc_XmlElement_1.InnerText = "0";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(69));

                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("ToekickHeight_x16");
                                    loc_XmlElement_1.InnerText = "0";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(70));

                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("DoorStyle");
                                    loc_XmlElement_1.InnerText = " ";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(71));

                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("DrawerStyle");
                                    loc_XmlElement_1.InnerText = " ";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(72));

                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("Finish");
                                    loc_XmlElement_1.InnerText = " ";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(73));
                                }

                            //set the version
                            loc_XmlNode_1 = loc_XmlDoc.DocumentElement;
                            loc_XmlNode_1.ChildNodes.Item(0).InnerXml = "2.9";

                            break;

                        case 290: //Update Version attribute to 3.0, no changes to estimate xml.

                            //set the version
                            loc_XmlNode_1 = loc_XmlDoc.DocumentElement;
                            loc_XmlNode_1.ChildNodes.Item(0).InnerXml = "3.0";

                            break;

                        // Switches target to records named tblQuoteKits; tblOrder records are
                        // untouched. Height and Width go after Item(5) and Item(6), at indexes 6
                        // and 7 of each kit record.
                        case 300: //Add tblQuoteKits Height, Width

                            //For each order get the record 
                            loc_XmlNode = loc_XmlDoc.DocumentElement;

                            foreach (XmlNode loc_XmlNode_tbl in loc_XmlNode.ChildNodes)
                                if (loc_XmlNode_tbl.Name == "tblQuoteKits")
                                {
                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("Height");
                                    loc_XmlElement_1.InnerText = "0";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(5));

                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("Width");
                                    loc_XmlElement_1.InnerText = "0";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(6));
                                }

                            //set the version
                            loc_XmlNode_1 = loc_XmlDoc.DocumentElement;
                            loc_XmlNode_1.ChildNodes.Item(0).InnerXml = "3.1";

                            break;

                        // DrawerStyle then DoorStyle land at kit indexes 8 and 9, right after
                        // Width. This is the last step and writes the target 3.2.
                        case 310: //Add tblQuoteKits DrawerStyle, DoorStyle

                            //For each order get the record 
                            loc_XmlNode = loc_XmlDoc.DocumentElement;

                            foreach (XmlNode loc_XmlNode_tbl in loc_XmlNode.ChildNodes)
                                if (loc_XmlNode_tbl.Name == "tblQuoteKits")
                                {
                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("DrawerStyle");
                                    loc_XmlElement_1.InnerText = " ";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(7));

                                    loc_XmlElement_1 = loc_XmlDoc.CreateElement("DoorStyle");
                                    loc_XmlElement_1.InnerText = " ";
                                    loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                        loc_XmlNode_tbl.ChildNodes.Item(8));
                                }

                            //set the version
                            loc_XmlNode_1 = loc_XmlDoc.DocumentElement;
                            loc_XmlNode_1.ChildNodes.Item(0).InnerXml = "3.2";

                            break;
                    }

                    // Advances even when no case matched, so the loop always ends once the value
                    // reaches or passes 320.
                    loc_VersionNumber_Current += 10;
                }

                // Rewinds and empties the stream before saving, so no bytes of the old content
                // remain past the end of the new document.
                loc_XmlFile.Seek(0, SeekOrigin.Begin);
                loc_XmlFile.SetLength(0);
                // Saves through the still-open stream, so the file keeps its path and the backup
                // is the only other copy.
                loc_XmlDoc.Save(loc_XmlFile);

                if (loc_XmlFile != null) loc_XmlFile.Close();

                //final version
                var loc_d_FinalVersionPoint2 = loc_VersionNumber_Current / 100d;

                // The loop's exit value divided by 100 is reported; for example, 320 is logged as
                // 3.2.
                msg = msg + "Update complete ! " + XML_File + " updated to "
                    + loc_d_FinalVersionPoint2;

                // Logged only after Save completed, with Quote passed as the second argument to
                // clsLog.
                objLog.writeMessageToFile(msg, "Quote", false);
            }

            // Reached both after an update and when no update was needed.
            return true;
        }
        catch (Exception ex)
        {
            // Any failure, such as a checked overflow or a file error, is shown and reported as
            // false. If the backup copy was already made, it stays on disk.
            objMisc.displayMessage(ex.Message, "Quote", true, true);
            return false;
        }
    }

    /// <summary>
    /// Upgrades QGoptions.xml in the data folder, starting from the version the caller already
    /// read. It copies the file to a versioned backup, deletes the original, loads and edits the
    /// backup, and saves the result under the original name. Every step inserts elements directly
    /// under the root element.
    /// </summary>
    protected void updateXML_Options(double dblCurrentXML_Version)
    {
        try
        {
            XmlElement loc_XmlElement_1;
            clsLog objLog = new clsLog();

            // Versions up to 1 are logged as 1.0. The value passed in is still what drives
            // stepping and the backup name.
            if (dblCurrentXML_Version <= 1)
                msg = "Updating QGoptions.xml, Original version = 1.0, ";
            else
                msg = "Updating QGoptions.xml, Original version = " + dblCurrentXML_Version + ", ";

            // Rounded before the checked cast for the same reason as in the quote update: a file
            // at 2.3 scales to 229.99999999999997 and must count as 230.
            double loc_d_VersionNumber = Math.Round(dblCurrentXML_Version * 100);
            var loc_i_VersionNumber = checked((int)loc_d_VersionNumber);

            // The target 3.6 becomes 360.
            double loc_d_VersionNumber_Final = Math.Round(c_CurrentSchemaVersion_Options * 100);
            var loc_i_VersionNumber_Final = checked((int)loc_d_VersionNumber_Final);

            // The backup name embeds the double as text; for example, 2.5 gives
            // QGoptions_Vrs2.5.xml. String concatenation formats the double with the current
            // culture, so the decimal separator can differ. An existing backup with the same name
            // is overwritten.
            var loc_NewFileName = "QGoptions_Vrs" + dblCurrentXML_Version + ".xml";
            File.Copy(subFolderDataPath + "QGoptions.xml",
                subFolderDataPath + loc_NewFileName, true);
            // From here until Save succeeds, QGoptions.xml does not exist. The data is held only
            // in the backup copy, which is what gets loaded and edited.
            File.Delete(subFolderDataPath + "QGoptions.xml");

            var loc_XmlDocO = new XmlDocument();
            loc_XmlDocO.XmlResolver = null;
            // Set before Load so whitespace between elements is not kept as child nodes, which
            // keeps the fixed Item indexes below from counting indentation.
            loc_XmlDocO.PreserveWhitespace = false;
            loc_XmlDocO.Load(subFolderDataPath + loc_NewFileName);

            // Same stepping as the quote update: one case per tenth of a version, with 10 added
            // each pass. From 1.0, all 26 cases from 100 to 350 run in order.
            while (loc_i_VersionNumber < loc_i_VersionNumber_Final)
            {
                switch (loc_i_VersionNumber)
                {
                    // RunExportExternalProgramYN goes after root child 66, taking index 67, and
                    // ExportExternalProgram follows at 68. Every later case continues one index
                    // past the last insert, ending with ExportFolder_ISP at 117.
                    case 100: //Add Run External Program YN + Program 

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("RunExportExternalProgramYN");
                        loc_XmlElement_1.InnerText = "0";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(66));

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("ExportExternalProgram");
                        loc_XmlElement_1.InnerText = " ";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(67));

                        // As in the other files, the root's first child is taken to be the Version
                        // element and is rewritten by position.
                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "1.1";

                        break;
                    case 110: //Add DefaultPOS

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("DefaultPOS");
                        loc_XmlElement_1.InnerText = "NONE";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(68));

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "1.2";

                        break;
                    case 120: //Add CostDiscount

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("CostDiscount");
                        loc_XmlElement_1.InnerText = "0";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(69));

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "1.3";

                        break;
                    case 130: //Add DToolsSortOrder + AddOrderCommentsYN 

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("DToolsSortOrder");
                        loc_XmlElement_1.InnerText = "CPhase";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(70));

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("AddOrderCommentsYN");
                        loc_XmlElement_1.InnerText = "0";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(71));

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "1.4";

                        break;
                    // Three tax fields land at root indexes 73 to 75, each after the one before.
                    case 140: //Add Tax3Name + Tax3Rate + ApplyTax3RateYN

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("Tax3Name");
                        loc_XmlElement_1.InnerText = " ";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(72));

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("Tax3Rate");
                        loc_XmlElement_1.InnerText = "0";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(73));

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("ApplyTax3RateYN");
                        loc_XmlElement_1.InnerText = "0";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(74));

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "1.5";

                        break;
                    // Ten export and saving fields are added in one step, at root indexes 76 to
                    // 85. Export_UseLocalFolderYN starts at 1, Export_Port at 21, transfer mode at
                    // Active and protocol at FTP; the rest start as a single space.
                    case 150: //Add Export_UseLocalFolderYN + Export_LocalFolder +
                        //Export_ServerAddress + Export_UserName + Export_Password +
                        //Export_ServerFolder + Export_Port + Export_strTransferMode + Export_strTransferProtocol +
                        //Saving_LocalFolder

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("Export_UseLocalFolderYN");
                        loc_XmlElement_1.InnerText = "1";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(75));

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("Export_LocalFolder");
                        loc_XmlElement_1.InnerText = " ";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(76));

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("Export_ServerAddress");
                        loc_XmlElement_1.InnerText = " ";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(77));

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("Export_UserName");
                        loc_XmlElement_1.InnerText = " ";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(78));

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("Export_Password");
                        loc_XmlElement_1.InnerText = " ";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(79));

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("Export_ServerFolder");
                        loc_XmlElement_1.InnerText = " ";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(80));

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("Export_Port");
                        loc_XmlElement_1.InnerText = "21";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(81));

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("Export_strTransferMode");
                        loc_XmlElement_1.InnerText = "Active";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(82));

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("Export_strTransferProtocol");
                        loc_XmlElement_1.InnerText = "FTP";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(83));

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("Saving_LocalFolder");
                        loc_XmlElement_1.InnerText = " ";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(84));

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "1.6";

                        break;
                    case 160: //Add Export_strTransferType 

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("Export_strTransferType");
                        loc_XmlElement_1.InnerText = "1";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(85));

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "1.7";

                        break;
                    case 170: //Add UseDefaultLogoFileYN + UseDefaultBannerFileYN 

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("UseDefaultLogoFileYN");
                        loc_XmlElement_1.InnerText = "0";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(86));

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("UseDefaultBannerFileYN");
                        loc_XmlElement_1.InnerText = "0";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(87));

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "1.8";

                        break;
                    case 180: //Add Saving_AutoSaveYN

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("Saving_AutoSaveYN");
                        loc_XmlElement_1.InnerText = "0";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(88));

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "1.9";

                        break;
                    case 190: //Add dbBUP

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("dbBUP");
                        loc_XmlElement_1.InnerText = " ";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(89));

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "2.0";

                        break;
                    case 200: //Add HSP

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("HSP");
                        loc_XmlElement_1.InnerText = "0";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(90));

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "2.1";

                        break;
                    // Eight EM_ fields land at root indexes 92 to 99. EM_P defaults to 25, the
                    // first two to 0, and the rest to a single space.
                    case 210: //Add EM_RA + EM_MEM + EM_P + EM_H + EM_B + EM_S + EM_UN + EM_UP

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("EM_RA");
                        loc_XmlElement_1.InnerText = "0";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(91));

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("EM_MEM");
                        loc_XmlElement_1.InnerText = "0";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(92));

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("EM_P");
                        loc_XmlElement_1.InnerText = "25";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(93));

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("EM_H");
                        loc_XmlElement_1.InnerText = " ";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(94));

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("EM_B");
                        loc_XmlElement_1.InnerText = " ";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(95));

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("EM_S");
                        loc_XmlElement_1.InnerText = " ";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(96));

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("EM_UN");
                        loc_XmlElement_1.InnerText = " ";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(97));

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("EM_UP");
                        loc_XmlElement_1.InnerText = " ";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(98));

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "2.2";

                        break;
                    case 220: //Add UseDToolsRegYN + DToolsSkuPath

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("UseDToolsRegYN");
                        loc_XmlElement_1.InnerText = "1";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(99));

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("DToolsSkuPath");
                        loc_XmlElement_1.InnerText = " ";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(100));

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "2.3";

                        break;
                    case 230: //Add DTPF_RndLFlengthsYN

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("DTPF_RndLFlengthsYN");
                        loc_XmlElement_1.InnerText = "1";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(101));

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "2.4";

                        break;
                    case 240: //Add KeepAppOpenYN

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("KeepAppOpenYN");
                        loc_XmlElement_1.InnerText = "0";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(102));

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "2.5";

                        break;
                    case 250: //Add AssignPriceLevelPriceToRetailYN

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("AssignPriceLevelPriceToRetailYN");
                        loc_XmlElement_1.InnerText = "0";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(103));

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "2.6";

                        break;
                    case 260: //Add CustomerPriceAssignmentID

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("CustomerPriceAssignmentID");
                        loc_XmlElement_1.InnerText = "0";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(104));

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "2.7";

                        break;
                    case 270: //Add UseOseOptionsYN

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("UseOseOptionsYN");
                        loc_XmlElement_1.InnerText = "0";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(105));

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "2.8";

                        break;
                    case 280: //Add ComRate

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("ComRate");
                        loc_XmlElement_1.InnerText = "0";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(106));

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "2.9";

                        break;
                    case 290: //Add ImportPricingMethod2020

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("ImportPricingMethod2020");
                        loc_XmlElement_1.InnerText = "0";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(107));

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "3.0";

                        break;
                    // From this step on, the version text carries two decimals, 3.10 through 3.60.
                    // Numerically 3.10 equals 3.1, which rounds back to 310, so a later run
                    // resumes at the right case.
                    case 300: //Add CostMsgID

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("CostMsgID");
                        loc_XmlElement_1.InnerText = "1";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(108));

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "3.10";

                        break;
                    case 310: //Add ComBase

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("ComBase");
                        loc_XmlElement_1.InnerText = "0";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(109));

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "3.20";

                        break;
                    case 320: //Add UsePricelLevelFactorValueYN

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("UsePricelLevelFactorValueYN");
                        loc_XmlElement_1.InnerText = "0";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(110));

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "3.30";

                        break;
                    case 330: //Add UseSameExportFileNameYN, ExportFileName

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("UseSameExportFileNameYN");
                        loc_XmlElement_1.InnerText = "0";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(111));

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("ExportFileName");
                        loc_XmlElement_1.InnerText = " ";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(112));

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "3.40";

                        break;
                    // The three tax method fields default to the text use TaxN Rate and land at
                    // root indexes 114 to 116.
                    case 340: //Add Tax1Method, Tax2Method, Tax3Method

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("Tax1Method");
                        loc_XmlElement_1.InnerText = "use Tax1 Rate";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(113));

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("Tax2Method");
                        loc_XmlElement_1.InnerText = "use Tax2 Rate";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(114));

                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("Tax3Method");
                        loc_XmlElement_1.InnerText = "use Tax3 Rate";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                            loc_XmlDocO.DocumentElement.ChildNodes.Item(115));

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "3.50";

                        break;
                    // Last step: ExportFolder_ISP lands at root index 117, and the version becomes
                    // the target, 3.60.
                    case 350:
                        loc_XmlElement_1 = loc_XmlDocO.CreateElement("ExportFolder_ISP");
                        loc_XmlElement_1.InnerText = " ";
                        loc_XmlDocO.DocumentElement.InsertAfter(loc_XmlElement_1,
                          loc_XmlDocO.DocumentElement.ChildNodes.Item(116));

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "3.60";
                        break;
                }

                // Advances whether or not a case matched, so a version off the tens only counts
                // up.
                loc_i_VersionNumber += 10;
            }

            // Saves under the original name, recreating the file deleted above.
            loc_XmlDocO.Save(subFolderDataPath + "QGoptions.xml");

            // The exit value divided by 100 goes into the log; for example, 360 is logged as 3.6.
            var loc_d_FinalVersionPoint2 = loc_i_VersionNumber / 100d;

            msg = msg + "Update complete ! Options.xml updated to version: "
                + loc_d_FinalVersionPoint2;

            objLog.writeMessageToFile(msg, "Update Options File", false);
        }
        catch (Exception ex)
        {
            // The error text replaces the progress message and nothing is logged. If the delete
            // already ran, QGoptions.xml stays absent and the backup holds the data.
            msg = ex.Message + "\nErrors updating File Options.xml !";
            objMisc.displayMessage(msg, "clsUpdateXML:UXML", true, true);
        }
    }

    /// <summary>
    /// Upgrades QGreports.xml with the same sequence as the options update: backup copy, delete,
    /// load, step, save. Most steps insert into each root child named tblReportDetailOptions rather
    /// than into the root itself.
    /// </summary>
    protected void updateXML_Report(double dblCurrentXML_Version)
    {
        try
        {
            XmlElement loc_XmlElement_1;
            XmlNode loc_XmlNode;
            clsLog objLog = new clsLog();

            if (dblCurrentXML_Version <= 1)
                msg = "Updating QGreports.xml, Original version = 1.0, ";
            else
                msg = "Updating QGreports.xml, Original version = " + dblCurrentXML_Version + ", ";

            // Rounded, then checked-cast, as in the other updates; the target 2.5 becomes 250.
            double loc_d_VersionNumber = Math.Round(dblCurrentXML_Version * 100);
            var loc_i_VersionNumber = checked((int)loc_d_VersionNumber);

            double loc_d_VersionNumber_Final = Math.Round(c_CurrentSchemaVersion_Report * 100);
            var loc_i_VersionNumber_Final = checked((int)loc_d_VersionNumber_Final);

            // The backup name is built from the double as text, for example QGreports_Vrs1.5.xml,
            // and it overwrites any file with that name.
            var loc_NewFileName = "QGreports_Vrs" + dblCurrentXML_Version + ".xml";
            File.Copy(subFolderDataPath + "QGreports.xml",
                subFolderDataPath + loc_NewFileName, true);
            // The original file is absent until the Save below; all edits happen on the loaded
            // backup.
            File.Delete(subFolderDataPath + "QGreports.xml");

            var loc_XmlDocO = new XmlDocument();
            loc_XmlDocO.XmlResolver = null;
            // Set before Load so indentation does not count toward the Item indexes.
            loc_XmlDocO.PreserveWhitespace = false;
            loc_XmlDocO.Load(subFolderDataPath + loc_NewFileName);

            while (loc_i_VersionNumber < loc_i_VersionNumber_Final)
            {
                switch (loc_i_VersionNumber)
                {
                    // IncludeDToolsSummaryYN goes after child 22 of each tblReportDetailOptions,
                    // at index 23. Each later step continues one past the previous insert, ending
                    // with IncludeTotalCostYN at index 40.
                    case 100: //Add IncludeDToolsSummaryYN 

                        //Find and add field
                        loc_XmlNode = loc_XmlDocO.DocumentElement;
                        foreach (XmlNode loc_XmlNode_tbl in loc_XmlNode.ChildNodes)
                            if (loc_XmlNode_tbl.Name == "tblReportDetailOptions")
                            {
                                loc_XmlElement_1 = loc_XmlDocO.CreateElement("IncludeDToolsSummaryYN");
                                loc_XmlElement_1.InnerText = "0";
                                loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                    loc_XmlNode_tbl.ChildNodes.Item(22));
                            }

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "1.1";

                        break;

                    case 110: //Add IncludeDToolsImagesYN

                        //Find and add field
                        loc_XmlNode = loc_XmlDocO.DocumentElement;
                        foreach (XmlNode loc_XmlNode_tbl in loc_XmlNode.ChildNodes)
                            if (loc_XmlNode_tbl.Name == "tblReportDetailOptions")
                            {
                                loc_XmlElement_1 = loc_XmlDocO.CreateElement("IncludeDToolsImagesYN");
                                loc_XmlElement_1.InnerText = "0";
                                loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                    loc_XmlNode_tbl.ChildNodes.Item(23));
                            }

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "1.2";

                        break;

                    // Three fields land at indexes 25 to 27, each inserted after the one added
                    // before it. ExternalFile starts as a single space and the two signature flags
                    // as 0.
                    case 120: //Add field: ExternalFile, IncludeCustSignature, & IncludeEstSignature
                        //Find and add fields
                        loc_XmlNode = loc_XmlDocO.DocumentElement;
                        foreach (XmlNode loc_XmlNode_tbl in loc_XmlNode.ChildNodes)
                            if (loc_XmlNode_tbl.Name == "tblReportDetailOptions")
                            {
                                //Add field
                                loc_XmlElement_1 = loc_XmlDocO.CreateElement("ExternalFile");
                                loc_XmlElement_1.InnerText = " ";
                                loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                    loc_XmlNode_tbl.ChildNodes.Item(24));

                                //Add field
                                loc_XmlElement_1 = loc_XmlDocO.CreateElement("IncludeCustSignature");
                                loc_XmlElement_1.InnerText = "0";
                                loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                    loc_XmlNode_tbl.ChildNodes.Item(25));

                                //Add field
                                loc_XmlElement_1 = loc_XmlDocO.CreateElement("IncludeEstSignature");
                                loc_XmlElement_1.InnerText = "0";
                                loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                    loc_XmlNode_tbl.ChildNodes.Item(26));
                            }

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "1.3";

                        break;

                    case 130: //Add field: HideDisplayRecordsYN
                        //Find and add fields
                        loc_XmlNode = loc_XmlDocO.DocumentElement;
                        foreach (XmlNode loc_XmlNode_tbl in loc_XmlNode.ChildNodes)
                            if (loc_XmlNode_tbl.Name == "tblReportDetailOptions")
                            {
                                //Add field
                                loc_XmlElement_1 = loc_XmlDocO.CreateElement("HideDisplayRecordsYN");
                                loc_XmlElement_1.InnerText = "0";
                                loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                    loc_XmlNode_tbl.ChildNodes.Item(27));
                            }

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "1.4";

                        break;

                    case 140: //Add field: IncludeCommentsYN
                        //Find and add fields
                        loc_XmlNode = loc_XmlDocO.DocumentElement;
                        foreach (XmlNode loc_XmlNode_tbl in loc_XmlNode.ChildNodes)
                            if (loc_XmlNode_tbl.Name == "tblReportDetailOptions")
                            {
                                //Add field
                                loc_XmlElement_1 = loc_XmlDocO.CreateElement("IncludeCommentsYN");
                                loc_XmlElement_1.InnerText = "0";
                                loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                    loc_XmlNode_tbl.ChildNodes.Item(28));
                            }

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "1.5";

                        break;

                    // GroupBySortID starts at 1 and lands at index 30.
                    case 150: //Add field: GroupBySortID
                        //Find and add fields
                        loc_XmlNode = loc_XmlDocO.DocumentElement;
                        foreach (XmlNode loc_XmlNode_tbl in loc_XmlNode.ChildNodes)
                            if (loc_XmlNode_tbl.Name == "tblReportDetailOptions")
                            {
                                //Add field
                                loc_XmlElement_1 = loc_XmlDocO.CreateElement("GroupBySortID");
                                loc_XmlElement_1.InnerText = "1";
                                loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                    loc_XmlNode_tbl.ChildNodes.Item(29));
                            }

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "1.6";

                        break;

                    case 160: //Add field: UseDefaultExtFileYN
                        //Find and add fields
                        loc_XmlNode = loc_XmlDocO.DocumentElement;
                        foreach (XmlNode loc_XmlNode_tbl in loc_XmlNode.ChildNodes)
                            if (loc_XmlNode_tbl.Name == "tblReportDetailOptions")
                            {
                                //Add field
                                loc_XmlElement_1 = loc_XmlDocO.CreateElement("UseDefaultExtFileYN");
                                loc_XmlElement_1.InnerText = "0";
                                loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                    loc_XmlNode_tbl.ChildNodes.Item(30));
                            }

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "1.7";

                        break;

                    case 170: //Add field: IncludeNonListedGroupsYN
                        //Find and add fields
                        loc_XmlNode = loc_XmlDocO.DocumentElement;
                        foreach (XmlNode loc_XmlNode_tbl in loc_XmlNode.ChildNodes)
                            if (loc_XmlNode_tbl.Name == "tblReportDetailOptions")
                            {
                                //Add field
                                loc_XmlElement_1 = loc_XmlDocO.CreateElement("IncludeNonListedGroupsYN");
                                loc_XmlElement_1.InnerText = "0";
                                loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                    loc_XmlNode_tbl.ChildNodes.Item(31));
                            }

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "1.8";

                        break;

                    // Three more flags land at indexes 33 to 35 of each tblReportDetailOptions.
                    case 180: //Add field: IncludeGrandTotalYN, IncludeCustomerShipToYN & IncludeTotalWeightYN
                        //Find and add fields
                        loc_XmlNode = loc_XmlDocO.DocumentElement;
                        foreach (XmlNode loc_XmlNode_tbl in loc_XmlNode.ChildNodes)
                            if (loc_XmlNode_tbl.Name == "tblReportDetailOptions")
                            {
                                loc_XmlElement_1 = loc_XmlDocO.CreateElement("IncludeGrandTotalYN");
                                loc_XmlElement_1.InnerText = "0";
                                loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                    loc_XmlNode_tbl.ChildNodes.Item(32));

                                loc_XmlElement_1 = loc_XmlDocO.CreateElement("IncludeCustomerShipToYN");
                                loc_XmlElement_1.InnerText = "0";
                                loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                    loc_XmlNode_tbl.ChildNodes.Item(33));

                                loc_XmlElement_1 = loc_XmlDocO.CreateElement("IncludeTotalWeightYN");
                                loc_XmlElement_1.InnerText = "0";
                                loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                    loc_XmlNode_tbl.ChildNodes.Item(34));
                            }

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "1.9";

                        break;

                    case 190: //Add field: IncludeEstimateDetailsYN
                        //Find and add fields
                        loc_XmlNode = loc_XmlDocO.DocumentElement;
                        foreach (XmlNode loc_XmlNode_tbl in loc_XmlNode.ChildNodes)
                        {
                            loc_XmlElement_1 = loc_XmlDocO.CreateElement("IncludeEstimateDetailsYN");
                            loc_XmlElement_1.InnerText = "0";
                            loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                loc_XmlNode_tbl.ChildNodes.Item(35));
                        }

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "2.0";

                        break;

                    // GroupID_2ndry lands at index 37.
                    case 200: //Add field: GroupID_2ndry
                        //Find and add fields
                        loc_XmlNode = loc_XmlDocO.DocumentElement;
                        foreach (XmlNode loc_XmlNode_tbl in loc_XmlNode.ChildNodes)
                            if (loc_XmlNode_tbl.Name == "tblReportDetailOptions")
                            {
                                //Add field
                                loc_XmlElement_1 = loc_XmlDocO.CreateElement("GroupID_2ndry");
                                loc_XmlElement_1.InnerText = "0";
                                loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                    loc_XmlNode_tbl.ChildNodes.Item(36));
                            }

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "2.1";

                        break;

                    case 210: //Update version

                        loc_XmlNode = loc_XmlDocO.DocumentElement;

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "2.2";

                        break;

                    // SortByQuoteGridYN lands at index 38.
                    case 220: //Add field: SortByQuoteGridYN
                        //Find and add field
                        loc_XmlNode = loc_XmlDocO.DocumentElement;
                        foreach (XmlNode loc_XmlNode_tbl in loc_XmlNode.ChildNodes)
                            if (loc_XmlNode_tbl.Name == "tblReportDetailOptions")
                            {
                                loc_XmlElement_1 = loc_XmlDocO.CreateElement("SortByQuoteGridYN");
                                loc_XmlElement_1.InnerText = "0";
                                loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                    loc_XmlNode_tbl.ChildNodes.Item(37));
                            }

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "2.3";

                        break;

                    case 230: //Add field: Display2020CabinetsOnlyYN
                        //Find and add field
                        loc_XmlNode = loc_XmlDocO.DocumentElement;
                        foreach (XmlNode loc_XmlNode_tbl in loc_XmlNode.ChildNodes)
                            if (loc_XmlNode_tbl.Name == "tblReportDetailOptions")
                            {
                                loc_XmlElement_1 = loc_XmlDocO.CreateElement("Display2020CabinetsOnlyYN");
                                loc_XmlElement_1.InnerText = "0";
                                loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                    loc_XmlNode_tbl.ChildNodes.Item(38));
                            }

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "2.4";

                        break;

                    // Last step: IncludeTotalCostYN lands at index 40, and the version becomes the
                    // target, 2.5.
                    case 240: //Add field: IncludeTotalCostYN
                        //Find and add field
                        loc_XmlNode = loc_XmlDocO.DocumentElement;
                        foreach (XmlNode loc_XmlNode_tbl in loc_XmlNode.ChildNodes)
                            if (loc_XmlNode_tbl.Name == "tblReportDetailOptions")
                            {
                                loc_XmlElement_1 = loc_XmlDocO.CreateElement("IncludeTotalCostYN");
                                loc_XmlElement_1.InnerText = "0";
                                loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                    loc_XmlNode_tbl.ChildNodes.Item(39));
                            }

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "2.5";

                        break;
                }

                // Advances each pass, whether or not a case matched.
                loc_i_VersionNumber += 10;
            }

            // Recreates QGreports.xml from the edited document.
            loc_XmlDocO.Save(subFolderDataPath + "QGreports.xml");

            // For example, an exit value of 250 is logged as 2.5.
            double loc_d_CurrentVersion = loc_i_VersionNumber / 100d;

            msg = msg + "Update complete ! Reports.xml updated to version: "
                + loc_d_CurrentVersion;

            objLog.writeMessageToFile(msg, "Update Report", false);
        }
        catch (Exception ex)
        {
            // The error text replaces the progress message before display, and nothing is logged.
            msg = ex.Message + "\nErrors updating File Reports.xml !";
            objMisc.displayMessage(msg, "clsUpdateXML:Update Report", true, true);
        }
    }

    /// <summary>
    /// Upgrades QGeo.xml through the same backup, delete, load and save sequence, inserting into
    /// each root child named tblExportOptions. Only two steps exist: 1.0 to 1.1 and 1.1 to 1.2.
    /// </summary>
    protected void updateXML_ExportOptions(double dblCurrentXML_Version)
    {
        try
        {
            XmlElement loc_XmlElement_1;
            XmlNode loc_XmlNode;
            clsLog objLog = new clsLog();

            if (dblCurrentXML_Version <= 1)
                msg = "Updating QGeo.xml, Original version = 1.0, ";
            else
                msg = "Updating QGeo.xml, Original version = " + dblCurrentXML_Version + ", ";

            double loc_d_VersionNumber = dblCurrentXML_Version * 100;
            var loc_i_VersionNumber = checked((int)loc_d_VersionNumber);

            double loc_d_VersionNumber_Final = c_CurrentSchemaVersion_QGeo * 100;
            var loc_i_VersionNumber_Final = checked((int)loc_d_VersionNumber_Final);

            // The backup name looks like QGeo_Vrs1.1.xml. The original is deleted next and
            // recreated by the Save at the end.
            var loc_NewFileName = "QGeo_Vrs" + dblCurrentXML_Version + ".xml";
            File.Copy(subFolderDataPath + "QGeo.xml",
                subFolderDataPath + loc_NewFileName, true);
            File.Delete(subFolderDataPath + "QGeo.xml");

            var loc_XmlDocO = new XmlDocument();
            loc_XmlDocO.XmlResolver = null;
            // Set before Load so indentation does not count toward the Item indexes.
            loc_XmlDocO.PreserveWhitespace = false;
            loc_XmlDocO.Load(subFolderDataPath + loc_NewFileName);

            while (loc_i_VersionNumber < loc_i_VersionNumber_Final)
            {
                switch (loc_i_VersionNumber)
                {
                    // Three flags go after children 10 to 12 of each tblExportOptions, so they
                    // occupy indexes 11 to 13.
                    case 100: //Add GroupBySort_ListYN, DisplayGroupCommentsYN, DisplayGridOrderYN

                        //Find and add field
                        loc_XmlNode = loc_XmlDocO.DocumentElement;
                        foreach (XmlNode loc_XmlNode_tbl in loc_XmlNode.ChildNodes)
                            if (loc_XmlNode_tbl.Name == "tblExportOptions")
                            {
                                loc_XmlElement_1 = loc_XmlDocO.CreateElement("GroupBySort_ListYN");
                                loc_XmlElement_1.InnerText = "0";
                                loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                    loc_XmlNode_tbl.ChildNodes.Item(10));

                                loc_XmlElement_1 = loc_XmlDocO.CreateElement("DisplayGroupCommentsYN");
                                loc_XmlElement_1.InnerText = "0";
                                loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                    loc_XmlNode_tbl.ChildNodes.Item(11));

                                loc_XmlElement_1 = loc_XmlDocO.CreateElement("DisplayGridOrderYN");
                                loc_XmlElement_1.InnerText = "0";
                                loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                    loc_XmlNode_tbl.ChildNodes.Item(12));
                            }

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "1.1";

                        break;
                    // DisplayGroupTotalsYN lands at index 14, after DisplayGridOrderYN. This step
                    // writes the target 1.2.
                    case 110: //Add DisplayGroupTotalsYN

                        //Find and add field
                        loc_XmlNode = loc_XmlDocO.DocumentElement;
                        foreach (XmlNode loc_XmlNode_tbl in loc_XmlNode.ChildNodes)
                            if (loc_XmlNode_tbl.Name == "tblExportOptions")
                            {
                                loc_XmlElement_1 = loc_XmlDocO.CreateElement("DisplayGroupTotalsYN");
                                loc_XmlElement_1.InnerText = "0";
                                loc_XmlNode_tbl.InsertAfter(loc_XmlElement_1,
                                    loc_XmlNode_tbl.ChildNodes.Item(13));
                            }

                        loc_XmlDocO.DocumentElement.ChildNodes.Item(0).InnerXml = "1.2";

                        break;
                }

                // Advances each pass, whether or not a case matched.
                loc_i_VersionNumber += 10;
            }

            // Recreates QGeo.xml from the edited document.
            loc_XmlDocO.Save(subFolderDataPath + "QGeo.xml");

            var loc_d_CurrentVersion = loc_i_VersionNumber / 100d;
            msg = msg + "Update complete ! QGeo.xml updated to version: "
                + loc_d_CurrentVersion;

            objLog.writeMessageToFile(msg, "Update EO", false);
        }
        catch (Exception ex)
        {
            // The error replaces msg before display. The backup copy, if already made, remains in
            // the data folder.
            msg = ex.Message + "\nError updating Export Options.xml !";
            objMisc.displayMessage(msg, "clsUpdateXML:UEO", true, true);
        }
    }

    /// <summary>
    /// Returns the numeric content of the file's Version element. The result stays 0 when no such
    /// element is read, including when the file cannot be opened or parsed; errors are shown, not
    /// rethrown. FullPathIncludedYN chooses between a full path and a bare name; a bare name
    /// becomes subFolderDataPath + name + .xml, so QGreports resolves to the data folder's
    /// QGreports.xml.
    /// </summary>
    public double getXML_Version(string XML_File, bool FullPathIncludedYN)
    {
        string strFullPath = "";
        double loc_Version = 0;
        XmlTextReader oReaderV = null;
        try
        {
            var oCC = new clsCultural();

            if (FullPathIncludedYN)
                strFullPath = XML_File;
            else
                strFullPath = subFolderDataPath + XML_File + ".xml";

            // Opening and reading both happen inside the try, and the finally below closes the
            // reader on every path.
            oReaderV = new XmlTextReader(strFullPath);
            oReaderV.XmlResolver = null;

            oReaderV.WhitespaceHandling = WhitespaceHandling.None;

            // Reads to the end of the file, so the last Version element found wins.
            while (oReaderV.Read())
                if (oReaderV.NodeType == XmlNodeType.Element && oReaderV.Name == "Version")
                {
                    string loc_Txt;

                    //get text version
                    loc_Txt = oReaderV.ReadString();

                    // Converted through clsCultural; each match replaces any earlier value.
                    loc_Version = oCC.Convert_StringToDouble(loc_Txt);
                }
        }
        catch (Exception ex)
        {
            // Only shown; the caller sees just the return value, which is 0 unless a Version
            // element was read before the failure.
            objMisc.displayMessage(ex.Message, "clsUpdateXML:Version", true, true);
        }
        finally
        {
            // Runs after both success and a shown error, so the file handle is released either
            // way.
            if (oReaderV != null) oReaderV.Close();
        }

        return loc_Version;
    }

    /// <summary>
    /// Checks one file and upgrades it when it is older than its type's target. XML_FileType must
    /// be QGquote, QGoptions, QGreports or QGeo. QGquote takes a full path; the others take a bare
    /// name without .xml. Only the QGquote path sets the result: true when the file is already 3.2
    /// or the update finished without error. Every other type returns false.
    /// </summary>
    public bool ValidateXML(string XML_File, string XML_FileType)
    {
        var loc_Return = false;

        double loc_Version = 0;

        // An unrecognised type leaves the version at 0. That shows the warning below, then matches
        // no update case and returns false.
        switch (XML_FileType)
        {
            case "QGquote":
                loc_Version = getXML_Version(XML_File, true);
                break;
            case "QGoptions":
            case "QGreports":
            case "QGeo":
                loc_Version = getXML_Version(XML_File, false);
                break;
        }

        // Shown for every type. For QGquote, updateXML_QGquote reads the file again and shows its
        // own warning for the same condition.
        if (loc_Version < 1)
        {
            msg = "WARNING !\nUnable to get Version from " + XML_File + ".xml\n";
            msg = msg + "The File may be out of Date or Corrupted which may cause other problems.";
            objMisc.displayMessage(msg, "clsUpdateXML:Validate XML_File", true, true);
        }

        switch (XML_FileType)
        {
            case "QGoptions":
                // These checks compare the doubles directly; the update methods then convert both
                // sides to hundredths before stepping.
                if (loc_Version < c_CurrentSchemaVersion_Options)
                    updateXML_Options(loc_Version);
                break;
            case "QGreports":
                if (loc_Version < c_CurrentSchemaVersion_Report)
                    updateXML_Report(loc_Version);
                break;
            case "QGeo":
                if (loc_Version < c_CurrentSchemaVersion_QGeo)
                    updateXML_ExportOptions(loc_Version);
                break;

            // A quote file above 3.2 passes neither test, so it returns false without the file
            // being touched.
            case "QGquote":

                //check for correct version
                if (loc_Version == c_CurrentSchemaVersion_QGquote)
                    loc_Return = true;

                //check if old version, if so update
                if (loc_Version < c_CurrentSchemaVersion_QGquote) loc_Return = updateXML_QGquote(XML_File);

                break;
        }

        return loc_Return;
    }
}
