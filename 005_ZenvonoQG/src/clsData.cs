/*
 * Keeps a large set of configuration values for the application as one serializable object:
 * required sold-to and product fields, when to verify, three tax slots, export transfer settings,
 * mail settings, company details and section passwords. Each public property reads and writes one
 * backing field with no checks, conversion or side effects, so the value set is exactly what the
 * next get returns. Both constructors create the helper, call SetPaths, set the two DTools path
 * fields, create the DataSet and the list, and then call createDsTables, clearMembers and
 * populateMembers in that order. dsData is the only instance field kept out of serialization.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace Zenvono.QG
{
	/// <summary>
	/// DATA CLASS DEFINITION AND PROPERTIES.
	/// </summary>
	[Serializable()]
	public partial class clsData
	{
		/// <summary>
		/// Because these are const, they belong to the type and serialization never writes them.
		/// Code that reads them gets the value fixed at build time, so changing one means
		/// rebuilding that code.
		/// </summary>
		[NonSerialized()]
		private const string MSG_TITLE = "Data";
		[NonSerialized()]
		private const double FILE_SCHEMA_VERSION = 3.6;
		[NonSerialized()]
		private const double FILE_SCHEMA_VERSION_PRODUCT = 1.1;
		[NonSerialized()]
		private const double QGIS_FILE_SCHEMA_VERSION = 1.5;
		[NonSerialized()]
		private const double MFG_CATEGORY_CPHASE_FILE_SCHEMA_VERSION = 1;

		/// <summary>
		/// The runtime sets these flags to false before any constructor step runs. They are
		/// protected, so a derived class can change them directly and skip the matching property.
		/// </summary>
		protected bool m_UsePricelLevelFactorValueYN;
		protected bool m_KeepAppOpenYN;
		/// <summary>
		/// Each Mandatory... flag backs the OptionMandatory... property that has the same name with
		/// the Option prefix added.
		/// </summary>
		protected bool MandatorySoldToCustIDYN;
		protected bool MandatorySoldToCNameYN;
		protected bool MandatorySoldToFNameYN;
		protected bool MandatorySoldToLNameYN;
		protected bool MandatorySoldToAddressYN;
		protected bool MandatorySoldToCityYN;
		protected bool MandatorySoldToStateYN;
		protected bool MandatorySoldToCountryYN;
		protected bool MandatorySoldToZipYN;
		protected bool MandatorySoldToPhoneYN;
		protected bool MandatorySoldToFaxYN;
		protected bool MandatorySoldToEmailYN;
		protected bool MandatorySoldToPOYN;
		protected bool MandatoryQuoteValidationValueYN;
		protected bool MandatoryEstimatorNotesYN;
		protected bool MandatoryEstimatorNameYN;
		/// <summary>
		/// There is one general flag and one flag each for save, export and report. They are
		/// separate fields, so setting the general flag leaves the other three as they were.
		/// </summary>
		protected bool VerifyCustInfoYN;
		protected bool VerifyCustInfoOnSaveYN;
		protected bool VerifyCustInfoOnExportYN;
		protected bool VerifyCustInfoOnReportYN;
		protected bool VerifyProductInfoYN;
		protected bool VerifyProductInfoOnSaveYN;
		protected bool VerifyProductInfoOnExportYN;
		protected bool VerifyProductInfoOnReportYN;
		protected bool MandatoryProductSkuYN;
		protected bool DeleteProductSkuYN;
		protected bool MandatoryProductNameYN;
		protected bool MandatoryProductCostYN;
		protected bool MandatoryProductQtyYN;
		protected bool MandatoryProductRetailYN;
		protected bool MandatoryProductTotalYN;
		protected bool DisplayProductValidationMsgYN;
		protected bool CancelActionYN;
		protected bool EnableTypeAheadYN;
		protected bool DisplayExportFilterGroupOptionsYN;
		protected bool PassZeroPricingOnPriceUpdateYN;
		protected bool UpdatePricesOnlyYN;
		protected bool EditCostColumnYN;
		protected bool DefaultRateTypeMarginYN;

		/// <summary>
		/// No property here limits these ints, so any value, negative ones included, is stored as
		/// given. They start at 0.
		/// </summary>
		protected int iStockItemSearchSelectionMethod;
		protected int m_iCostMsgID;

		/// <summary>
		/// The setters store rates and the discount unchanged. Nothing here checks that a value is
		/// in a range or not negative.
		/// </summary>
		protected double dblGrandTotalAdjustmentRate;
		protected double dblDefaultMarginRate;
		protected double dblDefaultMarkupRate;
		protected double m_dblCostDiscount;

		/// <summary>
		/// Strings start as null, not empty, so a get that runs before any assignment returns null.
		/// </summary>
		protected string strDefaultState;
		protected string strDefaultCountry;

		protected bool m_AssignPriceLevelPriceToRetailYN;
		protected bool m_ImportCommentRecordsYN;
		protected bool m_ImportNonAssignedCategoriesYN;
		protected bool m_ImportNonAssignedCPhasesYN;
		protected bool m_ImportNonAssignedMfgsYN;
		protected bool m_RunExportExternalProgramYN;

		protected string m_strExportExternalProgram;
		protected string m_strDefaultPOS;
		/// <summary>
		/// The dbBUP property exposes this field without its m_str prefix.
		/// </summary>
		protected string m_strdbBUP;

		/// <summary>
		/// These are private, unlike most fields here, so a derived class must use Commission and
		/// CommissionBase.
		/// </summary>
		private double m_dblCommission;
		private double m_dblCommissionBase;

		protected bool m_HideSensitivePricesYN;

		/// <summary>
		/// The three tax slots run in parallel. Slot n is spread over strTaxnName, dblTaxnRate,
		/// ApplyTaxnRateYN and m_strTaxnMethod, and nothing here ties them together. Keeping a slot
		/// consistent is up to the callers.
		/// </summary>
		protected string strTax1Name;
		protected string strTax2Name;
		protected string strTax3Name;

		protected double dblTax1Rate;
		protected double dblTax2Rate;
		protected double dblTax3Rate;

		protected bool ApplyTax1RateYN;
		protected bool ApplyTax2RateYN;
		protected bool ApplyTax3RateYN;

		/// <summary>
		/// These are private and reached through strTax1Method to strTax3Method, which reuse the
		/// field names without the m_ prefix.
		/// </summary>
		private string m_strTax1Method;
		private string m_strTax2Method;
		private string m_strTax3Method;

		protected bool m_UseDToolsRegistryYN;

		/// <summary>
		/// Both constructors set this path: the parameterless one sets it to an empty string and
		/// the other to its second argument. The strDToolsSkuFilePath property can replace it
		/// later.
		/// </summary>
		protected string m_strDToolsSkuFilePath;

		protected bool m_RequiresAuthenticationYN;
		protected bool m_ModifyEMailYN;

		/// <summary>
		/// The mail port starts at 0 and has no range check. The host, user, password, subject and
		/// body strings start as null.
		/// </summary>
		protected int m_iPort;

		protected string m_strHost;
		protected string m_strUserName;
		protected string m_strUserPassword;
		protected string m_strEMailSubject;
		protected string m_strEMailBody;

		protected bool m_Saving_AutoSaveYN;
		protected bool m_UseSameExportFileNameYN;
		protected bool m_Export_UseLocalFolderYN;

		/// <summary>
		/// The export port starts at 0 and no range is enforced. Every export string starts as null
		/// until it is assigned.
		/// </summary>
		protected int m_Export_iServerPort;

		protected string m_Export_strLocalFolder;
		protected string m_Export_strServerAddress;
		protected string m_Export_strUserName;
		protected string m_Export_strPassword;
		protected string m_Export_strServerFolder;
		protected string m_Export_strTransferMode;
		protected string m_Export_strTransferProtocol;
		protected string m_Export_strTransferType;
		protected string m_Saving_strLocalFolder;
		protected string m_strExportFileName;
		protected string m_strExportFolder_ISP;

		protected bool m_UseDefaultLogoFileYN;
		protected bool m_UseDefaultBannerFileYN;
		protected string strCompanyName;
		protected string strCompanyAddress;
		protected string strCompanyCity;
		protected string strCompanyState;
		protected string strCompanyZip;
		protected string strCompanyCountry;
		protected string strCompanyPhone;
		protected string strCompanyFax;
		protected string strCompanyEmail;
		protected string strCompanyWebsite;
		protected string strCompanyContactName;
		protected string strCompanyLogoFileName;
		protected string strCompanyBannerFileName;
		protected string strCompanyDisclaimerFileName;

		/// <summary>
		/// Each protection flag pairs with the password string of the same section below. The two
		/// are stored separately, so setting a flag neither needs nor changes its string.
		/// </summary>
		protected bool m_PswrdProtect_MasterYN;
		protected bool m_PswrdProtect_OptionsYN;
		protected bool m_PswrdProtect_MappingYN;
		protected bool m_PswrdProtect_GroupsYN;
		protected bool m_PswrdProtect_ReportDesignerYN;
		
		protected string m_strPswrd_Master;
		protected string m_strPswrd_Options;
		protected string m_strPswrd_Mapping;
		protected string m_strPswrd_Groups;
		protected string m_strPswrd_ReportDesigner;

		protected int m_iCustomerPriceAssignmentID;

		protected bool m_RndLFlengthsYN;
		protected bool m_AddOrderCommentsYN;
		protected bool m_UseOseOptionsYN;

		protected int m_iImportPricingMethod2020;

		protected string m_strDToolsSortOrder;

		/// <summary>
		/// These private working fields have no property, so only code in this class reads them.
		/// They are instance fields without NonSerialized, so serialization includes them with the
		/// settings.
		/// </summary>
		private string strSort;
		private string strExpr;
		private string strSQL;
		private string msg;
		private string ModificationDate;
		/// <summary>
		/// Holds the first constructor argument, or an empty string from the parameterless
		/// constructor.
		/// </summary>
		private string m_strSrcAppPath_DTools;
		private string m_strPath_Data;
		private DataRow[] foundRows;

		/// <summary>
		/// A new list is created in each constructor. It is a non-generic ArrayList, so items come
		/// back as object and must be cast.
		/// </summary>
		private System.Collections.ArrayList objAL_DToolsNewMappedRecords;
		/// <summary>
		/// Both constructors create this before SetPaths runs, so any use of it during that call
		/// finds an instance.
		/// </summary>
		private Misc classMisc;

		/// <summary>
		/// The runtime's formatter serialization skips this field and runs no constructor when it
		/// rebuilds the object, so after deserialization dsData is null. The field is public, so
		/// callers can also replace it.
		/// </summary>
		[NonSerialized()]
		public DataSet dsData;
		
		/// <summary>
		/// Builds an instance whose two DTools path fields are empty strings, then follows the same
		/// set-up sequence as the two-argument constructor.
		/// </summary>
		public clsData()
		{
			classMisc = new Misc();
			// SetPaths runs after classMisc is assigned and before dsData exists.
			SetPaths();

			m_strSrcAppPath_DTools = "";
			m_strDToolsSkuFilePath = "";
			// A fresh, empty DataSet is created for each instance, so two instances never share
			// tables.
			dsData = new DataSet();

			objAL_DToolsNewMappedRecords = new System.Collections.ArrayList();

			// These three calls come after every assignment above. Anything they read from those
			// fields sees the values just set.
			createDsTables();
			clearMembers();
			populateMembers();
		}

		/// <summary>
		/// Same sequence as the parameterless constructor, except for the two path fields. Both
		/// arguments are stored without checks, so a null argument leaves null in the field instead
		/// of an empty string.
		/// </summary>
		public clsData(string strParameter7, string strParameter8)
		{
			classMisc = new Misc();
			SetPaths();
			
			m_strSrcAppPath_DTools = strParameter7;
			m_strDToolsSkuFilePath = strParameter8;
			dsData = new DataSet();

			objAL_DToolsNewMappedRecords = new System.Collections.ArrayList();

			// The order of these three calls is the same as in the parameterless constructor. Keep
			// the two constructors in step when changing either one.
			createDsTables();
			clearMembers();
			populateMembers();
		}

		/// <summary>
		/// Setting this flag does not touch strCompanyLogoFileName, which CompanyLogo holds.
		/// </summary>
		public bool UseDefaultLogoFileYN
		{
			get
			{
				return m_UseDefaultLogoFileYN;
			}
			set
			{
				m_UseDefaultLogoFileYN = value;
			}
		}
		
		/// <summary>
		/// The property name is plural (Values), but the field it backs,
		/// m_UsePricelLevelFactorValueYN, is singular. Search by the field name when tracing where
		/// it is used.
		/// </summary>
		public bool OptionUsePricelLevelFactorValuesYN
		{
			get
			{
				return m_UsePricelLevelFactorValueYN; 
			}
			set
			{
				m_UsePricelLevelFactorValueYN = value; 
			}
		}
		/// <summary>
		/// This flag is independent of strCompanyBannerFileName, which CompanyBanner holds.
		/// </summary>
		public bool UseDefaultBannerFileYN
		{
			get
			{
				return m_UseDefaultBannerFileYN;
			}
			set
			{
				m_UseDefaultBannerFileYN = value;
			}
		}

		public bool AddOrderCommentsYN
		{
			get
			{
				return m_AddOrderCommentsYN;
			}
			set
			{
				m_AddOrderCommentsYN = value;
			}
		}

		public bool UseOseOptionsYN
		{
			get
			{
				return m_UseOseOptionsYN;
			}
			set
			{
				m_UseOseOptionsYN = value;
			}
		}

		public bool RndLFlengthsYN
		{
			get
			{
				return m_RndLFlengthsYN;
			}
			set
			{
				m_RndLFlengthsYN = value;
			}
		}

		/// <summary>
		/// These OptionMandatory... accessors only store a flag. Nothing in them checks any sold-to
		/// data.
		/// </summary>
		public bool OptionMandatorySoldToCNameYN
		{
			get
			{
				return MandatorySoldToCNameYN;
			}
			set
			{
				MandatorySoldToCNameYN = value;
			}
		}

		public bool OptionMandatorySoldToFNameYN
		{
			get
			{
				return MandatorySoldToFNameYN;
			}
			set
			{
				MandatorySoldToFNameYN = value;
			}
		}

		public bool OptionMandatorySoldToLNameYN
		{
			get
			{
				return MandatorySoldToLNameYN;
			}
			set
			{
				MandatorySoldToLNameYN = value;
			}
		}

		public bool OptionMandatorySoldToAddressYN
		{
			get
			{
				return MandatorySoldToAddressYN;
			}
			set
			{
				MandatorySoldToAddressYN = value;
			}
		}

		public bool OptionMandatorySoldToCityYN
		{
			get
			{
				return MandatorySoldToCityYN;
			}
			set
			{
				MandatorySoldToCityYN = value;
			}
		}

		public bool OptionMandatorySoldToStateYN
		{
			get
			{
				return MandatorySoldToStateYN;
			}
			set
			{
				MandatorySoldToStateYN = value;
			}
		}

		public bool OptionMandatorySoldToZipYN
		{
			get
			{
				return MandatorySoldToZipYN;
			}
			set
			{
				MandatorySoldToZipYN = value;
			}
		}

		public bool OptionMandatorySoldToCountryYN
		{
			get
			{
				return MandatorySoldToCountryYN;
			}
			set
			{
				MandatorySoldToCountryYN = value;
			}
		}

		public bool OptionMandatorySoldToPhoneYN
		{
			get
			{
				return MandatorySoldToPhoneYN;
			}
			set
			{
				MandatorySoldToPhoneYN = value;
			}
		}
		
		public bool OptionMandatorySoldToFaxYN
		{
			get
			{
				return MandatorySoldToFaxYN;
			}
			set
			{
				MandatorySoldToFaxYN = value;
			}
		}

		public bool OptionMandatorySoldToEmailYN
		{
			get
			{
				return MandatorySoldToEmailYN;
			}
			set
			{
				MandatorySoldToEmailYN = value;
			}
		}

		public bool OptionMandatorySoldToPOYN
		{
			get
			{
				return MandatorySoldToPOYN;
			}
			set
			{
				MandatorySoldToPOYN = value;
			}
		}

		/// <summary>
		/// This rate is stored as given and has no link to DefaultMarkupRate or
		/// OptionDefaultRateTypeMarginYN. Setting one leaves the others unchanged.
		/// </summary>
		public double DefaultMarginRate
		{
			get
			{
				return dblDefaultMarginRate;
			}
			set
			{
				dblDefaultMarginRate = value;
			}
		}

		public double DefaultMarkupRate
		{
			get
			{
				return dblDefaultMarkupRate;
			}
			set
			{
				dblDefaultMarkupRate = value;
			}
		}

		/// <summary>
		/// The discount is stored unchanged, with no range check or scaling.
		/// </summary>
		public double CostDiscount
		{
			get
			{
				return m_dblCostDiscount;
			}
			set
			{
				m_dblCostDiscount = value;
			}
		}

		public bool OptionMandatoryQuoteValidationValueYN
		{
			get
			{
				return MandatoryQuoteValidationValueYN;
			}
			set
			{
				MandatoryQuoteValidationValueYN = value;
			}
		}

		public bool OptionMandatoryEstimatorNotesYN
		{
			get
			{
				return MandatoryEstimatorNotesYN;
			}
			set
			{
				MandatoryEstimatorNotesYN = value;
			}
		}

		public bool OptionMandatoryEstimatorNameYN
		{
			get
			{
				return MandatoryEstimatorNameYN;
			}
			set
			{
				MandatoryEstimatorNameYN = value;
			}
		}

		/// <summary>
		/// Any int is accepted. Nothing here maps a number to a search method or limits the range.
		/// </summary>
		public int OptionStockItemSearchSelectionMethod
		{
			get
			{
				return iStockItemSearchSelectionMethod;
			}
			set
			{
				iStockItemSearchSelectionMethod = value;
			}
		}

		/// <summary>
		/// The adjustment rate is stored as given. It is not applied to any total here.
		/// </summary>
		public double OptionGrandTotalAdjustmentRate
		{
			get
			{
				return dblGrandTotalAdjustmentRate;
			}
			set
			{
				dblGrandTotalAdjustmentRate = value;
			}
		}

		public bool OptionEditCostColumnYN
		{
			get
			{
				return EditCostColumnYN;
			}
			set
			{
				EditCostColumnYN = value;
			}
		}

		public bool OptionDefaultRateTypeMarginYN
		{
			get
			{
				return DefaultRateTypeMarginYN;
			}
			set
			{
				DefaultRateTypeMarginYN = value;
			}
		}

		/// <summary>
		/// The property has the same name as its field without the m_ prefix. The setter does not
		/// check the id.
		/// </summary>
		public int iCostMsgID
		{
			get
			{
				return m_iCostMsgID;
			}
			set
			{
				m_iCostMsgID = value;
			}
		}

		public bool KeepAppOpenYN
		{
			get
			{
				return m_KeepAppOpenYN;
			}
			set
			{
				m_KeepAppOpenYN = value;
			}
		}

		public bool OptionMandatorySoldToCustIDYN
		{
			get
			{
				return MandatorySoldToCustIDYN;
			}
			set
			{
				MandatorySoldToCustIDYN = value;
			}
		}

		/// <summary>
		/// This general flag and the OnSave, OnExport and OnReport flags after it are separate.
		/// Setting one never sets or clears another.
		/// </summary>
		public bool OptionVerifyCustInfoYN
		{
			get
			{
				return VerifyCustInfoYN;
			}
			set
			{
				VerifyCustInfoYN = value;
			}
		}

		public bool OptionVerifyCustInfoOnSaveYN
		{
			get
			{
				return VerifyCustInfoOnSaveYN;
			}
			set
			{
				VerifyCustInfoOnSaveYN = value;
			}
		}

		public bool OptionVerifyCustInfoOnExportYN
		{
			get
			{
				return VerifyCustInfoOnExportYN;
			}
			set
			{
				VerifyCustInfoOnExportYN = value;
			}
		}

		public bool OptionVerifyCustInfoOnReportYN
		{
			get
			{
				return VerifyCustInfoOnReportYN;
			}
			set
			{
				VerifyCustInfoOnReportYN = value;
			}
		}

		/// <summary>
		/// The product verify flags work like the customer ones. Each is a separate field with no
		/// link to the others.
		/// </summary>
		public bool OptionVerifyProductInfoYN
		{
			get
			{
				return VerifyProductInfoYN;
			}
			set
			{
				VerifyProductInfoYN = value;
			}
		}

		public bool OptionVerifyProductInfoOnSaveYN
		{
			get
			{
				return VerifyProductInfoOnSaveYN;
			}
			set
			{
				VerifyProductInfoOnSaveYN = value;
			}
		}

		public bool OptionVerifyProductInfoOnExportYN
		{
			get
			{
				return VerifyProductInfoOnExportYN;
			}
			set
			{
				VerifyProductInfoOnExportYN = value;
			}
		}

		public bool OptionVerifyProductInfoOnReportYN
		{
			get
			{
				return VerifyProductInfoOnReportYN;
			}
			set
			{
				VerifyProductInfoOnReportYN = value;
			}
		}

		public bool OptionMandatoryProductSkuYN
		{
			get
			{
				return MandatoryProductSkuYN;
			}
			set
			{
				MandatoryProductSkuYN = value;
			}
		}

		/// <summary>
		/// This flag is stored next to OptionMandatoryProductSkuYN, and neither setter changes the
		/// other field.
		/// </summary>
		public bool OptionDeleteProductSkuYN
		{
			get
			{
				return DeleteProductSkuYN;
			}
			set
			{
				DeleteProductSkuYN = value;
			}
		}

		public bool OptionMandatoryProductNameYN
		{
			get
			{
				return MandatoryProductNameYN;
			}
			set
			{
				MandatoryProductNameYN = value;
			}
		}

		public bool OptionMandatoryProductCostYN
		{
			get
			{
				return MandatoryProductCostYN;
			}
			set
			{
				MandatoryProductCostYN = value;
			}
		}

		public bool OptionMandatoryProductQtyYN
		{
			get
			{
				return MandatoryProductQtyYN;
			}
			set
			{
				MandatoryProductQtyYN = value;
			}
		}

		public bool OptionMandatoryProductRetailYN
		{
			get
			{
				return MandatoryProductRetailYN;
			}
			set
			{
				MandatoryProductRetailYN = value;
			}
		}

		public bool OptionMandatoryProductTotalYN
		{
			get
			{
				return MandatoryProductTotalYN;
			}
			set
			{
				MandatoryProductTotalYN = value;
			}
		}

		public bool OptionDisplayProductValidationMsgYN
		{
			get
			{
				return DisplayProductValidationMsgYN;
			}
			set
			{
				DisplayProductValidationMsgYN = value;
			}
		}

		public bool OptionCancelActionYN
		{
			get
			{
				return CancelActionYN;
			}
			set
			{
				CancelActionYN = value;
			}
		}

		/// <summary>
		/// Each apply flag is independent of its slot's rate, name and method. Clearing it leaves
		/// Tax1Rate as it was.
		/// </summary>
		public bool OptionApplyTax1RateYN
		{
			get
			{
				return ApplyTax1RateYN;
			}
			set
			{
				ApplyTax1RateYN = value;
			}
		}

		public bool OptionApplyTax2RateYN
		{
			get
			{
				return ApplyTax2RateYN;
			}
			set
			{
				ApplyTax2RateYN = value;
			}
		}
		
		public bool OptionApplyTax3RateYN
		{
			get
			{
				return ApplyTax3RateYN;
			}
			set
			{
				ApplyTax3RateYN = value;
			}
		}

		public bool AssignPriceLevelPriceToRetailYN
		{
			get
			{
				return m_AssignPriceLevelPriceToRetailYN;
			}
			set
			{
				m_AssignPriceLevelPriceToRetailYN = value;
			}
		}

		public bool ImportCommentRecordsYN
		{
			get
			{
				return m_ImportCommentRecordsYN;
			}
			set
			{
				m_ImportCommentRecordsYN = value;
			}
		}

		public bool ImportNonAssignedCategoriesYN
		{
			get
			{
				return m_ImportNonAssignedCategoriesYN;
			}
			set
			{
				m_ImportNonAssignedCategoriesYN = value;
			}
		}

		public bool ImportNonAssignedCPhasesYN
		{
			get
			{
				return m_ImportNonAssignedCPhasesYN;
			}
			set
			{
				m_ImportNonAssignedCPhasesYN = value;
			}
		}

		public bool ImportNonAssignedMfgsYN
		{
			get
			{
				return m_ImportNonAssignedMfgsYN;
			}
			set
			{
				m_ImportNonAssignedMfgsYN = value;
			}
		}
		
		public bool RunExportExternalProgramYN
		{
			get
			{
				return m_RunExportExternalProgramYN;
			}
			set
			{
				m_RunExportExternalProgramYN = value;
			}
		}
		
		/// <summary>
		/// The program path is kept even while RunExportExternalProgramYN is false, because the two
		/// are separate fields.
		/// </summary>
		public string strExportExternalProgram
		{
			get
			{
				return m_strExportExternalProgram;
			}
			set
			{
				m_strExportExternalProgram = value;
			}
		}

		public bool Export_UseLocalFolderYN
		{
			get
			{
				return m_Export_UseLocalFolderYN;
			}
			set
			{
				m_Export_UseLocalFolderYN = value;
			}
		}

		/// <summary>
		/// Starts at 0 until assigned. Any int is accepted, including values outside the range of
		/// network ports.
		/// </summary>
		public int Export_iServerPort
		{
			get
			{
				return m_Export_iServerPort;
			}
			set
			{
				m_Export_iServerPort = value;
			}
		}

		public string Export_strLocalFolder
		{
			get
			{
				return m_Export_strLocalFolder;
			}
			set
			{
				m_Export_strLocalFolder = value;
			}
		}

		public string Export_strServerAddress
		{
			get
			{
				return m_Export_strServerAddress;
			}
			set
			{
				m_Export_strServerAddress = value;
			}
		}

		public string Export_strUserName
		{
			get
			{
				return m_Export_strUserName;
			}
			set
			{
				m_Export_strUserName = value;
			}
		}

		/// <summary>
		/// The getter returns the stored string exactly as it was set. This accessor does no
		/// encoding or decoding.
		/// </summary>
		public string Export_strPassword
		{
			get
			{
				return m_Export_strPassword;
			}
			set
			{
				m_Export_strPassword = value;
			}
		}

		public string Export_strServerFolder
		{
			get
			{
				return m_Export_strServerFolder;
			}
			set
			{
				m_Export_strServerFolder = value;
			}
		}

		public string Export_strTransferMode
		{
			get
			{
				return m_Export_strTransferMode;
			}
			set
			{
				m_Export_strTransferMode = value;
			}
		}

		public string Export_strTransferProtocol
		{
			get
			{
				return m_Export_strTransferProtocol;
			}
			set
			{
				 m_Export_strTransferProtocol = value;
			}
		}

		public string Export_strTransferType
		{
			get
			{
				return m_Export_strTransferType;
			}
			set
			{
				m_Export_strTransferType = value;
			}
		}

		public string strExportFolder_ISP
		{
			get
			{
				return m_strExportFolder_ISP;
			}
			set
			{
				m_strExportFolder_ISP = value;
			}
		}
		
		/// <summary>
		/// The property name adds the str prefix to the field name without its m_ prefix.
		/// </summary>
		public string strDefaultPOS
		{
			get
			{
				return m_strDefaultPOS;
			}
			set
			{
				m_strDefaultPOS = value;
			}
		}

		public bool OptionPassZeroPricingOnPriceUpdateYN
		{
			get
			{
				return PassZeroPricingOnPriceUpdateYN;
			}
			set
			{
				PassZeroPricingOnPriceUpdateYN = value;
			}
		}
		
		public bool OptionUpdatePricesOnlyYN
		{
			get
			{
				return UpdatePricesOnlyYN;
			}
			set
			{
				UpdatePricesOnlyYN = value;
			}
		}
		
		public bool OptionEnableTypeAheadYN
		{
			get
			{
				return EnableTypeAheadYN;
			}
			set
			{
				EnableTypeAheadYN = value;
			}
		}

		public bool OptionDisplayExportFilterGroupOptionsYN
		{
			get
			{
				return DisplayExportFilterGroupOptionsYN;
			}
			set
			{
				DisplayExportFilterGroupOptionsYN = value;
			}
		}

		/// <summary>
		/// DefaultState and DefaultCountry are separate from CompanyState and CompanyCountry.
		/// Setting one pair leaves the other as it was.
		/// </summary>
		public string DefaultState
		{
			get
			{
				return strDefaultState;
			}
			set
			{
				strDefaultState = value;
			}
		}

		public string DefaultCountry
		{
			get
			{
				return strDefaultCountry;
			}
			set
			{
				strDefaultCountry = value;
			}
		}
		
		public string CompanyName
		{
			get
			{
				return strCompanyName;
			}
			set
			{
				strCompanyName = value;
			}
		}
		
		public string CompanyAddress
		{
			get
			{
				return strCompanyAddress;
			}
			set
			{
				strCompanyAddress = value;
			}
		}
		
		public string CompanyCity
		{
			get
			{
				return strCompanyCity;
			}
			set
			{
				strCompanyCity = value;
			}
		}
		
		public string CompanyState
		{
			get
			{
				return strCompanyState;
			}
			set
			{
				strCompanyState = value;
			}
		}

		public string CompanyZip
		{
			get
			{
				return strCompanyZip;
			}
			set
			{
				strCompanyZip = value;
			}
		}
		
		public string CompanyCountry
		{
			get
			{
				return strCompanyCountry;
			}
			set
			{
				strCompanyCountry = value;
			}
		}
		
		public string CompanyPhone
		{
			get
			{
				return strCompanyPhone;
			}
			set
			{
				strCompanyPhone = value;
			}
		}
		
		public string CompanyFax
		{
			get
			{
				return strCompanyFax;
			}
			set
			{
				strCompanyFax = value;
			}
		}
		
		public string CompanyEmail
		{
			get
			{
				return strCompanyEmail;
			}
			set
			{
				strCompanyEmail = value;
			}
		}
		
		public string CompanyWebsite
		{
			get
			{
				return strCompanyWebsite;
			}
			set
			{
				strCompanyWebsite = value;
			}
		}
		
		/// <summary>
		/// Backed by strCompanyContactName. The property name drops the Name suffix.
		/// </summary>
		public string CompanyContact
		{
			get
			{
				return strCompanyContactName;
			}
			set
			{
				strCompanyContactName = value;
			}
		}

		/// <summary>
		/// Holds a file name string, strCompanyLogoFileName. Nothing here checks that the file
		/// exists.
		/// </summary>
		public string CompanyLogo
		{
			get
			{
				return strCompanyLogoFileName;
			}
			set
			{
				strCompanyLogoFileName = value;
			}
		}
		
		public string CompanyBanner
		{
			get
			{
				return strCompanyBannerFileName;
			}
			set
			{
				strCompanyBannerFileName = value;
			}
		}

		/// <summary>
		/// Backed by strCompanyDisclaimerFileName. Like the logo and banner, it stores only the
		/// name string.
		/// </summary>
		public string CompanyDisclaimer
		{
			get
			{
				return strCompanyDisclaimerFileName;
			}
			set
			{
				strCompanyDisclaimerFileName = value;
			}
		}

		public string Tax1Name
		{
			get
			{
				return strTax1Name;
			}
			set
			{
				strTax1Name = value;
			}
		}

		public string Tax2Name
		{
			get
			{
				return strTax2Name;
			}
			set
			{
				strTax2Name = value;
			}
		}

		public string Tax3Name
		{
			get
			{
				return strTax3Name;
			}
			set
			{
				strTax3Name = value;
			}
		}

		/// <summary>
		/// This public property is the only way for a derived class to reach the private
		/// m_dblCommission.
		/// </summary>
		public double Commission
		{
			get
			{
				return m_dblCommission;
			}
			set
			{
				m_dblCommission = value;
			}
		}

		public double CommissionBase
		{
			get
			{
				return m_dblCommissionBase;
			}
			set
			{
				m_dblCommissionBase = value;
			}
		}
		
		/// <summary>
		/// There is no range check or scaling. A value such as 7.5 or 0.075 is stored unchanged, so
		/// whether a rate is a percentage or a fraction is decided where it is read.
		/// </summary>
		public double Tax1Rate
		{
			get
			{
				return dblTax1Rate;
			}
			set
			{
				dblTax1Rate = value;
			}
		}

		public double Tax2Rate
		{
			get
			{
				return dblTax2Rate;
			}
			set
			{
				dblTax2Rate = value;
			}
		}

		public double Tax3Rate
		{
			get
			{
				return dblTax3Rate;
			}
			set
			{
				dblTax3Rate = value;
			}
		}

		/// <summary>
		/// The sort order string is stored as given. Nothing here checks its format.
		/// </summary>
		public string DToolsSortOrder
		{
			get
			{
				return m_strDToolsSortOrder;
			}
			set
			{
				m_strDToolsSortOrder = value;
			}
		}

		/// <summary>
		/// Starts at 0. The setter does not check the id against any list.
		/// </summary>
		public int iCustomerPriceAssignmentID
		{
			get
			{
				return m_iCustomerPriceAssignmentID;
			}
			set
			{
				m_iCustomerPriceAssignmentID = value;
			}
		}

		/// <summary>
		/// Starts as null, like the export folder strings. This accessor does not check that the
		/// folder exists.
		/// </summary>
		public string Saving_strLocalFolder
		{
			get
			{
				return m_Saving_strLocalFolder;
			}
			set
			{
				m_Saving_strLocalFolder = value;
			}
		}
		
		public string strExportFileName
		{
			get
			{
				return m_strExportFileName;
			}
			set
			{
				m_strExportFileName = value;
			}
		}

		/// <summary>
		/// This public property is the only way for a derived class to reach the private
		/// m_strTax1Method. Nothing here checks the method string.
		/// </summary>
		public string strTax1Method
		{
			get
			{
				return m_strTax1Method;
			}
			set
			{
				m_strTax1Method = value;
			}
		}
		
		public string strTax2Method
		{
			get
			{
				return m_strTax2Method;
			}
			set
			{
				m_strTax2Method = value;
			}
		}
		
		public string strTax3Method
		{
			get
			{
				return m_strTax3Method;
			}
			set
			{
				m_strTax3Method = value;
			}
		}

		/// <summary>
		/// Stored separately from m_Saving_strLocalFolder, so turning auto-save on does not supply
		/// a folder.
		/// </summary>
		public bool Saving_AutoSaveYN
		{
			get
			{
				return m_Saving_AutoSaveYN;
			}
			set
			{
				m_Saving_AutoSaveYN = value;
			}
		}

		public bool UseSameExportFileNameYN
		{
			get
			{
				return m_UseSameExportFileNameYN;
			}
			set
			{
				m_UseSameExportFileNameYN = value;
			}
		}

		/// <summary>
		/// Setting this flag does not require strPswrd_Master to be set first, and the reverse
		/// holds too.
		/// </summary>
		public bool PswrdProtect_MasterYN
		{
			get
			{
				return m_PswrdProtect_MasterYN;
			}
			set
			{
				m_PswrdProtect_MasterYN = value;
			}
		}

		public bool PswrdProtect_OptionsYN
		{
			get
			{
				return m_PswrdProtect_OptionsYN;
			}
			set
			{
				m_PswrdProtect_OptionsYN = value;
			}
		}

		public bool PswrdProtect_MappingYN
		{
			get
			{
				return m_PswrdProtect_MappingYN;
			}
			set
			{
				m_PswrdProtect_MappingYN = value;
			}
		}

		public bool PswrdProtect_GroupsYN
		{
			get
			{
				return m_PswrdProtect_GroupsYN;
			}
			set
			{
				m_PswrdProtect_GroupsYN = value;
			}
		}

		public bool PswrdProtect_ReportDesignerYN
		{
			get
			{
				return m_PswrdProtect_ReportDesignerYN;
			}
			set
			{
				m_PswrdProtect_ReportDesignerYN = value;
			}
		}

		/// <summary>
		/// The getter returns the stored string exactly as given. This accessor does no hashing or
		/// comparison.
		/// </summary>
		public string strPswrd_Master
		{
			get
			{
				return m_strPswrd_Master;
			}
			set
			{
				m_strPswrd_Master = value;
			}
		}

		public string strPswrd_Options
		{
			get
			{
				return m_strPswrd_Options;
			}
			set
			{
				m_strPswrd_Options = value;
			}
		}

		public string strPswrd_Mapping
		{
			get
			{
				return m_strPswrd_Mapping;
			}
			set
			{
				m_strPswrd_Mapping = value;
			}
		}

		public string strPswrd_Groups
		{
			get
			{
				return m_strPswrd_Groups;
			}
			set
			{
				m_strPswrd_Groups = value;
			}
		}

		public string strPswrd_ReportDesigner
		{
			get
			{
				return m_strPswrd_ReportDesigner;
			}
			set
			{
				m_strPswrd_ReportDesigner = value;
			}
		}

		/// <summary>
		/// Exposes m_strdbBUP under a shorter name. It starts as null until assigned.
		/// </summary>
		public string dbBUP
		{
			get
			{
				return m_strdbBUP;
			}
			set
			{
				m_strdbBUP = value;
			}
		}

		public bool HideSensitivePricesYN
		{
			get
			{
				return m_HideSensitivePricesYN;
			}
			set
			{
				m_HideSensitivePricesYN = value;
			}
		}

		/// <summary>
		/// This flag is independent of strUserName and strUserPassword, which keep their values
		/// whatever it is set to.
		/// </summary>
		public bool RequiresAuthenticationYN
		{
			get
			{
				return m_RequiresAuthenticationYN;
			}
			set
			{
				m_RequiresAuthenticationYN = value;
			}
		}

		public bool ModifyEMailYN
		{
			get
			{
				return m_ModifyEMailYN;
			}
			set
			{
				m_ModifyEMailYN = value;
			}
		}

		/// <summary>
		/// The mail port is stored as any int and starts at 0 until assigned.
		/// </summary>
		public int iPort
		{
			get
			{
				return m_iPort;
			}
			set
			{
				m_iPort = value;
			}
		}

		public string strHost
		{
			get
			{
				return m_strHost;
			}
			set
			{
				m_strHost = value;
			}
		}

		public string strUserName
		{
			get
			{
				return m_strUserName;
			}
			set
			{
				m_strUserName = value;
			}
		}

		public string strUserPassword
		{
			get
			{
				return m_strUserPassword;
			}
			set
			{
				m_strUserPassword = value;
			}
		}

		public string strEMailSubject
		{
			get
			{
				return m_strEMailSubject;
			}
			set
			{
				m_strEMailSubject = value;
			}
		}

		public string strEMailBody
		{
			get
			{
				return m_strEMailBody;
			}
			set
			{
				m_strEMailBody = value;
			}
		}

		/// <summary>
		/// This flag and strDToolsSkuFilePath are separate fields. Setting the flag does not clear
		/// or fill the path.
		/// </summary>
		public bool UseDToolsRegistryYN
		{
			get
			{
				return m_UseDToolsRegistryYN;
			}
			set
			{
				m_UseDToolsRegistryYN = value;
			}
		}

		/// <summary>
		/// A set here overwrites the path the constructor stored, with no check that the file
		/// exists.
		/// </summary>
		public string strDToolsSkuFilePath
		{
			get
			{
				return m_strDToolsSkuFilePath;
			}
			set
			{
				m_strDToolsSkuFilePath = value;
			}
		}

		/// <summary>
		/// Any int is accepted. Nothing here maps the number to an import pricing method.
		/// </summary>
		public int iImportPricingMethod2020
		{
			get
			{
				return m_iImportPricingMethod2020;
			}
			set
			{
				m_iImportPricingMethod2020 = value;
			}
		}
	}
}
