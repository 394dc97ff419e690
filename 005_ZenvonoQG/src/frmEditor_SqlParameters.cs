/*
 * Dialog that edits one application's connection settings (server, database, login, password and
 * two flags) against tblSqlParameters and a DataTable the caller passes in. On load, SetControls
 * shapes the form for the app name, Populate copies the matching row into the controls, and the
 * edit flag is cleared. OK runs Save only when something was edited. Save writes to the database
 * by INSERT or UPDATE, then mirrors the values into the same DataTable so the caller sees them
 * without reloading.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Zenvono.QG
{
	public class frmEditor_SqlParameters : System.Windows.Forms.Form
	{

		#region VariableDeclaration

			/// <summary>
			/// Prefix of every error caption; each method appends its own tag (":PoP", ":Sv",
			/// ":SC") so a message shows where it was raised.
			/// </summary>
			private const string MSG_TITLE = "F_SQLP";

			/// <summary>
			/// Set by every change handler; it is cleared after loading and again after a
			/// successful Save.
			/// </summary>
			private bool m_DataModifiedYN;
			private string m_strMsg;		//text to be displayed on the form
			private string m_strExpr;
			private string m_strSQL;
			private string m_strAppName;

			/// <summary>
			/// Caller-owned table, read and written by column position: 0 UID, 1 AppName, 2 server,
			/// 3 database, 4 login, 5 password, 6 Windows-authentication flag, 7 express flag.
			/// </summary>
			private DataTable m_objTable;

			private Misc objMisc;
			/// <summary>
			/// Read by the caller after the dialog closes; it is true only when OK was pressed with
			/// pending edits.
			/// </summary>
			public bool PropertiesModifiedYN;
			private System.ComponentModel.Container components = null;
			private System.Windows.Forms.StatusStrip statusStrip1;
			private System.Windows.Forms.ToolStripDropDownButton tsBtnClose;
			private System.Windows.Forms.ToolStripDropDownButton tsBtnOK;
			private System.Windows.Forms.Label lblServerName;
			private System.Windows.Forms.TextBox txtServerName;
			private System.Windows.Forms.TextBox txtDbaseName;
			private System.Windows.Forms.Label lblDbaseName;
			private System.Windows.Forms.CheckBox checkUseWindowsAuthentication;
			private System.Windows.Forms.TextBox txtLoginName;
			private System.Windows.Forms.Label lblLoginName;
			private System.Windows.Forms.TextBox txtLoginPswrd;
			private System.Windows.Forms.Label lblLoginPswrd;
			private System.Windows.Forms.GroupBox grpWindowsAuthentication;
			private System.Windows.Forms.CheckBox checkExpress;
		#endregion VariableDeclaration


		/********************************************************/
		/********************************************************/
		public frmEditor_SqlParameters(string strAppName, DataTable objTable)
		{
			InitializeComponent();
			objMisc = new Misc();

			m_strAppName = strAppName;
			m_objTable = objTable;
		}

		/********************************************************/
		/********************************************************/
		private void frmEditor_SqlParameters_Load(object sender, System.EventArgs e)
		{
			SetControls();
			Populate();
			// Cleared last because Populate sets Text and Checked, which fires the change handlers
			// and would otherwise mark an untouched form as edited.
			m_DataModifiedYN = false;
		}


		/********************************************************/
		/********************************************************/
		private void tsBtnClose_Click(object sender, System.EventArgs e)
		{
			PropertiesModifiedYN = false;
			this.Close();
		}


		/********************************************************/
		/********************************************************/
		private void tsBtnOK_Click(object sender, System.EventArgs e)
		{
			// Save catches and reports its own exceptions, so the dialog closes whether or not the
			// write succeeded.
			if(m_DataModifiedYN)
			{
				PropertiesModifiedYN = true;
				Save();
			}
			this.Close();
		}

		/********************************************************/
		/********************************************************/
		private void checkUseWindowsAuthentication_CheckedChanged(object sender, System.EventArgs e)
		{
			m_DataModifiedYN = true;
		}

		/********************************************************/
		/********************************************************/
		private void checkExpress_CheckedChanged(object sender, System.EventArgs e)
		{
			m_DataModifiedYN = true;
		}

		/********************************************************/
		/********************************************************/
		private void txtServerName_TextChanged(object sender, System.EventArgs e)
		{
			m_DataModifiedYN = true;
		}

		/********************************************************/
		/********************************************************/
		private void txtDbaseName_TextChanged(object sender, System.EventArgs e)
		{
			m_DataModifiedYN = true;
		}

		/********************************************************/
		/********************************************************/
		private void txtLoginName_TextChanged(object sender, System.EventArgs e)
		{
			m_DataModifiedYN = true;
		}

		/********************************************************/
		/********************************************************/
		private void txtLoginPswrd_TextChanged(object sender, System.EventArgs e)
		{
			m_DataModifiedYN = true;
		}

		/********************************************************/
		/********************************************************/
		private void Populate()
		{
			// Defaults used when no row matches the app name: Windows authentication on, express
			// off, and empty text fields.
			bool bWindowsAuthenticationYN = true;
			bool bExpressYN = false;
			string txtServerName = "";
			string txtDbaseName = "";
			string txtLoginName = "";
			string txtLoginPswrd = "";

			try
			{
				m_strExpr = "AppName = '" + m_strAppName + "'";
				DataRow[] drArray = m_objTable.Select(m_strExpr);
				// Each matching row overwrites the locals, so if there are duplicates the last row
				// Select returns wins.
				foreach(DataRow dr in drArray)
				{
					txtServerName = dr[2].ToString();
					txtDbaseName = dr[3].ToString();
					txtLoginName = dr[4].ToString();
					txtLoginPswrd = dr[5].ToString();
					// A DBNull in column 6 or 7 makes this cast throw before any control is
					// filled, and the catch shows the message instead.
					bWindowsAuthenticationYN  = (System.Boolean)dr[6];
					bExpressYN  = (System.Boolean)dr[7];
				}
				this.txtServerName.Text = txtServerName;
				this.txtDbaseName.Text = txtDbaseName;
				this.txtLoginName.Text = txtLoginName;
				this.txtLoginPswrd.Text = txtLoginPswrd;

				if(bWindowsAuthenticationYN) 
				{
					this.checkUseWindowsAuthentication.Checked = true;
				}
				else
				{
					this.checkUseWindowsAuthentication.Checked = false;
				}

				if(bExpressYN) 
				{
					this.checkExpress.Checked = true;
				}
				else
				{
					this.checkExpress.Checked = false;
				}
	
			}
			catch(Exception e)
			{
				objMisc.displayMessage(e.Message, MSG_TITLE + ":PoP",true, true);
			}
		}


		/********************************************************/
		/********************************************************/
		private void Save()
		{
			bool blnExpress= false;
			bool blnWindowsAuthentication = false;
			// Stays 1 when the MAX query yields null or DBNull; otherwise it becomes MAX plus one,
			// so a maximum of 7 gives 8.
			int newUID = 1;
			string strDbaseName = "";
			string strServerName = "";
			string strLoginName = "";
			string strLoginPswrd = "";

			// Stays -1 when the count comes back null or DBNull, and any value other than 0 takes
			// the update branch.
			int intNumberFoundUID = -1;
			DataRow[] drArray;

			object objCnt = null;

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				
				clsDB_SQL objDB = new clsDB_SQL();

				// For the app name tested here only server, login and password come from the form;
				// database name and both flags keep their empty and false defaults and are stored
				// that way.
				if (this.m_strAppName != "MSP Coffman")
				{
					if(this.checkExpress.Checked) blnExpress = true;
					if(checkUseWindowsAuthentication.Checked) blnWindowsAuthentication = true;
					strDbaseName = this.txtDbaseName.Text;
					// Every text value goes through objMisc.format_string with argument 1 before
					// it is placed in the SQL text.
					strDbaseName = objMisc.format_string(strDbaseName, 1);
				}

				strServerName = this.txtServerName.Text;
				strLoginName = this.txtLoginName.Text;
				strLoginPswrd = this.txtLoginPswrd.Text;
				strServerName = objMisc.format_string(strServerName, 1);
				strLoginName = objMisc.format_string(strLoginName, 1);
				strLoginPswrd = objMisc.format_string(strLoginPswrd, 1);

				m_strSQL = "SELECT COUNT(*) ";
				m_strSQL += "FROM tblSqlParameters ";
				m_strSQL = m_strSQL + "WHERE AppName = '" + this.m_strAppName + "'";

				objCnt = objDB.db_ExecuteScaler(m_strSQL);
				if (!(System.DBNull.Value.Equals(objCnt)) && objCnt != null)
				{
					// Unboxing requires the scalar to be exactly an Int32; any other type throws
					// into the catch.
					intNumberFoundUID = (Int32)objCnt;
				}
				objCnt = null;

				//determine if we need to insert or update
				if(intNumberFoundUID == 0)
				{
					
					//find new UID
					m_strSQL = "SELECT MAX (UID) FROM tblSqlParameters";
					objCnt = objDB.db_ExecuteScaler(m_strSQL);
					if (!(System.DBNull.Value.Equals(objCnt)) && objCnt != null)
					{
						newUID = (Int32)objCnt;
						// checked makes a maximum of Int32.MaxValue throw OverflowException, which
						// the catch reports, instead of wrapping to a negative UID.
						newUID = checked(newUID + 1);
					}

					//insert
					m_strSQL = "INSERT INTO tblSqlParameters ";
					// Values are positional, so they must follow the table's column order: UID,
					// AppName, server, database, login, password, then the two flags as 1 or 0.
					m_strSQL += "VALUES (";
					m_strSQL = m_strSQL + newUID + ", ";		//UID
					m_strSQL = m_strSQL + "'" + this.m_strAppName + "', ";			 //AppName
					m_strSQL = m_strSQL + "'" + strServerName + "', ";
					m_strSQL = m_strSQL + "'" + strDbaseName + "', ";
					m_strSQL = m_strSQL + "'" + strLoginName + "', ";
					m_strSQL = m_strSQL + "'" + strLoginPswrd + "', ";
					if(blnWindowsAuthentication) 
					{
						m_strSQL += "1, ";
					}
					else
					{
						m_strSQL += "0, ";
					}
					if(blnExpress) 
					{
						m_strSQL += "1";
					}
					else
					{
						m_strSQL += "0";
					}
					m_strSQL +=")";

				}
				else
				{
					//update
					m_strSQL = "UPDATE tblSqlParameters SET ";
					// Applies to every row with this AppName and leaves UID unchanged.
					m_strSQL = m_strSQL + "ServerName = '" + strServerName + "', ";
					m_strSQL = m_strSQL + "DatabaseName = '" + strDbaseName + "', ";
					m_strSQL = m_strSQL + "LoginName = '" + strLoginName + "', ";
					m_strSQL = m_strSQL + "LoginPswrd = '" + strLoginPswrd + "', ";
					if(blnWindowsAuthentication) 
					{
						m_strSQL += "WindowsAuthenticationYN = 1, ";
					}
					else
					{
						m_strSQL += "WindowsAuthenticationYN = 0, ";
					}
					if(blnExpress) 
					{
						m_strSQL += "ExpressYN = 1 ";
					}
					else
					{
						m_strSQL += "ExpressYN = 0 ";
					}
					m_strSQL = m_strSQL + "WHERE AppName = '" + this.m_strAppName + "'";
				}

				// The database is written before the DataTable is touched, so a write that throws
				// leaves the cached rows as they were.
				intNumberFoundUID = objDB.ExecuteNonQuery(m_strSQL);

				m_strExpr = "AppName = '" + m_strAppName + "'";
				drArray = m_objTable.Select(m_strExpr);
				// When the caller's table has no row for this app, one is appended with the values
				// just written, using the positions Populate reads.
				if (drArray.Length == 0)
				{
					DataRow dr = m_objTable.NewRow();
					dr[0]  = newUID;
					dr[1]  = m_strAppName;
					dr[2]  = strServerName;
					dr[3]  = strDbaseName;
					dr[4]  = strLoginName;
					dr[5]  = strLoginPswrd;
					dr[6]  = blnWindowsAuthentication;
					dr[7]  = blnExpress;
					m_objTable.Rows.Add(dr);
				}
				else
				{
					foreach(DataRow dr in drArray)
					{
						dr[2] = strServerName;
						dr[3] = strDbaseName;
						dr[4] = strLoginName;
						dr[5] = strLoginPswrd;
						dr[6]  = blnWindowsAuthentication;
						dr[7]  = blnExpress;
					}
				}
		
				m_DataModifiedYN = false;

			}

			catch(Exception e)
			{
				objMisc.displayMessage(e.Message, MSG_TITLE + ":Sv",true, true);
			}
			finally
			{
				// Restores the cursor on both success and failure.
				Cursor.Current = Cursors.Default;
			}

		}


		/********************************************************/
		/********************************************************/
		private void SetControls()
		{
			try
			{

				// The first case label shares the default body, so every app name except the
				// second case's gets the full form. That case hides the database field and both
				// flags and relabels the server field as URL, which fits Save skipping those
				// values for the same name.
				switch(m_strAppName)
				{
					case "Professional Estimating":	//uses Database
					default:
						this.lblDbaseName.Visible = true;
						this.txtDbaseName.Enabled = true;
						this.txtDbaseName.Visible = true;
						this.checkUseWindowsAuthentication.Enabled = true;
						this.checkUseWindowsAuthentication.Visible = true;
						this.checkExpress.Enabled = true;
						this.checkExpress.Visible = true;
						this.lblServerName.Text = "Server Name";
						break;
					case "MSP Coffman":
						this.lblDbaseName.Visible = false;
						this.txtDbaseName.Visible = false;
						this.txtDbaseName.Enabled = false;
						this.checkUseWindowsAuthentication.Visible = false;
						this.checkUseWindowsAuthentication.Enabled = false;
						this.checkExpress.Visible = false;
						this.checkExpress.Enabled = false;
						this.lblServerName.Text = "URL";
						break;
				}


			}
			catch(Exception e)
			{
				objMisc.displayMessage(e.Message, MSG_TITLE + ":SC",true, true);
			}

		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
				if (components != null) components.Dispose();
			base.Dispose(disposing);
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Builds the controls and wires the Click, TextChanged, CheckedChanged and Load handlers
		/// that the rest of the class depends on.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditor_SqlParameters));
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.tsBtnClose = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsBtnOK = new System.Windows.Forms.ToolStripDropDownButton();
			this.lblServerName = new System.Windows.Forms.Label();
			this.txtServerName = new System.Windows.Forms.TextBox();
			this.txtDbaseName = new System.Windows.Forms.TextBox();
			this.lblDbaseName = new System.Windows.Forms.Label();
			this.checkUseWindowsAuthentication = new System.Windows.Forms.CheckBox();
			this.txtLoginName = new System.Windows.Forms.TextBox();
			this.lblLoginName = new System.Windows.Forms.Label();
			this.txtLoginPswrd = new System.Windows.Forms.TextBox();
			this.lblLoginPswrd = new System.Windows.Forms.Label();
			this.grpWindowsAuthentication = new System.Windows.Forms.GroupBox();
			this.checkExpress = new System.Windows.Forms.CheckBox();
			this.statusStrip1.SuspendLayout();
			this.grpWindowsAuthentication.SuspendLayout();
			this.SuspendLayout();

			this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.tsBtnClose,this.tsBtnOK});
			this.statusStrip1.Location = new System.Drawing.Point(0, 218);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(389, 22);
			this.statusStrip1.TabIndex = 37;
			this.statusStrip1.Text = "statusStrip1";
			this.tsBtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsBtnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tsBtnClose.ForeColor = System.Drawing.Color.Red;
			this.tsBtnClose.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnClose.Image")));
			this.tsBtnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsBtnClose.Name = "tsBtnClose";
			this.tsBtnClose.ShowDropDownArrow = false;
			this.tsBtnClose.Size = new System.Drawing.Size(43, 20);
			this.tsBtnClose.Text = "Cancel";
			this.tsBtnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.tsBtnClose.Click += new System.EventHandler(this.tsBtnClose_Click);
			this.tsBtnOK.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsBtnOK.ForeColor = System.Drawing.Color.Blue;
			this.tsBtnOK.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnOK.Image")));
			this.tsBtnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsBtnOK.Margin = new System.Windows.Forms.Padding(250, 2, 0, 0);
			this.tsBtnOK.Name = "tsBtnOK";
			this.tsBtnOK.ShowDropDownArrow = false;
			this.tsBtnOK.Size = new System.Drawing.Size(27, 20);
			this.tsBtnOK.Text = "OK";
			this.tsBtnOK.Click += new System.EventHandler(this.tsBtnOK_Click);
			this.lblServerName.AutoSize = true;
			this.lblServerName.Location = new System.Drawing.Point(27, 9);
			this.lblServerName.Name = "lblServerName";
			this.lblServerName.Size = new System.Drawing.Size(69, 13);
			this.lblServerName.TabIndex = 38;
			this.lblServerName.Text = "Server Name";
			this.lblServerName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.txtServerName.Location = new System.Drawing.Point(102, 6);
			this.txtServerName.Name = "txtServerName";
			this.txtServerName.Size = new System.Drawing.Size(275, 20);
			this.txtServerName.TabIndex = 40;
			this.txtServerName.TextChanged += new System.EventHandler(this.txtServerName_TextChanged);
			this.txtDbaseName.Location = new System.Drawing.Point(102, 32);
			this.txtDbaseName.Name = "txtDbaseName";
			this.txtDbaseName.Size = new System.Drawing.Size(275, 20);
			this.txtDbaseName.TabIndex = 42;
			this.txtDbaseName.TextChanged += new System.EventHandler(this.txtDbaseName_TextChanged);
			this.lblDbaseName.AutoSize = true;
			this.lblDbaseName.Location = new System.Drawing.Point(12, 35);
			this.lblDbaseName.Name = "lblDbaseName";
			this.lblDbaseName.Size = new System.Drawing.Size(84, 13);
			this.lblDbaseName.TabIndex = 41;
			this.lblDbaseName.Text = "Database Name";
			this.lblDbaseName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkUseWindowsAuthentication.AutoSize = true;
			this.checkUseWindowsAuthentication.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkUseWindowsAuthentication.Location = new System.Drawing.Point(15, 19);
			this.checkUseWindowsAuthentication.Name = "checkUseWindowsAuthentication";
			this.checkUseWindowsAuthentication.Size = new System.Drawing.Size(161, 17);
			this.checkUseWindowsAuthentication.TabIndex = 215;
			this.checkUseWindowsAuthentication.Text = "use Windows Authentication";
			this.checkUseWindowsAuthentication.UseVisualStyleBackColor = true;
			this.checkUseWindowsAuthentication.CheckedChanged += new System.EventHandler(this.checkUseWindowsAuthentication_CheckedChanged);
			this.txtLoginName.Location = new System.Drawing.Point(98, 42);
			this.txtLoginName.Name = "txtLoginName";
			this.txtLoginName.Size = new System.Drawing.Size(263, 20);
			this.txtLoginName.TabIndex = 217;
			this.txtLoginName.TextChanged += new System.EventHandler(this.txtLoginName_TextChanged);
			this.lblLoginName.AutoSize = true;
			this.lblLoginName.Location = new System.Drawing.Point(26, 45);
			this.lblLoginName.Name = "lblLoginName";
			this.lblLoginName.Size = new System.Drawing.Size(64, 13);
			this.lblLoginName.TabIndex = 216;
			this.lblLoginName.Text = "Login Name";
			this.lblLoginName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.txtLoginPswrd.Location = new System.Drawing.Point(98, 68);
			this.txtLoginPswrd.Name = "txtLoginPswrd";
			this.txtLoginPswrd.Size = new System.Drawing.Size(263, 20);
			this.txtLoginPswrd.TabIndex = 219;
			this.txtLoginPswrd.TextChanged += new System.EventHandler(this.txtLoginPswrd_TextChanged);
			this.lblLoginPswrd.AutoSize = true;
			this.lblLoginPswrd.Location = new System.Drawing.Point(8, 71);
			this.lblLoginPswrd.Name = "lblLoginPswrd";
			this.lblLoginPswrd.Size = new System.Drawing.Size(82, 13);
			this.lblLoginPswrd.TabIndex = 218;
			this.lblLoginPswrd.Text = "Login Password";
			this.lblLoginPswrd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.grpWindowsAuthentication.Controls.Add(this.checkUseWindowsAuthentication);
			this.grpWindowsAuthentication.Controls.Add(this.txtLoginPswrd);
			this.grpWindowsAuthentication.Controls.Add(this.lblLoginPswrd);
			this.grpWindowsAuthentication.Controls.Add(this.txtLoginName);
			this.grpWindowsAuthentication.Controls.Add(this.lblLoginName);
			this.grpWindowsAuthentication.Location = new System.Drawing.Point(15, 101);
			this.grpWindowsAuthentication.Name = "grpWindowsAuthentication";
			this.grpWindowsAuthentication.Size = new System.Drawing.Size(367, 104);
			this.grpWindowsAuthentication.TabIndex = 220;
			this.grpWindowsAuthentication.TabStop = false;
			this.checkExpress.AutoSize = true;
			this.checkExpress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkExpress.Location = new System.Drawing.Point(102, 58);
			this.checkExpress.Name = "checkExpress";
			this.checkExpress.Size = new System.Drawing.Size(87, 17);
			this.checkExpress.TabIndex = 221;
			this.checkExpress.Text = "SQL Express";
			this.checkExpress.UseVisualStyleBackColor = true;
			this.checkExpress.CheckedChanged += new System.EventHandler(this.checkExpress_CheckedChanged);

			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(389, 240);
			this.Controls.Add(this.checkExpress);
			this.Controls.Add(this.grpWindowsAuthentication);
			this.Controls.Add(this.txtDbaseName);
			this.Controls.Add(this.lblDbaseName);
			this.Controls.Add(this.txtServerName);
			this.Controls.Add(this.lblServerName);
			this.Controls.Add(this.statusStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEditor_SqlParameters";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "3rd Party Properties";
			this.Load += new System.EventHandler(this.frmEditor_SqlParameters_Load);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.grpWindowsAuthentication.ResumeLayout(false);
			this.grpWindowsAuthentication.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion WindowsFormDesignerGeneratedCode

	}
}
