/*
 * Owns the root MXF document: buildings are added through it and the whole tree is written out
 * with export_file.
 */
using System;
using RenviNix.MXF;
using System.Runtime.InteropServices;

namespace MXFLibraryWrapper
{
    [Guid("D24B7BA0-8786-49c0-8FD7-73984AD4DAAF")]
    public class MXFDocument : I_MXFDocument
    {
        #region Private Member Variables

        private Document document_;

        #endregion


        #region Constructors, Destructors, Operators

        public MXFDocument()
        {
            document_ = MXFFactory.CreateDocument();
        }

        #endregion


        #region I_MXFDocument Members

        public void export_file(string _file_path, bool _pretty_xml, bool _encrypt)
        {
            // Writes whatever has been added so far, so buildings, walls and surfaces must be
            // filled in before this call to appear in the file; the two flags go straight to the
            // writer.
            MXFFactory.WriteDocumentToFile(_file_path, document_, _pretty_xml, _encrypt);
        }

        public void add_building(out I_MXFBuilding _building)
        {
            _building = new MXFBuilding(document_);
        }

        #endregion
    }
}
