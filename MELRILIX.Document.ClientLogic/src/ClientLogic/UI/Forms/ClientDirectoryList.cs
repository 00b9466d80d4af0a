using System;
using System.Windows.Forms;
using System.Xml;
using MELRILIX.Document.ClientLogic.Classes;

namespace MELRILIX.Document.ClientLogic.UI.Forms
{
    /// <summary>
    /// Lets the user pick a directory of a client's template. The template is the XML the service
    /// returns for a client: a ClientTemplate root with nested d elements, each carrying its code
    /// in c and its name in n. The tree starts with the client's root directory (code 0).
    /// </summary>
    internal sealed class ClientDirectoryList : UIDialogBase
    {
        #region Declarations
        private System.Windows.Forms.TreeView tvDirectories;
        private System.Windows.Forms.Label lblDirectory;
        private System.ComponentModel.Container components = null;
        private int _directoryCount = 0;
        private bool _allowRoot = true;
        private string _selectedPath = @"\";
        private int _selectedDirectoryCode = 0;
        #endregion

        #region Constructors
        /// <summary>
        /// Directory picker for a new document, where the client's root directory may be chosen.
        /// </summary>
        /// <param name="templateXml">Template XML of the client.</param>
        public ClientDirectoryList(string templateXml)
            : this(templateXml, true)
        {
        }

        /// <summary>
        /// Directory picker.
        /// </summary>
        /// <param name="templateXml">Template XML of the client.</param>
        /// <param name="allowRoot">False when only a directory below the root may be chosen,
        /// as in the search panels where the root means no directory.</param>
        public ClientDirectoryList(string templateXml, bool allowRoot)
        {
            InitializeComponent();
            _allowRoot = allowRoot;
            LoadTemplate(templateXml);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Number of directories in the tree, the root included, so 1 means the template has none.
        /// </summary>
        public int DirectoryCount
        {
            get { return _directoryCount; }
        }

        /// <summary>
        /// Path of the chosen directory, e.g. "\Tax\2012"; "\" is the client's root.
        /// </summary>
        public string SelectedPath
        {
            get { return _selectedPath; }
            set { _selectedPath = (value == null || value.Trim() == string.Empty) ? @"\" : value; }
        }

        /// <summary>
        /// Code of the chosen directory; setting it before the dialog opens preselects that node.
        /// </summary>
        public int SelectedDirectoryCode
        {
            get { return _selectedDirectoryCode; }
            set
            {
                _selectedDirectoryCode = value;
                TreeNode found = FindNode(tvDirectories.Nodes, value);
                if (found != null)
                {
                    tvDirectories.SelectedNode = found;
                }
            }
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.tvDirectories = new System.Windows.Forms.TreeView();
            this.lblDirectory = new System.Windows.Forms.Label();
            this.pnlTopContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbUser)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSubTitle
            // 
            this.lblSubTitle.Text = "Select Directory";
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(150, 7);
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(262, 7);
            // 
            // lblLoggedUser
            // 
            this.lblLoggedUser.Location = new System.Drawing.Point(152, 98);
            // 
            // pbUser
            // 
            this.pbUser.Location = new System.Drawing.Point(328, 90);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Location = new System.Drawing.Point(-14, 372);
            // 
            // lblDirectory
            // 
            this.lblDirectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblDirectory.Location = new System.Drawing.Point(8, 80);
            this.lblDirectory.Name = "lblDirectory";
            this.lblDirectory.Size = new System.Drawing.Size(336, 16);
            this.lblDirectory.TabIndex = 0;
            this.lblDirectory.Text = "&Directories";
            // 
            // tvDirectories
            // 
            this.tvDirectories.HideSelection = false;
            this.tvDirectories.Location = new System.Drawing.Point(8, 98);
            this.tvDirectories.Name = "tvDirectories";
            this.tvDirectories.Size = new System.Drawing.Size(344, 264);
            this.tvDirectories.TabIndex = 1;
            this.tvDirectories.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvDirectories_AfterSelect);
            this.tvDirectories.DoubleClick += new System.EventHandler(this.tvDirectories_DoubleClick);
            // 
            // ClientDirectoryList
            // 
            this.ClientSize = new System.Drawing.Size(360, 408);
            this.Controls.Add(this.lblDirectory);
            this.Controls.Add(this.tvDirectories);
            this.Name = "ClientDirectoryList";
            this.Text = "Select Directory";
            this.Controls.SetChildIndex(this.tvDirectories, 0);
            this.Controls.SetChildIndex(this.lblDirectory, 0);
            this.Controls.SetChildIndex(this.pnlTopContainer, 0);
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.pnlTopContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbUser)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Methods
        /// <summary>
        /// Builds the tree from the template. A template that does not load leaves only the root,
        /// and the error is logged.
        /// </summary>
        private void LoadTemplate(string templateXml)
        {
            TreeNode root = new TreeNode(@"\");
            root.Tag = 0;
            tvDirectories.Nodes.Add(root);
            _directoryCount = 1;
            try
            {
                XmlDocument template = new XmlDocument();
                template.XmlResolver = null;
                template.LoadXml(templateXml);
                AddDirectories(template.DocumentElement, root);
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex, false);
            }
            root.Expand();
            tvDirectories.SelectedNode = root;
        }

        private void AddDirectories(XmlNode parentNode, TreeNode parentTreeNode)
        {
            foreach (XmlNode node in parentNode.ChildNodes)
            {
                // Only d elements with a numeric code are directories.
                int code;
                if (node.Name != "d" || node.Attributes["c"] == null || !int.TryParse(node.Attributes["c"].Value, out code))
                {
                    continue;
                }
                TreeNode treeNode = new TreeNode(node.Attributes["n"] != null ? node.Attributes["n"].Value : code.ToString());
                treeNode.Tag = code;
                parentTreeNode.Nodes.Add(treeNode);
                _directoryCount++;
                AddDirectories(node, treeNode);
            }
        }

        private TreeNode FindNode(TreeNodeCollection nodes, int code)
        {
            foreach (TreeNode node in nodes)
            {
                if ((int)node.Tag == code)
                {
                    return node;
                }
                TreeNode found = FindNode(node.Nodes, code);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// The path of a node is the names from the root down, each after a backslash.
        /// </summary>
        private static string GetPath(TreeNode node)
        {
            string path = string.Empty;
            for (TreeNode current = node; current != null && current.Parent != null; current = current.Parent)
            {
                path = @"\" + current.Text + path;
            }
            return path == string.Empty ? @"\" : path;
        }
        #endregion

        #region Control Events
        private void tvDirectories_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The root can be confirmed only where the caller allows it.
            cmdOk.Enabled = _allowRoot || e.Node.Parent != null;
        }

        private void tvDirectories_DoubleClick(object sender, EventArgs e)
        {
            if (tvDirectories.SelectedNode != null && tvDirectories.SelectedNode.Nodes.Count == 0 && cmdOk.Enabled)
            {
                cmdOk.PerformClick();
            }
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            if (tvDirectories.SelectedNode == null)
            {
                // Nothing chosen: keep the dialog open.
                return;
            }
            _selectedDirectoryCode = (int)tvDirectories.SelectedNode.Tag;
            _selectedPath = GetPath(tvDirectories.SelectedNode);
            DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
