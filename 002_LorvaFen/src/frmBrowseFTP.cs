/*
 * A modal FTP browser window that connects with settings read from objOptions, then shows the
 * server's folders in a tree and the selected folder's contents in a grid. Connect reads the
 * settings, and PopulateTree adds the top-level directories as root nodes. Selecting a node makes
 * GetCurrentDirectory build m_strCurrentPath, which PopulateGrid_Files then lists into the
 * "tblGrid_Files" DataTable bound to the grid. Subfolders found while listing are added under the
 * selected node, and objAL keeps every node's FullPath so that no folder is added twice. The
 * connect button's caption doubles as the connected or disconnected state.
 */
using System;
using System.Data;
using System.Windows.Forms;

using EnterpriseDT.Net.Ftp;

namespace LorvaFen
{
    public class frmBrowseFTP : Form
    {
        /// <summary>
        /// Prefix for every error caption; each method adds its own short tag after a colon so the
        /// message shows where it came from.
        /// </summary>
        private const string CLASS_TITLE = "F_BrowseFTP";

        protected string m_strMsg;
        /// <summary>
        /// Set by GetCurrentDirectory and read by PopulateGrid_Files, so it must be rebuilt before
        /// each listing; ClearMembers resets it to empty.
        /// </summary>
        protected string m_strCurrentPath;

        /// <summary>
        /// Flat list of the FullPath of every node in the tree, rebuilt by Recursive after each
        /// tree change and searched by CheckTreeNode to avoid duplicate nodes.
        /// </summary>
        protected System.Collections.ArrayList objAL;
        /// <summary>
        /// Holds the single table "tblGrid_Files" that backs the file grid; its schema is created
        /// once on Load and only its rows are cleared later.
        /// </summary>
        protected System.Data.DataSet objData;

        protected clsMessaging objMsg;
        protected clsData objOptions;

        /// <summary>
        /// One connection object for the life of the form; reconnecting reuses it, and it is
        /// disposed in FormClosing rather than in Dispose.
        /// </summary>
        protected FTPConnection objFTP;
        private System.ComponentModel.IContainer components;

        private StatusStrip statusStrip1;
        private ToolStripDropDownButton BtnClose;
        private ToolStripDropDownButton btnConnect;
        private ToolStripStatusLabel tsLabel1;
        private TreeView treeFolders;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1GridFiles;
        private ImageList imageList1;
        private ToolStripStatusLabel tsLabel2;

        public frmBrowseFTP()
        {
            InitializeComponent();

            objAL = new System.Collections.ArrayList();
            objData = new System.Data.DataSet();

            objMsg = new clsMessaging();
            objOptions = new clsData();
            objFTP = new FTPConnection();
        }//End of Construstor

        private void frmBrowseFTP_Load(object sender, EventArgs e)
        {
            // The order matters: Bind looks up the table by name, so CreateTables must run first
            // or Bind fails and only shows an error message.
            CreateTables();
            Bind();
            ClearMembers();
        }//End of method: frmBrowseFTP_Load

        private void frmBrowseFTP_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Any open session is closed before the object is disposed; errors are shown but
                // do not cancel the close.
                if (objFTP.IsConnected) { objFTP.Close(); }
                if (objFTP != null) { objFTP.Dispose(); }
            }
            catch (Exception ex) { objMsg.displayMessage(ex.Message, CLASS_TITLE + ":Close", true, true); }
        }//End of method: frmBrowseFTP_FormClosing

        /// <summary>
        /// Close raises FormClosing, which ends the FTP session.
        /// </summary>
        private void BtnClose_Click(object sender, EventArgs e) { Close(); }//End of method: BtnClose_Click

        private void btnConnect_Click(object sender, EventArgs e)
        {
            try
            {
                // The caption is the only connection state this handler checks, so it must stay
                // exactly "Connect" for the connect branch to run.
                if (btnConnect.Text == "Connect")
                {
                    this.Connect();
                    // Connect reports failure through messages, not exceptions, so success is
                    // re-checked here before the UI switches to the connected state.
                    if (objFTP.IsConnected)
                    {
                        btnConnect.Text = "Disconnect";
                        PopulateTree();

                        if (treeFolders.Nodes.Count > 0)
                        {
                            // Selecting the first root raises AfterSelect, which computes that
                            // folder's path and fills the grid.
                            treeFolders.SelectedNode = treeFolders.Nodes[0];
                        }//End of if: '(treeFolders.Nodes.Count > 0)

                        GetCurrentDirectory("");
                    }//End of if: 'objFTP.IsConnected'
                }
                else
                {
                    if (objFTP.IsConnected) { objFTP.Close(); }

                    btnConnect.Text = "Connect";
                    // Clearing the tree and table leaves the schema and grid binding in place for
                    // the next connection.
                    ClearMembers();
                }//End of if: 'btnConnect.Text == "Connect"'
            }//End of try
            catch (Exception ex) { objMsg.displayMessage(ex.Message, CLASS_TITLE + ":Connect_C", true, true); }
        }//End of method: btnConnect_Click

        private void c1GridFiles_RowColChange(object sender, C1.Win.C1TrueDBGrid.RowColChangeEventArgs e) { }

        private void c1GridFiles_UnboundColumnFetch(object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
        {
            string TNAME = "tblGrid_Files";
            try
            {
                // Columns are matched by caption and read by position, so the positions 0, 1 and 2
                // must follow the File, Size, Date order built in CreateTables; any other caption
                // leaves e.Value untouched.
                switch (c1GridFiles.Columns[e.Col].Caption)
                {
                    case "File": e.Value = objData.Tables[TNAME].Rows[e.Row].ItemArray[0].ToString(); break;
                    case "Size": e.Value = objData.Tables[TNAME].Rows[e.Row].ItemArray[1].ToString(); break;
                    case "Date": e.Value = objData.Tables[TNAME].Rows[e.Row].ItemArray[2].ToString(); break;
                    default: break;
                }//End of switch
            }//End of try
            catch (Exception ex) { objMsg.displayMessage(ex.Message, CLASS_TITLE + ":gridFiles_UCF", true, true); }
        }//End of method: gridFiles_UnboundColumnFetch

        private void treeFolders_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Mono raises AfterSelect when ClearMembers empties the tree after Disconnect.
            if (!objFTP.IsConnected) { return; }
            // The path must be rebuilt before listing, because PopulateGrid_Files reads
            // m_strCurrentPath.
            GetCurrentDirectory("");
            PopulateGrid_Files();
        }//End of method: treeFolders_AfterSelect

        private void Bind()
        {
            string TNAME = "";
            try
            {
                TNAME = "tblGrid_Files";
                // The binding points at the table inside objData, so later row changes appear in
                // the grid without rebinding.
                c1GridFiles.SetDataBinding(objData, objData.Tables[TNAME].TableName, true);
            }//End of try
            catch (Exception ex) { objMsg.displayMessage(ex.Message, CLASS_TITLE + ":Bind", true, true); }
        }//End of method: Bind

        private void CheckTreeNode(string strGridNodeName)
        {
            try
            {
                if (treeFolders.Nodes.Count == 0) { return; }
                // An empty name would produce a key ending in a bare separator, so nothing is
                // added.
                if (strGridNodeName.Length == 0) { return; }

                // Built the same way TreeNode.FullPath joins names, so it can be compared with the
                // entries in objAL; for example, selected "pub" and folder "docs" give "pub\docs".
                string strNodeName = treeFolders.SelectedNode.FullPath + "\\" + strGridNodeName;
                int iIndex = -1;

                iIndex = objAL.IndexOf(strNodeName, 0);
                if (iIndex == -1)
                {
                    TreeNode tNode = new TreeNode();
                    tNode.Name = strNodeName;
                    tNode.Text = strGridNodeName;

                    // The new folder becomes a child of the node being listed, and the node is
                    // expanded so it shows at once.
                    treeFolders.SelectedNode.Nodes.Add(tNode);
                    treeFolders.SelectedNode.Expand();

                    // After any insertion the whole list is rebuilt from the roots, so it matches
                    // the tree exactly, including the new node.
                    objAL.Clear();
                    objAL.TrimToSize();

                    foreach (TreeNode node in treeFolders.Nodes) { Recursive(node); }
                }//End of if: 'iIndex == -1'
            }//End of try
            catch (Exception ex) { objMsg.displayMessage(ex.Message, CLASS_TITLE + ":CTN", true, true); }
        }//End of method: CheckTreeNode

        private void ClearMembers()
        {
            try
            {
                m_strCurrentPath = "";

                // Resets the status labels to the disconnected state; the tree and grid rows are
                // emptied too, but the table is kept.
                tsLabel1.Text = "NOT Connected !";
                tsLabel2.Text = "";
                treeFolders.Nodes.Clear();

                this.ClearTable("tblGrid_Files");
            }//End of try
            catch (Exception ex) { objMsg.displayMessage(ex.Message, CLASS_TITLE + ":CM", true, true); }
        }//End of method: ClearMembers

        private void ClearTable(string strTableName)
        {
            try
            {
                // Returns quietly when the table is missing, so ClearMembers is harmless even if
                // CreateTables failed.
                if (objData.Tables[strTableName] == null) { return; }
                objData.Tables[strTableName].Rows.Clear();
            }//End of try
            catch (Exception ex) { objMsg.displayMessage(ex.Message, CLASS_TITLE + ":Clear Table", true, true); }
        }//End of method: ClearTable

        private void CreateTables()
        {
            try
            {
                DataColumn tc;

                DataTable tableF = new DataTable("tblGrid_Files");
                tc = new DataColumn();
                // All three columns are strings, so size and date are stored as display text, not
                // as numbers or dates.
                tc.DataType = System.Type.GetType("System.String");
                tc.ColumnName = "File";
                tableF.Columns.Add(tc);

                tc = new DataColumn();
                tc.DataType = System.Type.GetType("System.String");
                tc.ColumnName = "Size";
                tableF.Columns.Add(tc);

                tc = new DataColumn();
                tc.DataType = System.Type.GetType("System.String");
                tc.ColumnName = "Date";
                tableF.Columns.Add(tc);

                // The table is added by name; every other method finds it through the literal
                // "tblGrid_Files".
                objData.Tables.Add(tableF);
            }//End of try
            catch (Exception ex) { objMsg.displayMessage(ex.Message, CLASS_TITLE + ":Create Tables", true, true); }
        }//End of method: CreateTables

        private void Connect()
        {
            try
            {
                // With an empty address the method returns before touching objFTP, so the caller
                // sees IsConnected as false and stays in the disconnected state.
                if (objOptions.Import_strServerAddress.Length == 0)
                {
                    m_strMsg = "Invalid Server Address. Enter a valid";
                    m_strMsg += "\nAddress then try again.\nOperation Cancelled !";
                    objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":Connect", true, true);
                    return;
                }//End of if: 'objOptions.Import_strServerAddress.Length == 0'

                Cursor.Current = Cursors.WaitCursor;

                objFTP.ServerAddress = objOptions.Import_strServerAddress;
                objFTP.UserName = objOptions.Import_strUserName;
                objFTP.Password = objOptions.Import_strPassword;
                objFTP.ServerPort = objOptions.Import_iServerPort;

                // Mode and protocol must be set before Connect is called, because they govern how
                // the session is opened.
                SetConnectionMode(objOptions.Import_strTransferMode);
                SetProtocol(objOptions.Import_strTransferProtocol);

                // Failures here throw and end up in the catch below; the finally block restores
                // the cursor on every path.
                objFTP.Connect();

                if (objFTP.IsConnected)
                {
                    tsLabel1.Text = "Connected !";
                }
                else
                {
                    tsLabel1.Text = "ERROR Connecting to FTP !";
                }//End of if: 'objFTP.IsConnected'
            }//End of try
            catch (Exception ex) { objMsg.displayMessage(ex.Message, CLASS_TITLE + ":Connect", true, true); }
            finally { Cursor.Current = Cursors.Default; }
        }//End of method: Connect

        /// <summary>
        /// Builds m_strCurrentPath as the server directory plus the selected node's FullPath, with
        /// an optional extra name. Example: server directory "/home" with node "a\b" gives
        /// "/home\a\b". A separator is added between the two parts when the server directory does
        /// not already end with one, and the separator style is then converted to suit the server's
        /// system type.
        /// </summary>
        private void GetCurrentDirectory(string strGridNodeName)
        {
            string strRelativeFolderPath = "";
            string strOS = "";

            try
            {
                // Without a session the old path is left as it was.
                if (!objFTP.IsConnected) { return; }

                m_strCurrentPath = objFTP.ServerDirectory;

                if (treeFolders.Nodes.Count > 0)
                {
                    // FullPath joins node names from the root with the tree's separator, so it
                    // uses backslashes and is relative to the server directory.
                    strRelativeFolderPath = treeFolders.SelectedNode.FullPath;
                    if (strRelativeFolderPath.Length > 0)
                    {
                        if (!m_strCurrentPath.EndsWith("/") && !m_strCurrentPath.EndsWith("\\")) { m_strCurrentPath += "\\"; }
                        m_strCurrentPath += strRelativeFolderPath;
                    }
                }//End of if: 'treeFolders.Nodes.Count > 0'

                // Only called with "" in this form; with "docs" the path would become
                // "/home\a\b\docs" before conversion.
                if (strGridNodeName.Length > 0) { m_strCurrentPath = m_strCurrentPath + "\\" + strGridNodeName; }

                clsFTP objFTPHelper = new clsFTP();
                strOS = objFTP.GetSystemType().ToUpper();

                // Only system types starting with LINUX or UNIX pass false to the helper; every
                // other reply, such as a Windows server, passes true.
                if (strOS.StartsWith("LINUX") || strOS.StartsWith("UNIX"))
                {
                    m_strCurrentPath = objFTPHelper.CHANGE_PATH_SYNTAX(m_strCurrentPath, false);
                }
                else
                {
                    m_strCurrentPath = objFTPHelper.CHANGE_PATH_SYNTAX(m_strCurrentPath, true);
                }//End of if-else: 'strOS.StartsWith("LINUX") || strOS.StartsWith("UNIX")'

                // The path is appended directly after "Root", with no separator added between
                // them.
                tsLabel2.Text = "Current Directory: Root" + m_strCurrentPath;
            }//End of try
            catch (Exception ex) { objMsg.displayMessage(ex.Message, CLASS_TITLE + ":GCD", true, true); }
        }//End of method: GetCurrentDirectory

        private void PopulateGrid_Files()
        {
            string TNAME = "tblGrid_Files";

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Old rows are removed first so the grid shows only the folder being listed.
                ClearTable(TNAME);

                DataRow nRow;
                // Lists the path built by GetCurrentDirectory; an empty or stale path lists
                // whatever the server resolves it to.
                FTPFile[] ftpInfo = objFTP.GetFileInfos(m_strCurrentPath);

                if (ftpInfo.Length > 0)
                {
                    for (int i = 0; i < ftpInfo.Length; i++)
                    {
                        bool blnDir = false;
                        blnDir = ftpInfo[i].Dir;
                        if (blnDir)
                        {
                            nRow = objData.Tables[TNAME].NewRow();
                            // The "[Dir] " prefix is only shown in the grid; the tree node gets
                            // the bare name from CheckTreeNode.
                            nRow[0] = "[Dir] " + ftpInfo[i].Name;
                            nRow[1] = "";
                            nRow[2] = "";

                            objData.Tables[TNAME].Rows.Add(nRow);

                            // Each listing can add new nodes under the selected folder, so the
                            // tree grows as the user browses deeper.
                            CheckTreeNode(ftpInfo[i].Name);
                        }
                        else
                        {
                            nRow = objData.Tables[TNAME].NewRow();
                            nRow[0] = ftpInfo[i].Name;
                            // The size value is written as the library returns it with " KB"
                            // appended, so 2048 becomes "2048 KB".
                            nRow[1] = ftpInfo[i].Size + " KB";
                            nRow[2] = ftpInfo[i].LastModified;

                            objData.Tables[TNAME].Rows.Add(nRow);
                        }//End of if: 'blnDir'
                    }//End of loop: 'for (int i = 0; i < ftpInfo.Length; i++)'
                }//End of if: 'ftpInfo.Length > 0'

                //Refresh the grid
                c1GridFiles.Refresh();

                // The current row is set only when rows exist, since moving to row 0 of an empty
                // grid is not possible.
                if (objData.Tables[TNAME].Rows.Count > 0) { c1GridFiles.Row = 0; }
            }//End of try
            catch (Exception ex) { objMsg.displayMessage(ex.Message, CLASS_TITLE + ":PG_Files", true, true); }
            finally { Cursor.Current = Cursors.Default; }
        }//End of method: PopulateGrid_Files

        private void PopulateTree()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // BeginUpdate and EndUpdate hold back redrawing while the roots are cleared and
                // re-added.
                treeFolders.BeginUpdate();
                treeFolders.Nodes.Clear();

                // With no argument this lists the server's current directory, which becomes the
                // tree's root level.
                FTPFile[] ftpInfo = objFTP.GetFileInfos();

                if (ftpInfo.Length > 0)
                {
                    for (int i = 0; i < ftpInfo.Length; i++)
                    {
                        bool blnDir = false;
                        blnDir = ftpInfo[i].Dir;
                        // Only directories become nodes, and each is added with the same name for
                        // its key and its text.
                        if (blnDir)  { treeFolders.Nodes.Add(ftpInfo[i].Name); }
                    }//End of loop: 'for (int i = 0; i < ftpInfo.Length; i++)'
                }//End of if: 'ftpInfo.Length > 0'

                treeFolders.EndUpdate();
                treeFolders.CollapseAll();                

                objAL.Clear();
                objAL.TrimToSize();

                // Starts objAL again from the new roots, so keys from an earlier connection do not
                // block new nodes.
                foreach (TreeNode node in treeFolders.Nodes) { Recursive(node); }
            }//End of try
            catch (Exception ex) { objMsg.displayMessage(ex.Message, CLASS_TITLE + ":PT", true, true); }
            finally { Cursor.Current = Cursors.Default; }
        }//End of method: PopulateTree

        /// <summary>
        /// Walks a node and all its descendants depth first, adding each FullPath to objAL, parents
        /// before children.
        /// </summary>
        private void Recursive(TreeNode treeNode)
        {
            try
            {
                objAL.Add(treeNode.FullPath);

                foreach (TreeNode tn in treeNode.Nodes) { Recursive(tn); }
            }//End of try
            catch (Exception ex) { objMsg.displayMessage(ex.Message, CLASS_TITLE + ":RecursiveT", true, true); }
        }//End of method: Recursive

        private void SetConnectionMode(string strUserOption)
        {
            try
            {
                switch (strUserOption)
                {
                    case "Active": objFTP.ConnectMode = FTPConnectMode.ACTIVE; break;
                    // The spelling "Pasive" is the value matched here, so the stored option must
                    // use it to select passive mode.
                    case "Pasive": objFTP.ConnectMode = FTPConnectMode.PASV; break;
                    // Any unmatched value, including null or empty, falls back to active mode.
                    default: objFTP.ConnectMode = FTPConnectMode.ACTIVE; break;
                }//End of switch
            }//End of try
            catch (Exception ex) { objMsg.displayMessage(ex.Message, CLASS_TITLE + ":SCM", true, true); }
        }//End of method: SetConnectionMode

        private void SetProtocol(string strUserOption)
        {
            try
            {
                switch (strUserOption)
                {
                    case "FTP": objFTP.Protocol = FileTransferProtocol.FTP; break;
                    case "HTTP": objFTP.Protocol = FileTransferProtocol.HTTP; break;
                    case "SFTP": objFTP.Protocol = FileTransferProtocol.SFTP; break;
                    case "FTPS Implicit": objFTP.Protocol = FileTransferProtocol.FTPSImplicit; break;
                    case "FTPS Explicit": objFTP.Protocol = FileTransferProtocol.FTPSExplicit; break;
                    // Any unmatched protocol name falls back to plain FTP.
                    default: objFTP.Protocol = FileTransferProtocol.FTP; break;
                }//End of switch
            }//End of try
            catch (Exception ex) { objMsg.displayMessage(ex.Message, CLASS_TITLE + ":SP", true, true); }
        }//End of method: SetProtocol

        /// <summary>
        /// Releases the designer container, which owns imageList1; the FTP connection is disposed
        /// in FormClosing instead.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }//End of method: Dispose

        /// <summary>
        /// Creates and lays out the controls and attaches every event handler used by the form,
        /// including Load, FormClosing, AfterSelect and the grid's UnboundColumnFetch.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBrowseFTP));
            C1.Win.C1TrueDBGrid.Style style1 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style2 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style3 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style4 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style5 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style6 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style7 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style8 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style9 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style10 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style11 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Util.GridLines gridLines1 = new C1.Win.C1TrueDBGrid.Util.GridLines();
            C1.Win.C1TrueDBGrid.Style style12 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style13 = new C1.Win.C1TrueDBGrid.Style();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.BtnClose = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnConnect = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.treeFolders = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.c1GridFiles = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1GridFiles)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BtnClose,
            this.btnConnect,
            this.tsLabel1,
            this.tsLabel2});
            this.statusStrip1.Location = new System.Drawing.Point(0, 344);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(569, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // BtnClose
            // 
            this.BtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.BtnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnClose.ForeColor = System.Drawing.Color.Red;
            this.BtnClose.Image = ((System.Drawing.Image)(resources.GetObject("BtnClose.Image")));
            this.BtnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new System.Drawing.Size(50, 20);
            this.BtnClose.Text = "Close";
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.AutoSize = false;
            this.btnConnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnConnect.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConnect.ForeColor = System.Drawing.Color.Blue;
            this.btnConnect.Image = ((System.Drawing.Image)(resources.GetObject("btnConnect.Image")));
            this.btnConnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(74, 20);
            this.btnConnect.Text = "Connect";
            this.btnConnect.ToolTipText = "Connect to FTP site";
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // tsLabel1
            // 
            this.tsLabel1.ForeColor = System.Drawing.Color.Teal;
            this.tsLabel1.Margin = new System.Windows.Forms.Padding(10, 3, 0, 2);
            this.tsLabel1.Name = "tsLabel1";
            this.tsLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // tsLabel2
            // 
            this.tsLabel2.Name = "tsLabel2";
            this.tsLabel2.Size = new System.Drawing.Size(109, 17);
            this.tsLabel2.Text = "toolStripStatusLabel1";
            // 
            // treeFolders
            // 
            this.treeFolders.BackColor = System.Drawing.Color.Azure;
            this.treeFolders.ImageIndex = 0;
            this.treeFolders.ImageList = this.imageList1;
            this.treeFolders.Location = new System.Drawing.Point(12, 12);
            this.treeFolders.Name = "treeFolders";
            this.treeFolders.SelectedImageIndex = 0;
            this.treeFolders.ShowNodeToolTips = true;
            this.treeFolders.Size = new System.Drawing.Size(167, 317);
            this.treeFolders.TabIndex = 4;
            this.treeFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeFolders_AfterSelect);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "folder.ico");
            // 
            // c1GridFiles
            // 
            this.c1GridFiles.AllowFilter = true;
            this.c1GridFiles.AllowRowSelect = false;
            this.c1GridFiles.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.AllRows;
            this.c1GridFiles.AllowSort = true;
            this.c1GridFiles.CaptionHeight = 17;
            this.c1GridFiles.CaptionStyle = style1;
            this.c1GridFiles.CollapseColor = System.Drawing.Color.Black;
            this.c1GridFiles.DataChanged = false;
            this.c1GridFiles.BackColor = System.Drawing.Color.Empty;
            this.c1GridFiles.EditorStyle = style2;
            this.c1GridFiles.EmptyRows = true;
            this.c1GridFiles.EvenRowStyle = style3;
            this.c1GridFiles.ExpandColor = System.Drawing.Color.Black;
            this.c1GridFiles.ExtendRightColumn = true;
            this.c1GridFiles.FilterBarStyle = style4;
            this.c1GridFiles.FooterStyle = style5;
            this.c1GridFiles.GroupByCaption = "Drag a column header here to group by that column";
            this.c1GridFiles.GroupStyle = style6;
            this.c1GridFiles.HeadingStyle = style7;
            this.c1GridFiles.HighLightRowStyle = style8;
            this.c1GridFiles.Images.Add(((System.Drawing.Image)(resources.GetObject("c1GridFiles.Images"))));
            this.c1GridFiles.InactiveStyle = style9;
            this.c1GridFiles.Location = new System.Drawing.Point(188, 12);
            this.c1GridFiles.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.NoMarquee;
            this.c1GridFiles.Name = "c1GridFiles";
            this.c1GridFiles.OddRowStyle = style10;
            this.c1GridFiles.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1GridFiles.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1GridFiles.PreviewInfo.ZoomFactor = 75;
            this.c1GridFiles.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1GridFiles.PrintInfo.PageSettings")));
            this.c1GridFiles.PrintInfo.ShowOptionsDialog = false;
            this.c1GridFiles.RecordSelectors = false;
            this.c1GridFiles.RecordSelectorStyle = style11;
            this.c1GridFiles.RecordSelectorWidth = 17;
            gridLines1.Color = System.Drawing.Color.DarkGray;
            gridLines1.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.None;
            this.c1GridFiles.RowHeight = 15;
            this.c1GridFiles.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1GridFiles.ScrollTips = false;
            this.c1GridFiles.SelectedStyle = style12;
            this.c1GridFiles.Size = new System.Drawing.Size(369, 317);
            this.c1GridFiles.Style = style13;
            this.c1GridFiles.TabIndex = 6;
            this.c1GridFiles.Text = "c1TrueDBGrid1";
            this.c1GridFiles.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1GridFiles_UnboundColumnFetch);
            this.c1GridFiles.RowColChange += new C1.Win.C1TrueDBGrid.RowColChangeEventHandler(this.c1GridFiles_RowColChange);
            this.c1GridFiles.PropBag = resources.GetString("c1GridFiles.PropBag");
            // 
            // frmBrowseFTP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(569, 366);
            this.Controls.Add(this.c1GridFiles);
            this.Controls.Add(this.treeFolders);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBrowseFTP";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FTP Browser";
            this.Load += new System.EventHandler(this.frmBrowseFTP_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmBrowseFTP_FormClosing);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1GridFiles)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }//End of method: InitializeComponent

    }//End of class: frmBrowseFTP
}
