/*
 * Entry interface: add buildings to a document, then export it to a file with flags for pretty XML
 * and encryption.
 */
using System;
using System.Runtime.InteropServices;

namespace MXFLibraryWrapper
{
    [Guid("95FB1061-A785-4394-AFBE-69E96320A28A")]
    public interface I_MXFDocument
    {
        void export_file(string _file_path, bool _pretty_xml, bool _encrypt);
        void add_building(out I_MXFBuilding _building);
    };
}
