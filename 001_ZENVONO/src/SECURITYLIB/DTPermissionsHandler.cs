using System;
using System.Collections;
using System.Reflection;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;
using System.Diagnostics;
/* REF: http://support.microsoft.com/support/kb/articles/Q331/7/59.ASP
   http://www.gotdotnet.com/Community/UserSamples/Details.aspx?SampleGuid=FA97AE03-570A-4D8D-9A14-7B843F2C7747
 
 */

namespace ZENVONO.SECURITYLIB
{
	/// <summary>
	/// DESIGN TOOLS CODE GROUP MANAGER CLASS
	/// THIS CLASS CREATES A NEW CODEGROUP on the MACHINE POLICY LEVEL for Design Tools Assemblies.
	/// The codegroup can be removed by calling the class assigning the RemovePolicy variable to true - default is false.
	/// </summary>
	public class DTPermissionsHandler
	{

		#region Declarations 
		/// <summary>
		/// Set by DoesCodePolicyExists to the last root child whose name matched. It is only
		/// meaningful after that call returns true.
		/// </summary>
		System.Security.Policy.CodeGroup currentCodeGroup;
		private string strNewCodeGroupPolicyLevel;
		private string strnamedTrustLevel;
		private string strproductName = "DTCOMLink";
		private bool m_bRemovePolicy;
		private string strcodeGroupDescription;
		private string codeGroupName = "";
		public event ProcessCompletedHandler ProcessCompleted;
		#endregion

		#region Properties
		/// <summary>
		/// This is the label GetPolicyLevel searches for. Null or empty falls back to "Machine",
		/// and the getter stores that default.
		/// </summary>
		public string NewCodeGroupPolicyLevel
		{
			get
			{
				if(strNewCodeGroupPolicyLevel == null || strNewCodeGroupPolicyLevel=="")
				{
					strNewCodeGroupPolicyLevel = "Machine";
				}

				return strNewCodeGroupPolicyLevel;
			}
			set
			{
				strNewCodeGroupPolicyLevel = value;
			}
		}
		/// <summary>
		/// This names the permission set the new code group grants. Null or empty becomes
		/// "FullTrust".
		/// </summary>
		public string namedTrustLevel
		{
			get
			{
				if(strnamedTrustLevel == null || strnamedTrustLevel=="")
				{
					strnamedTrustLevel = "FullTrust";
				}

				return strnamedTrustLevel;
			}
			set
			{
				strnamedTrustLevel = value;
			}
		}
		public string productName
		{
			get
			{
				if(strproductName == null || strproductName=="")
				{
					strproductName = "DTCOMLink";
				}

				return strproductName;
			}
			set
			{
				strproductName = value;
			}
		}

		public bool RemovePolicy
		{
			get
			{
				return m_bRemovePolicy;
			}
			set
			{
				m_bRemovePolicy = value;
			}
		}
		public string codeGroupDescription
		{
			get
			{
				if(strcodeGroupDescription == null || strcodeGroupDescription=="")
				{
					strcodeGroupDescription = "Design Tools Supplemental Assemblies Policy";
				}

				return strcodeGroupDescription;
			}
			set
			{
				strcodeGroupDescription = value;
			}
		}
		/// <summary>
		/// An empty name falls back to productName, so a group with no settings is named
		/// "DTCOMLink". It must not be set to null, because the getter reads Length.
		/// </summary>
		public string CodeGroupName
		{
			get
			{
				if( codeGroupName.Length== 0)
				{
					codeGroupName = productName;
				}
				return codeGroupName;
			}
			set
			{
				codeGroupName = value;
			}
		}
		/// <summary>
		/// Returns the parent folder of the startup path plus a wildcard: "C:\App\Bin" gives
		/// "C:\App\*". The startup path must contain a backslash, or Substring throws.
		/// </summary>
		private string InstallDirectory
		{
			get
			{
				
				string tmpRetVal;
	
				string mypath;

				int InstallPos;

				mypath = System.Windows.Forms.Application.StartupPath;

				InstallPos = mypath.LastIndexOf("\\");

				tmpRetVal = mypath.Substring(0,InstallPos);

				if (!(tmpRetVal.EndsWith("\\")))
				{
					tmpRetVal = tmpRetVal + "\\";
				}
				tmpRetVal = tmpRetVal + "*";
				return tmpRetVal;
			}
		}
		#endregion

		public DTPermissionsHandler()
		{}
		/// <summary>
		/// AddRemove sets RemovePolicy. Null or empty string arguments fall back to the property
		/// defaults when first read, except CodeGroupName.
		/// </summary>
		public DTPermissionsHandler(string sNewCodeGroupPolicyLevel, string sCodeGroupName, string sTrustLevel, string sPolicyDescription, bool AddRemove)
		{

			this.NewCodeGroupPolicyLevel = sNewCodeGroupPolicyLevel;
			this.CodeGroupName = sCodeGroupName;
			this.namedTrustLevel  = sTrustLevel;
			this.codeGroupDescription = sPolicyDescription;
			this.RemovePolicy = AddRemove;

		}
		
		/// <summary>
		/// Returns the entire PublicKey off the strong name.
		/// </summary>
		/// <returns></returns>
		public byte[] GetPublicKeyAsByteArray()
		{
			byte[] pk= null;
			
			try
			{
			// GetCallingAssembly is the assembly of the method that called this one, so the key
			// belongs to the caller. It is null when that assembly is unsigned.
			Assembly thisApp = Assembly.GetCallingAssembly(); 
			
			pk = thisApp.GetName().GetPublicKey();

			PushMessage("GetPublicKeyAsByteArrayRun=True");

			if(pk==null)
			{
				return null;
			}
			}
			catch(Exception e)
			{
				PushMessage("ERROR:" + (e.InnerException != null ? e.InnerException.Message : e.Message));

				clsErrorHandler.AddErrorItem(e);
			}
			return pk;
		}

		/// <summary>
		/// Returns the Application Assembly Version Number - from the Hosting clients perspective
		/// </summary>
		/// <returns></returns>
		public string GetAssemblyVersion()
		{
			string tmpVersAsString= "1.0";
			
			try
			{
			// Returns the currently running executable.
			Assembly thisApp = Assembly.GetCallingAssembly(); 
						
			PushMessage("GetAssemblyVersion has run=true");
			
			string fullname = thisApp.FullName;

			string[] delims = new string[]{"Version", "=","\"" };

			string tmpString=null;
			
			tmpString= ZENVONO.UTILLIB.StringHelpers.GetItemFromList(fullname,',',"Version",delims);
			
			tmpVersAsString=tmpString.Replace("Version=","");			
			
			}
			catch(Exception e)
			{
				PushMessage("ERROR:" + (e.InnerException != null ? e.InnerException.Message : e.Message));

				clsErrorHandler.AddErrorItem(e);
			}

            return tmpVersAsString;
		}

		/// <summary>
		/// Only direct children of the root group are checked. Errors are logged and reported as
		/// false.
		/// </summary>
		private bool DoesCodePolicyExists(string sGroupName)
		{
			bool retVal=false;

			try
			{
			System.Security.Policy.PolicyLevel policyLevel = GetPolicyLevel();
			
			foreach (System.Security.Policy.CodeGroup child in policyLevel.RootCodeGroup.Children)
			{
				if(child.Name == sGroupName)
				{
					currentCodeGroup = child;
					retVal = true;

				}
			}
			}
			catch(Exception e)
			{
				PushMessage("ERROR:" + (e.InnerException != null ? e.InnerException.Message : e.Message));

				clsErrorHandler.AddErrorItem(e);
			}

			return retVal;

		}

		/// <summary>
		/// Add A New Code Group To the Machine Policy
		/// Condition: StrongName public key of the calling assembly
		///				Level = MACHINE 
		///				CodeGroup = This.CodeGroupName (Property)
		///				NamedPermissionSet = This.namedTrustLevel (Property)
		/// </summary>
		public void AddCodeAccessSecurityPolicy()
		{	
			// A group is added only when no root child has the same name, so repeated calls create
			// nothing more.
			try
			{
			PushMessage("AddCodeAccessSecurityPolicy Started=True");

			System.Security.Policy.PolicyLevel policyLevel = GetPolicyLevel();

			bool tmpGroupExists = DoesCodePolicyExists(codeGroupName);

			if(tmpGroupExists)
			{
				PushMessage(currentCodeGroup.Name + " codegroup has already been added.");
			}
			if(!tmpGroupExists)
			{
			
			// Only set the permission set if create new
			

			if(this.GetCodeGroup(policyLevel)==null)
			{
				PushMessage(codeGroupName + " Will Now be added to the Machine Level CodeGroup Policy.");
			//Create the permission set.
			System.Security.PermissionSet ps = 
				new System.Security.NamedPermissionSet (namedTrustLevel); 
			
			PushMessage("Trust Level:" + namedTrustLevel);
	
			//The following steps require that the assembly be compiled
			//by using the /keyfile option.

			// Create a StrongNamePublicKeyBlob using the public key portion
			// of the strong name.
			System.Security.Permissions.StrongNamePublicKeyBlob blob = new   System.Security.Permissions.StrongNamePublicKeyBlob(GetPublicKeyAsByteArray());
			
			//get the version number of the assembly
			System.Version tmpsnVersion = new System.Version(this.GetAssemblyVersion());

			// Create a StrongNameMembershipCondition from the public key blob
			// and the assembly name and version values.
			System.Security.Policy.IMembershipCondition snmc1 = new System.Security.Policy.StrongNameMembershipCondition(blob, null, null);

			//Combine the PermissionSet and StrongNameMembershipCondition into a 
			//UnionCodeGroup.
			System.Security.Policy.PolicyStatement policyStatement = new System.Security.Policy.PolicyStatement(ps);
			// The union group grants the permission set to any assembly signed with the caller's
			// public key. Name and version are null, so every name and version matches.
			System.Security.Policy.CodeGroup codeGroup = new System.Security.Policy.UnionCodeGroup(snmc1, policyStatement);
			
			codeGroup.Description = this.codeGroupDescription;

			PushMessage("New Code Group Name:" + this.codeGroupName);

			codeGroup.Name = this.codeGroupName;
	
							
				//add to the Machine policy collection.					
				policyLevel.RootCodeGroup.AddChild(codeGroup);

				//use the securityManager to save the new policies to harddrive.
				System.Security.SecurityManager.SavePolicy();				
				PushMessage(codeGroupName + " \nHas been successfully added to the Machine Policy.");
			}

			}

			PushMessage("Code Group processing Completed.");
			
			}
			catch(Exception e)
			{
				PushMessage("ERROR:" + (e.InnerException != null ? e.InnerException.Message : e.Message));
				clsErrorHandler.AddErrorItem(e);
			}

		}

		/// <summary>
		/// Use this to get the Machine level policy.
		/// </summary>
		/// <returns></returns>
		public System.Security.Policy.PolicyLevel GetPolicyLevel()
		{	
			System.Security.Policy.PolicyLevel policyLevelToReturn = null;

			try
			{
			// Levels are visited in the order SecurityManager yields them, and the first whose
			// label equals NewCodeGroupPolicyLevel exactly wins.
			IEnumerator enumerator = System.Security.SecurityManager.PolicyHierarchy();
			while(enumerator.MoveNext())
			{
				PolicyLevel policyLevel = (PolicyLevel)enumerator.Current;
				if(policyLevel.Label.CompareTo(this.NewCodeGroupPolicyLevel) == 0)
				{
					
					policyLevelToReturn = policyLevel;
					
					break;
				}
			}

			// When no level matches, the exception is logged here and the caller receives null,
			// not an exception.
			if(policyLevelToReturn == null)
			{
				throw new ApplicationException("Could not find Machine Policy level. Code Access Security is not configured for this application.");
			}
			}
			catch(Exception e)
			{
				PushMessage("ERROR:" + (e.InnerException != null ? e.InnerException.Message : e.Message));
				clsErrorHandler.AddErrorItem(e);
			}

			return policyLevelToReturn;
		}

		#region PRIVATE

		/// <summary>
		/// Returns the codeGroup associated with the Design Tools Code Group Policy.
		/// Dependency: The CodeGroup must have been added prior to calling this method.
		/// To Be Added At the Machine level.
		/// </summary>
		/// <param name="policyLevel"></param>
		/// <returns></returns>
		public System.Security.Policy.CodeGroup GetCodeGroup(System.Security.Policy.PolicyLevel policyLevel)
		{

			try
			{

				foreach (System.Security.Policy.CodeGroup child in policyLevel.RootCodeGroup.Children)
				{
					// Only the first direct child named CodeGroupName, with its fallback, is
					// returned.
					if(child.Name.CompareTo(this.CodeGroupName) == 0)
					{
					
						PushMessage(child.Name + "(CodeGroup Name)");           
						return child;
					}        
				}
			}
			catch(Exception e)
			{
				PushMessage("ERROR:" + (e.InnerException != null ? e.InnerException.Message : e.Message));
				clsErrorHandler.AddErrorItem(e);
			}
			return null;
		}

		/// <summary>
		/// Deletes the code group associated with Design Tools custom built assemblies.
		/// </summary>
		public void UninstallCodeAccessSecurity()
		{
			try
			{

			System.Security.Policy.PolicyLevel policyLevel = GetPolicyLevel();
			System.Security.Policy.CodeGroup designtoolsCodeGroup = GetCodeGroup(policyLevel);  
			
			if (designtoolsCodeGroup != null)
			{           
				// RemoveChild changes only the in-memory level; SavePolicy must follow for the
				// removal to persist.
				policyLevel.RootCodeGroup.RemoveChild(designtoolsCodeGroup); 
				PushMessage("Group Policy for \n" + designtoolsCodeGroup.Name+"\nHas been removed");
				System.Security.SecurityManager.SavePolicy();  
			}

			}
			catch(Exception e)
			{
				PushMessage("ERROR:" + (e.InnerException != null ? e.InnerException.Message : e.Message));
				clsErrorHandler.AddErrorItem(e);
			}
		}

		#endregion 
		/// <summary>
		/// Every message in this class goes out through ProcessCompleted. With no subscriber, or
		/// with a handler that throws, the exception is logged and not propagated.
		/// </summary>
		public void PushMessage(string sMessage)
		{
			try
			{

			ProcessCompleted(sMessage);

			}
			catch(Exception ex)
			{
				clsErrorHandler.AddErrorItem(ex);
			}

		}

 	}

	public class ProcessCompletedListener{

		public void AddNewProcess(DTPermissionsHandler dtp)
		{
		}
		public void DisplayCompletionMessages(object o, ProcessCompletedEventArgs e)
		{
			Console.WriteLine("The Process Message= {0}", e.Message );
		}
	}

	/// <summary>
	/// Carries a single message string, set once by the constructor.
	/// </summary>
	public class ProcessCompletedEventArgs : EventArgs
	{
		public readonly string Message;

		public ProcessCompletedEventArgs(string sMessage )
		{
			this.Message = sMessage;

		}

	}

}//ZENVONO.SECURITYLIB Namespace End
