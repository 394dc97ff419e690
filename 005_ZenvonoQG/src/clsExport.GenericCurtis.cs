using System;

namespace Zenvono.QG
{
    public partial class clsExport
    {
        /// <summary>
        /// Curtis export: the generic H-01/D-01/C-01 comma layout of ExportToGeneric, written
        /// to strFileName + ".txt".
        /// </summary>
        private bool ExportToGeneric_Curtis(string strDestinationFolder, string strFileName)
        {
            return ExportToGeneric(strDestinationFolder, strFileName, ".txt");
        }
    }
}
