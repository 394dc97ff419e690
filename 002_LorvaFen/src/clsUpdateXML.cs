/*
 * Brings an options XML file up to schema version 1.8. ValidateXML reads the file's Version
 * element through GetVersionXML and accepts the file when it already equals 1.8; an older file
 * goes to UpdateXML. UpdateXML re-reads the version, copies the file to a backup, then walks the
 * version upward in steps of 0.1, each step inserting new elements at fixed child positions and
 * rewriting the version text. The migrated document is written back over the same file. Version
 * text is parsed by clsCultural, and failures are reported through clsMessaging dialogs.
 */
using System;
using System.IO;
using System.Xml;

namespace LorvaFen
{
    public class clsUpdateXML
    {
        #region Constant Declarations
        private const string MSG_TITLE = "C_UpXML";
        /// <summary>
        /// Target schema version: a file equal to it is valid, an older one is migrated, and a
        /// newer one makes ValidateXML return false.
        /// </summary>
        private const double FILE_SCHEMA_VERSION_OPTIONS = 1.8;
        #endregion
        #region Variable Declarations
        protected string msg;
        protected clsMessaging objMisc;
        #endregion

        public clsUpdateXML()
        {
            objMisc = new clsMessaging();
        }

        /// <summary>
        /// Returns true when no migration is needed or after the migrated document is saved, and
        /// false when the version is below 1.2 or any step throws.
        /// </summary>
        protected bool UpdateXML(string XML_File)
        {
            double curVersion = 0;
            XmlTextReader textReader = null;
            try
            {
                clsCultural objCulture = new clsCultural();
                textReader = new XmlTextReader(XML_File);
                // A null resolver keeps the reader from fetching external DTDs or entities
                // referenced by the file.
                textReader.XmlResolver = null;
                textReader.WhitespaceHandling = WhitespaceHandling.None;

                // Scans the whole document; if several Version elements exist, the last one read
                // sets curVersion, and a file without one leaves it at 0.
                while (textReader.Read())
                {
                    // Is this a new element?
                    if (textReader.NodeType == XmlNodeType.Element)
                    {
                        // Find the right element
                        if (textReader.Name == "Version")
                        {
                            string strWork = textReader.ReadString();
                            curVersion = objCulture.Convert_StringToDouble(strWork);
                        }
                    }
                }
                // The reader is closed before the file is copied and reopened for writing below.
                if (textReader != null)
                { textReader.Close(); }
                // Migration steps start at 1.2 (case 120), so anything older, including a missing
                // or unparsable version, is refused.
                if (curVersion < 1.2)
                {
                    msg = "WARNING !\nUnable to get Version from " + XML_File + ".xml\n";
                    msg += "The File may be out of Date or Corrupted\nrequires an updated Options (XML) File\nOperation Cancelled !";
                    objMisc.displayMessage(msg, MSG_TITLE + ":Validate " + XML_File + ".xsd", true, true);
                    return false;
                }
                // Versions are compared as integer hundredths: 1.5 becomes 150 and the target 1.8
                // becomes 180. Rounding comes before the cast because a product such as 1.3 * 100
                // need not be exactly 130 in binary floating point, and a cast of a value just
                // below it would truncate to 129.
                double setVersionFactorD = Math.Round((curVersion * 100), 0);
                int curVersionFactor = (int)setVersionFactorD;
                // Set the comparison file version to equal 
                double compFileVersion = Math.Round((FILE_SCHEMA_VERSION_OPTIONS * 100), 0);
                int compVersionFactor = (int)compFileVersion;
                if (curVersionFactor < compVersionFactor)
                {
                    // Save a backup copy of the original XML file before adding
                    // the elements (rows) for the new file version.
                    string strBackupFile = XML_File + "_v" + curVersionFactor.ToString();
                    File.Copy(XML_File, strBackupFile, true);
                    // Add the required/optional data elements to the XML file
                    XmlDocument inMemoryXMLFile = new XmlDocument();
                    inMemoryXMLFile.XmlResolver = null;
                    // One read-write stream serves both loading and saving, so the file stays open
                    // for the whole migration.
                    FileStream objFileStream = new FileStream(XML_File, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
                    inMemoryXMLFile.Load(objFileStream);
                    inMemoryXMLFile.PreserveWhitespace = false;
                    XmlNode node;
                    XmlElement elem;
                    // Each pass applies one version step, so upgrades chain: starting at 150, the
                    // loop runs cases 150, 160 and 170 and ends at 1.8. Only values on a 0.1 step
                    // hit a case; starting at 125, none of 125, 135 through 175 match, and the
                    // file is saved without changes.
                    for (int i = curVersionFactor; i < compVersionFactor; i += 10)
                    {
                        switch (i)
                        {
                            case 120:  // Revised to xsd 1.3 to incorporate v1.2 to v1.3 changes
                                // Insertions are positional, so the root's child order must match
                                // the earlier schema, with the Version element at index 0. The
                                // second new element goes after index 14, which is the element
                                // just inserted after index 13, so the two end up adjacent and in
                                // that order.
                                node = inMemoryXMLFile.DocumentElement;
                                // Add a new element to hold the web services setting
                                elem = inMemoryXMLFile.CreateElement("UseWebServicesYN");
                                elem.InnerText = "0"; // disabled by default
                                node.InsertAfter(elem, node.ChildNodes.Item(13));
                                // Add a new element for the Customer Download Folder replacing CCDir
                                elem = inMemoryXMLFile.CreateElement("Import_LocalFolder_Customers");
                                elem.InnerText = " ";
                                node.InsertAfter(elem, node.ChildNodes.Item(14));
                                // Update the File Schema Version Number
                                node = inMemoryXMLFile.DocumentElement;
                                // Each step treats the first child of the root as the version
                                // holder, so a later read of Version sees the migrated value.
                                node.ChildNodes.Item(0).InnerXml = "1.3";
                                break;
                            // This step only raises the version number; no elements change between
                            // 1.3 and 1.4.
                            case 130:  // Revised to xsd 1.4 to incorporate v1.3 to v1.4 changes
                                node = inMemoryXMLFile.DocumentElement;
                                // Update the File Schema Version Number
                                node.ChildNodes.Item(0).InnerXml = "1.4";
                                break;
                            case 140:  // Revised to xsd 1.5 to incorporate v1.4 to v1.5 changes
                                node = inMemoryXMLFile.DocumentElement;
                                // Add a new element to hold the SQL Server Name
                                elem = inMemoryXMLFile.CreateElement("SQLSN");
                                elem.InnerText = " ";
                                node.InsertAfter(elem, node.ChildNodes.Item(15));
                                elem = inMemoryXMLFile.CreateElement("SQLSP");
                                elem.InnerText = " ";
                                // SQLSP goes after index 16, which is the SQLSN inserted just
                                // above, so the pair stays together.
                                node.InsertAfter(elem, node.ChildNodes.Item(16));
                                // Update the File Schema Version Number
                                node = inMemoryXMLFile.DocumentElement;
                                node.ChildNodes.Item(0).InnerXml = "1.5";
                                break;
                            case 150:  // Revised to xsd 1.6 to incorporate v1.5 to v1.6 changes
                                node = inMemoryXMLFile.DocumentElement;
                                // Add a new element for the Server's Customer Download File Path\Filename
                                elem = inMemoryXMLFile.CreateElement("Import_ServerFolder_Customer");
                                elem.InnerText = " ";
                                node.InsertAfter(elem, node.ChildNodes.Item(17));
                                // Update the File Schema Version Number
                                node = inMemoryXMLFile.DocumentElement;
                                node.ChildNodes.Item(0).InnerXml = "1.6";
                                break;
                            case 160:  // Revised to xsd 1.7 to incorporate v1.6 to v1.7 changes
                                node = inMemoryXMLFile.DocumentElement;
                                // Add new elements to support Sales Order Uploading
                                elem = inMemoryXMLFile.CreateElement("SO_EnableYN");
                                elem.InnerText = "0";
                                // The three sales-order elements chain at indexes 18, 19 and 20,
                                // each placed after the one inserted before it.
                                node.InsertAfter(elem, node.ChildNodes.Item(18));
                                elem = inMemoryXMLFile.CreateElement("SO_FilterOption");
                                elem.InnerText = " ";
                                node.InsertAfter(elem, node.ChildNodes.Item(19));
                                elem = inMemoryXMLFile.CreateElement("SO_FilterOptionValue");
                                elem.InnerText = " ";
                                node.InsertAfter(elem, node.ChildNodes.Item(20));
                                // Update the File Schema Version Number
                                node = inMemoryXMLFile.DocumentElement;
                                node.ChildNodes.Item(0).InnerXml = "1.7";
                                break;
                            case 170:
                                // Add new elements to the XML file to save Licensed information in the xml file
                                node = inMemoryXMLFile.DocumentElement;
                                // This step works one level down: every root child named
                                // tblAppDetails gets URL after its own child at index 8, then LN
                                // after the new URL, then LP after the new LN.
                                foreach (XmlNode childNode in node.ChildNodes)
                                {
                                    if (childNode.Name == "tblAppDetails")
                                    {
                                        elem = inMemoryXMLFile.CreateElement("URL");
                                        elem.InnerText = " ";
                                        childNode.InsertAfter(elem, childNode.ChildNodes.Item(8));
                                        elem = inMemoryXMLFile.CreateElement("LN");
                                        elem.InnerText = " ";
                                        childNode.InsertAfter(elem, childNode.ChildNodes.Item(9));
                                        elem = inMemoryXMLFile.CreateElement("LP");
                                        elem.InnerText = " ";
                                        childNode.InsertAfter(elem, childNode.ChildNodes.Item(10));
                                    }
                                }
                                // Update the File Schema Version Number
                                node = inMemoryXMLFile.DocumentElement;
                                node.ChildNodes.Item(0).InnerXml = "1.8";
                                break;
                        }
                    }
                    // Rewinding and truncating before saving replaces the old content entirely;
                    // without SetLength(0), a shorter document would leave trailing bytes of the
                    // old file behind it.
                    objFileStream.Seek(0, SeekOrigin.Begin);
                    objFileStream.SetLength(0);
                    inMemoryXMLFile.Save(objFileStream);
                    if (objFileStream != null)
                    { objFileStream.Close(); }
                }
                return true;
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "UpTakeoff", true, true);
                return false;
            }
        }
        /// <summary>
        /// Returns the parsed Version text, 0 when no Version element exists, or 0 after a dialog
        /// when the file cannot be read; the finally block closes the reader in every case.
        /// </summary>
        public double GetVersionXML(string XML_File, bool FullPathIncludedYN)
        {
            double XMLFileVer = 0;
            XmlTextReader textReader = null;
            try
            {
                clsCultural objCulture = new clsCultural();
                textReader = new XmlTextReader(XML_File);
                textReader.XmlResolver = null;
                textReader.WhitespaceHandling = WhitespaceHandling.None;

                while (textReader.Read())
                {
                    // Move around the node tree
                    if (textReader.NodeType == XmlNodeType.Element)
                    {
                        // Find the correct node
                        if (textReader.Name == "Version")
                        {
                            string strWork = textReader.ReadString();
                            XMLFileVer = objCulture.Convert_StringToDouble(strWork);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, MSG_TITLE + ":Version", true, true);
            }
            finally
            {
                if (textReader != null)
                { textReader.Close(); }
            }
            return XMLFileVer;
        }
        /// <summary>
        /// Callers get true only when the file is already at 1.8 or was migrated successfully.
        /// </summary>
        public bool ValidateXML(string XML_File)
        {
            bool valid = false;
            double xmlFileVersion = 0;
            xmlFileVersion = GetVersionXML(XML_File, true);
            // A version below 1 gives a warning here, yet the file still goes on to UpdateXML,
            // whose under-1.2 check reports it again and returns false.
            if (xmlFileVersion < 1)
            {
                msg = "WARNING !\nUnable to get Version from " + XML_File + ".xml\n";
                msg += "The File may be out of Date or Corrupted which may cause other problems.";
                objMisc.displayMessage(msg, MSG_TITLE + ":Validate XML File", true, true);
            }
            // A version above 1.8 matches neither branch, so valid stays false and no message is
            // shown.
            if (xmlFileVersion == FILE_SCHEMA_VERSION_OPTIONS)
            {
                valid = true;
            }
            else if (xmlFileVersion < FILE_SCHEMA_VERSION_OPTIONS)
            {
                valid = UpdateXML(XML_File);
            }
            return valid;
        }
    }
}
