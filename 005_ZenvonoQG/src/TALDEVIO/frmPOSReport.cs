/*
 * Declares a Windows Forms form whose layout and print state sits in private fields, with only
 * ExportAttachment public, plus two plain data classes made of read/write properties. ReportRow
 * pairs a field name and text with a show flag and an index. Reportfield carries a code,
 * description, name, type, index and width, and is set up for XML serialization. The three types
 * share no state and do not call each other. Every property just reads or writes its own backing
 * field with no checks, so null strings and any int value pass through unchanged.
 */
using ZENVONO;
using System.Data;
using System.Data.OleDb;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml.Serialization;
namespace TALDEVIO
{
    /// <summary>
    /// Not declared partial, so these fields are its whole own state; being private, they can be
    /// read or written only by code in this class, and ExportAttachment is the one member outside
    /// code can reach beyond what Form provides.
    /// </summary>
    public class frmPOSLayout : Form
    {
        private int _EMailAttachment;

        private int _ExportAttachment;

        private DataTable _Material;

        private DataTable _Misc;

        private DataTable _Option;

        private DataTable _SO;

        private bool _bModified;

        private bool _bPrinterSupportsColor;

        private string _cPOSName;

        private string _cPrintType;

        private int _nHookState;

        private int _nPOSCode;

        private decimal _nPageLeft;

        private decimal _nPageTop;

        private decimal _nWidth;

        private int _nCurrentPage;

        private int _nPagesCount;

        private int _nPagesPrint;

        private int _nMaxPage;

        private bool _bPageNumber;

        private bool _bPageFooter;

        private bool _bPreview;

        private bool _bPrintHeader;

        private bool _useQuoteOptions;

        private bool _keepAppOpen;

        private object _posHeaderThick;

        private object _posFooterThick;

        private OleDbConnection _myConnection;

        private string strPlanView;

        private string strElevView;

        private string strGambView;

        private string DemoAlertMessage;

        private string cPos;

        private string cPlanTitle;

        private string cTitleElev;

        private string cTitleGamb;

        private string _imgBGFile;

        /// <summary>
        /// Straight pass-through to _ExportAttachment with no range check; it reads 0 until
        /// something assigns it.
        /// </summary>
        public int ExportAttachment
        {
            get
            {
                return this._ExportAttachment;
            }
            set
            {
                this._ExportAttachment = value;
            }
        }
    }
    /// <summary>
    /// On a new instance cShow is false, cField and cText are null and nIndex is 0; nothing here
    /// keeps indexes unique or in range.
    /// </summary>
    public class ReportRow
    {
        private string _cField;

        private bool _cShow;

        private string _cText;

        private int _nIndex;

        public string cField
        {
            get
            {
                return this._cField;
            }
            set
            {
                this._cField = value;
            }
        }

        public bool cShow
        {
            get
            {
                return this._cShow;
            }
            set
            {
                this._cShow = value;
            }
        }

        public string cText
        {
            get
            {
                return this._cText;
            }
            set
            {
                this._cText = value;
            }
        }

        public int nIndex
        {
            get
            {
                return this._nIndex;
            }
            set
            {
                this._nIndex = value;
            }
        }
    }
    /// <summary>
    /// XmlSerializer names the root element Report instead of the class name; it relies on the
    /// implicit public parameterless constructor and on the public get/set pairs below, each
    /// written as a child element named after its property, while the private backing fields are
    /// skipped.
    /// </summary>
    [XmlRoot("Report")]
    public class Reportfield
    {
        private string _cCode;

        private string _cDescription;

        private string _cName;

        private string _cType;

        private int _nIndex;

        private int _nWidth;

        public string cCode
        {
            get
            {
                return this._cCode;
            }
            set
            {
                this._cCode = value;
            }
        }

        public string cDescription
        {
            get
            {
                return this._cDescription;
            }
            set
            {
                this._cDescription = value;
            }
        }

        public string cName
        {
            get
            {
                return this._cName;
            }
            set
            {
                this._cName = value;
            }
        }

        public string cType
        {
            get
            {
                return this._cType;
            }
            set
            {
                this._cType = value;
            }
        }

        public int nIndex
        {
            get
            {
                return this._nIndex;
            }
            set
            {
                this._nIndex = value;
            }
        }

        /// <summary>
        /// Stored as given, so zero or negative widths are kept unchanged.
        /// </summary>
        public int nWidth
        {
            get
            {
                return this._nWidth;
            }
            set
            {
                this._nWidth = value;
            }
        }
    }
}
