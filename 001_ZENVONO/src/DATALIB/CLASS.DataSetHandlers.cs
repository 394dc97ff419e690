/*
 * Static helpers that read XML files into a new DataSet, in some overloads reading an .xsd schema
 * first so the data fills defined tables rather than an inferred structure. Each overload creates
 * its DataSet before trying to read, so the caller always gets a DataSet back, empty or partly
 * filled when a file is missing or reading fails. A missing data file is reported in a message
 * box. Exceptions are either passed to clsErrorHandler.AddErrorItem or caught and dropped,
 * depending on the overload. Every reader has XmlResolver set to null, so external DTDs and
 * entities are not fetched.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;



namespace ZENVONO.DATALIB
{
    public class clsDataSetHandlers
    {
       public clsDataSetHandlers(){}
        
       /// <summary>
       /// Reads the data only, and the caller's XmlReadMode decides how structure is handled; e.g.
       /// InferSchema builds tables from the elements, while IgnoreSchema on this new, table-less
       /// DataSet reads nothing.
       /// </summary>
       public static DataSet LoadDataSetFromFile(string strFilePath, System.Data.XmlReadMode xmlrm)
       {
           DataSet objDS = new DataSet();
           try
           {
               XmlTextReader xtrDR = new XmlTextReader(strFilePath);
               xtrDR.XmlResolver = null;
               objDS.ReadXml(xtrDR, xmlrm);
               xtrDR.Close();
           }
           catch (Exception ex) { clsErrorHandler.AddErrorItem(ex); }

           return objDS;
       }

        /// <summary>
        /// Reads the schema, then the data. A null or empty schema path falls back to the data path
        /// with ".xml" replaced by ".xsd", e.g. C:\Data\Prices.xml gives C:\Data\Prices.xsd; the
        /// replacement is case-sensitive and applies to every occurrence.
        /// </summary>
        public static DataSet LoadDataSetFromFile(string strDataFilePath, string strSchemaFilePath)
        {
            DataSet objDS = new DataSet();
            try
            {
                XmlTextReader xtrDR = null; 
                // The | operator evaluates both comparisons; comparing a null string with ==
                // returns false rather than throwing.
                if ((strSchemaFilePath == null) | (strSchemaFilePath == ""))
                {
                    xtrDR = new XmlTextReader(strDataFilePath.Replace(".xml", ".xsd"));
                }
                else
                {
                    xtrDR = new XmlTextReader(strSchemaFilePath);
                }
                xtrDR.XmlResolver = null;
                
                // The schema has to be read before ReadXml so that the data loads into the defined
                // tables instead of an inferred structure.
                objDS.ReadXmlSchema(xtrDR);
                xtrDR.Close();

                XmlTextReader dtrDR = new XmlTextReader(strDataFilePath);
                dtrDR.XmlResolver = null;
                objDS.ReadXml(dtrDR);
                dtrDR.Close();
            }
            catch (Exception ex) { clsErrorHandler.AddErrorItem(ex); }

          return objDS;
       }

        /// <summary>
        /// Always derives the schema path from the data path and checks only that the data file
        /// exists; any exception, including one from a missing .xsd, is caught and discarded
        /// without being reported.
        /// </summary>
        public static DataSet LoadXMLToDataSet(string strDataPath)
       {
           DataSet dataBlock = new DataSet();
           try
           {

               if (System.IO.File.Exists(strDataPath))
               {
                   System.Xml.XmlTextReader reader = new XmlTextReader(strDataPath.Replace(".xml", ".xsd"));
                   reader.XmlResolver = null;
                   dataBlock.ReadXmlSchema(reader);
                   reader.Close();

                   XmlTextReader reader2 = new XmlTextReader(strDataPath);
                   reader2.XmlResolver = null;
                   dataBlock.ReadXml(reader2);
                   reader2.Close();
               }
               else
               {
                   // The message is a heading line and the missing path, followed by three blank
                   // lines.
                   string strMessage = "";
                   strMessage = strMessage + "Data File cannot be found:" + "\n";
                   strMessage = strMessage + strDataPath + "\n";
                   strMessage = strMessage + "" + "\n";
                   strMessage = strMessage + "" + "\n";
                   strMessage = strMessage + "" + "\n";

                   System.Windows.Forms.MessageBox.Show(strMessage);
               }

           }
           catch (Exception ex) {}
           

           return dataBlock;
       }

        /// <summary>
        /// UseSchema decides whether a schema is read at all. A missing schema file only shows a
        /// message box, after which the data is still read and its structure inferred.
        /// </summary>
        public static DataSet LoadXMLToDataSet(string strDataPath, string strSchemaPath, bool UseSchema)
       {

           DataSet dataBlock = new DataSet();

           if (string.IsNullOrEmpty(strSchemaPath))
           {
               //Derive the schema path from the data path if user does not specify it and
               //UseSchema is true
               if (UseSchema)
               {
                   // Derived only when no schema path was given; with UseSchema false, any schema
                   // path is ignored.
                   strSchemaPath = strDataPath.Replace(".xml", ".xsd");
                   
               }
           }


           try
           {

               if (System.IO.File.Exists(strDataPath))
               {
                   if (UseSchema)
                   {
                       //LOAD THE SCHEMA
                       if (System.IO.File.Exists(strSchemaPath))
                       {
                           System.Xml.XmlTextReader reader = new XmlTextReader(strSchemaPath);
                           reader.XmlResolver = null;
                           dataBlock.ReadXmlSchema(reader);
                           reader.Close();
                       }
                       else
                       {
                           System.Windows.Forms.MessageBox.Show("Detail Report cannot find corresponding Schema file.", "XML Parsing Error:clsDetailDataHandler:207");
                       }
                   
                   }
                   
                   //LOAD THE DATA   

                   XmlTextReader reader2 = new XmlTextReader(strDataPath);
                   reader2.XmlResolver = null;
                   dataBlock.ReadXml(reader2);
                   reader2.Close();
               }
               else
               {
                   string strMessage = "";
                   strMessage = strMessage + "Data File cannot be found:" + "\n";
                   strMessage = strMessage + strDataPath + "\n";
                   strMessage = strMessage + "" + "\n";
                   strMessage = strMessage + "" + "\n";
                   strMessage = strMessage + "" + "\n";

                   System.Windows.Forms.MessageBox.Show(strMessage);
               }

           }
           catch (Exception ex) { }


           return dataBlock;
       }

        /// <summary>
        /// Like the first LoadDataSetFromFile, but it checks that the file exists first and shows a
        /// message box instead of reading when it does not.
        /// </summary>
        public static DataSet LoadXMLToDataSet(string strDataPath, System.Data.XmlReadMode xmlreadmode)
       {
           DataSet dataBlock = new DataSet();
           try
           {

               if (System.IO.File.Exists(strDataPath))
               {
                   XmlTextReader reader2 = new XmlTextReader(strDataPath);
                   reader2.XmlResolver = null;
                   
                   dataBlock.ReadXml(reader2, xmlreadmode);
                   reader2.Close();
               }
               else
               {
                   string strMessage = "";
                   strMessage = strMessage + "Data File cannot be found:" + "\n";
                   strMessage = strMessage + strDataPath + "\n";
                   strMessage = strMessage + "" + "\n";
                   strMessage = strMessage + "" + "\n";
                   strMessage = strMessage + "" + "\n";

                   System.Windows.Forms.MessageBox.Show(strMessage);
               }

           }
           catch (Exception ex) { clsErrorHandler.AddErrorItem(ex); }


           return dataBlock;
       }


    }
}
