/*
 * Presents an application error to the user in a dialog, logs it, and writes diagnostic files for
 * support. Init picks the display text from the caller's message and exception and keeps both in
 * fields. The Load handler later reads them to build a key/value tree from the exception chain and
 * from the XML documents on DALROTIXInfo.CurrentInfo, then calls DALROTIXInfo.SaveErrorFiles with
 * null. The Continue and support buttons both export that tree to Error.pdf under
 * DALROTIXInfo.LocalParmPath and register it with AddErrorFile before closing; the support button
 * also asks for a folder and saves the files there. Static helpers show a one-button message box
 * and log the text afterwards.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;

namespace DALROTIX
{
    /// <summary>
    /// Error dialog: a readable message on the first tab, and on the second a tree of exception
    /// details plus the application, licence, session and other XML documents. Creating it logs the
    /// error; loading it saves the support files.
    /// </summary>
    public class DALROTIXError : BaseDialog
    {
        /// <summary>
        /// Exception given at construction, kept for the Load handler's tree. It is null for the
        /// message-only overload, and then the tree holds no exception rows.
        /// </summary>
        Exception holdException;
        /// <summary>
        /// Text shown in the message box and as the value of the tree's root "Error" row; set once
        /// by Init.
        /// </summary>
        String workMessage;
        /// <summary>
        /// True when the notes include DisplayOneLevel; read only inside Init, where it keeps the
        /// exception's message out of the shown text.
        /// </summary>
        Boolean DisplayOneLevel;

        public DALROTIXError(String inMessage, Exception e, params enErrorNotes[] args)
        {
            Init(inMessage, e, args);
        }
        public DALROTIXError(Exception e, params enErrorNotes[] args)
        {
            Init("", e, args);
        }

        /// <summary>
        /// Passes a null exception, so Init shows the message but never logs it, and the detail
        /// tree gets no exception rows.
        /// </summary>
        public DALROTIXError(String inMessage, params enErrorNotes[] args)
        {
            Init(inMessage, null, args);
        }

        /// <summary>
        /// The help-file overloads hand the name to BaseDialog and call Init with no notes, so
        /// DisplayOneLevel stays false and both texts are shown.
        /// </summary>
        public DALROTIXError(String inMessage, Exception e, string helpFileName)
            : base(helpFileName)
        {
            Init(inMessage, e);
        }
        public DALROTIXError(Exception e, string helpFileName)
            : base(helpFileName)
        {
            Init("", e);
        }

        /// <summary>
        /// Shared by all constructors. Only DisplayOneLevel is acted on; other notes are ignored,
        /// and an empty list leaves the defaults.
        /// </summary>
        void Init(String inMessage, Exception e, params enErrorNotes[] args)
        {
            InitializeComponent();
            DisplayOneLevel = false;
            if (args.Length > 0)
            {
                // A repeated note just sets the flag again; notes with no case fall through the
                // switch unchanged.
                foreach (enErrorNotes en in args)
                {
                    switch (en)
                    {
                        case enErrorNotes.DisplayOneLevel:
                            DisplayOneLevel = true;
                            break;
                    }
                }
            }
            // Fallback used only when the message is blank and there is no exception.
            workMessage = "Something went wrong, but I'm not sure what!";
            holdException = e;
            String noteMessage;

            // Decide message
            if (DALROTIXConvert.IsBlank(inMessage))
            {
                // With a blank message the exception's Message is both shown and logged, e.g. a
                // null message with "Disk full" shows "Disk full". With no exception either, the
                // fallback text is shown and nothing is logged.
                if (e != null)
                {
                    workMessage = e.Message;
                }
                noteMessage = workMessage;
            }
            else if (e == null)
            {
                workMessage = noteMessage = inMessage;
            }
            else
            {
                // DisplayOneLevel matters only when both a message and an exception are given. The
                // logged text always holds both, e.g. "Save failed" and "Disk full" log as "Save
                // failed: Disk full".
                if (DisplayOneLevel)
                {
                    // Just show the outside message
                    workMessage = inMessage;
                }
                else
                {
                    // The two line breaks leave an empty line between the caller's text and the
                    // exception's, so "Save failed" and "Disk full" appear as two paragraphs.
                    workMessage = inMessage + Environment.NewLine + Environment.NewLine + e.Message;
                }
                noteMessage = String.Format("{0}: {1}", inMessage, e.Message);
            }
            // txtMessage exists here only because InitializeComponent ran at the top of Init.
            txtMessage.Text = workMessage;

            // Log the message
            if (DALROTIXInfo.CurrentLogger != null && e != null)
            {
                // Logged at critical level only when an exception was given and a logger is set;
                // message-only dialogs are never logged here.
                DALROTIXInfo.CurrentLogger.logCritical(noteMessage);
            }

        }

        /// <summary>
        /// Disposes the components container when one exists, then lets BaseDialog release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        //Required method for Designer support - do not modify
        //the contents of this method with the code editor.
        void InitializeComponent()
        {
            this.txtMessage = new DevExpress.XtraEditors.MemoEdit();
            this.treeListError = new DevExpress.XtraTreeList.TreeList();
            this.tlColKey = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlColValue = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemMemoEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.groupControlMessage = new DevExpress.XtraEditors.GroupControl();
            this.groupControlDetail = new DevExpress.XtraEditors.GroupControl();
            this.xtraTabControlError = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageMessage = new DevExpress.XtraTab.XtraTabPage();
            this.TabPageDetail = new DevExpress.XtraTab.XtraTabPage();
            this.grpSupport = new DevExpress.XtraEditors.GroupControl();
            this.hyperLinkEdit1 = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblSupport = new DevExpress.XtraEditors.LabelControl();
            this.btnSupport = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtMessage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlMessage)).BeginInit();
            this.groupControlMessage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDetail)).BeginInit();
            this.groupControlDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlError)).BeginInit();
            this.xtraTabControlError.SuspendLayout();
            this.tabPageMessage.SuspendLayout();
            this.TabPageDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpSupport)).BeginInit();
            this.grpSupport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.Location = new System.Drawing.Point(13, 422);
            this.btnOK.Size = new System.Drawing.Size(73, 22);
            this.btnOK.Text = "Continue";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtMessage
            // 
            this.txtMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMessage.EditValue = "";
            this.txtMessage.Location = new System.Drawing.Point(2, 21);
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Properties.ReadOnly = true;
            this.txtMessage.Size = new System.Drawing.Size(404, 253);
            this.txtMessage.TabIndex = 8;
            // 
            // treeListError
            // 
            this.treeListError.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlColKey,
            this.tlColValue});
            this.treeListError.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListError.Location = new System.Drawing.Point(2, 21);
            this.treeListError.Name = "treeListError";
            this.treeListError.OptionsPrint.PrintAllNodes = true;
            this.treeListError.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit2});
            this.treeListError.Size = new System.Drawing.Size(404, 253);
            this.treeListError.TabIndex = 2;
            // 
            // tlColKey
            // 
            this.tlColKey.AppearanceCell.Options.UseTextOptions = true;
            this.tlColKey.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.tlColKey.Caption = "Key";
            this.tlColKey.FieldName = "Key";
            this.tlColKey.Name = "tlColKey";
            this.tlColKey.OptionsColumn.AllowEdit = false;
            this.tlColKey.OptionsColumn.AllowSort = false;
            this.tlColKey.OptionsColumn.ReadOnly = true;
            this.tlColKey.Visible = true;
            this.tlColKey.VisibleIndex = 0;
            this.tlColKey.Width = 157;
            // 
            // tlColValue
            // 
            this.tlColValue.AppearanceCell.Options.UseTextOptions = true;
            this.tlColValue.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.tlColValue.Caption = "Value";
            this.tlColValue.ColumnEdit = this.repositoryItemMemoEdit2;
            this.tlColValue.FieldName = "Value";
            this.tlColValue.Name = "tlColValue";
            this.tlColValue.OptionsColumn.AllowEdit = false;
            this.tlColValue.OptionsColumn.AllowSort = false;
            this.tlColValue.OptionsColumn.ReadOnly = true;
            this.tlColValue.Visible = true;
            this.tlColValue.VisibleIndex = 1;
            this.tlColValue.Width = 262;
            // 
            // repositoryItemMemoEdit2
            // 
            this.repositoryItemMemoEdit2.Name = "repositoryItemMemoEdit2";
            // 
            // groupControlMessage
            // 
            this.groupControlMessage.Controls.Add(this.txtMessage);
            this.groupControlMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControlMessage.Location = new System.Drawing.Point(0, 0);
            this.groupControlMessage.Name = "groupControlMessage";
            this.groupControlMessage.Size = new System.Drawing.Size(408, 276);
            this.groupControlMessage.TabIndex = 12;
            this.groupControlMessage.Text = "An error has occurred, as described here";
            // 
            // groupControlDetail
            // 
            this.groupControlDetail.Controls.Add(this.treeListError);
            this.groupControlDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControlDetail.Location = new System.Drawing.Point(0, 0);
            this.groupControlDetail.Name = "groupControlDetail";
            this.groupControlDetail.Size = new System.Drawing.Size(408, 276);
            this.groupControlDetail.TabIndex = 13;
            this.groupControlDetail.Text = "Boring technical details";
            // 
            // xtraTabControlError
            // 
            this.xtraTabControlError.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraTabControlError.Location = new System.Drawing.Point(10, 10);
            this.xtraTabControlError.Name = "xtraTabControlError";
            this.xtraTabControlError.SelectedTabPage = this.tabPageMessage;
            this.xtraTabControlError.Size = new System.Drawing.Size(413, 302);
            this.xtraTabControlError.TabIndex = 14;
            this.xtraTabControlError.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageMessage,
            this.TabPageDetail});
            // 
            // tabPageMessage
            // 
            this.tabPageMessage.Controls.Add(this.groupControlMessage);
            this.tabPageMessage.Name = "tabPageMessage";
            this.tabPageMessage.Size = new System.Drawing.Size(408, 276);
            this.tabPageMessage.Text = "Message";
            // 
            // TabPageDetail
            // 
            this.TabPageDetail.Controls.Add(this.groupControlDetail);
            this.TabPageDetail.Name = "TabPageDetail";
            this.TabPageDetail.Size = new System.Drawing.Size(408, 276);
            this.TabPageDetail.Text = "Details";
            // 
            // grpSupport
            // 
            this.grpSupport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.grpSupport.Controls.Add(this.hyperLinkEdit1);
            this.grpSupport.Controls.Add(this.lblSupport);
            this.grpSupport.Location = new System.Drawing.Point(9, 314);
            this.grpSupport.Name = "grpSupport";
            this.grpSupport.Size = new System.Drawing.Size(408, 102);
            this.grpSupport.TabIndex = 15;
            this.grpSupport.Text = "Tech Support";
            // 
            // hyperLinkEdit1
            // 
            this.hyperLinkEdit1.EditValue = "http://ccrsoftware.example/Support.htm";
            this.hyperLinkEdit1.Location = new System.Drawing.Point(29, 73);
            this.hyperLinkEdit1.Name = "hyperLinkEdit1";
            this.hyperLinkEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hyperLinkEdit1.Properties.Caption = "DALROTIXSoftware Support: http://www.ccrsoftware.example/Support.htm";
            this.hyperLinkEdit1.Size = new System.Drawing.Size(337, 18);
            this.hyperLinkEdit1.TabIndex = 17;
            // 
            // lblSupport
            // 
            this.lblSupport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSupport.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSupport.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblSupport.Location = new System.Drawing.Point(29, 25);
            this.lblSupport.Name = "lblSupport";
            this.lblSupport.Size = new System.Drawing.Size(374, 42);
            this.lblSupport.TabIndex = 0;
            this.lblSupport.Text = "If you need additional help, click on the Save Support Files button to save a set " +
                "of diagnostic files, then go to our Support website and submit a support ticket i" +
                "n our support portal";
            // 
            // btnSupport
            // 
            this.btnSupport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSupport.Location = new System.Drawing.Point(93, 420);
            this.btnSupport.Name = "btnSupport";
            this.btnSupport.Size = new System.Drawing.Size(115, 23);
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            toolTipTitleItem1.Text = "Save Support Files";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "This will save a set of diagnostic files in the folder that you specify. We sugges" +
                "t you create a folder just for these files. Send ALL of these files to support@" +
                "ccrsoftware.example";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.btnSupport.SuperTip = superToolTip1;
            this.btnSupport.TabIndex = 16;
            this.btnSupport.Text = "Save Support Files";
            this.btnSupport.Click += new System.EventHandler(this.btnSupport_Click);
            // 
            // DALROTIXError
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(437, 453);
            this.Controls.Add(this.btnSupport);
            this.Controls.Add(this.grpSupport);
            this.Controls.Add(this.xtraTabControlError);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "DALROTIXError";
            this.helpBaseDialog.SetShowHelp(this, true);
            this.Text = "DALROTIX Application Error";
            this.Load += new System.EventHandler(this.DALROTIXError_Load);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.xtraTabControlError, 0);
            this.Controls.SetChildIndex(this.grpSupport, 0);
            this.Controls.SetChildIndex(this.btnSupport, 0);
            ((System.ComponentModel.ISupportInitialize)(this.txtMessage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlMessage)).EndInit();
            this.groupControlMessage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDetail)).EndInit();
            this.groupControlDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlError)).EndInit();
            this.xtraTabControlError.ResumeLayout(false);
            this.tabPageMessage.ResumeLayout(false);
            this.TabPageDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpSupport)).EndInit();
            this.grpSupport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        #region ---------- DevExpress Objects ------------------------------
        System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.MemoEdit txtMessage;
        private DevExpress.XtraTreeList.TreeList treeListError;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlColKey;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlColValue;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit2;
        private DevExpress.XtraEditors.GroupControl groupControlMessage;
        private DevExpress.XtraEditors.GroupControl groupControlDetail;
        private DevExpress.XtraTab.XtraTabControl xtraTabControlError;
        private DevExpress.XtraTab.XtraTabPage tabPageMessage;
        private DevExpress.XtraTab.XtraTabPage TabPageDetail;
        private DevExpress.XtraEditors.GroupControl grpSupport;
        private DevExpress.XtraEditors.LabelControl lblSupport;
        private DevExpress.XtraEditors.SimpleButton btnSupport;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit1;


        #endregion

        /// <summary>
        /// Fires when the form is first shown, after Init has set workMessage and holdException,
        /// which it reads from there.
        /// </summary>
        private void DALROTIXError_Load(object sender, EventArgs e)
        {
            // Every node is appended between BeginUnboundLoad and EndUnboundLoad, with ExpandAll
            // before the end, so the tree is filled in one pass.
            treeListError.BeginUnboundLoad();

            DevExpress.XtraTreeList.Nodes.TreeListNode workNod;
            // Root node; everything else, including the info documents, hangs beneath it.
            workNod = treeListError.AppendNode(new object[] { "Error", workMessage }, null);
            // A failure part way through keeps any rows already appended and logs only the
            // failure's message at error level; the info documents below are still added.
            try
            {
                // Full display an Exception in a TreeList
                CreateDisplay(workNod, holdException);
            }
            catch (Exception displayException)
            {
                if (DALROTIXInfo.CurrentLogger != null)
                {
                    DALROTIXInfo.CurrentLogger.logError(displayException.Message);
                }
            }

            // Add Environment and other information
            try
            {
                // One try covers all four documents, so a failure in one skips those after it. The
                // exception tree above is already built by then.
                if (DALROTIXInfo.CurrentInfo != null)
                {
                    if (DALROTIXInfo.CurrentInfo.ApplicationInfo != null)
                    {
                        // An XmlDocument with no root gives a null DocumentElement, and
                        // AddWithChildren then throws on its first read of the node.
                        XmlNode ownerDocument = DALROTIXInfo.CurrentInfo.ApplicationInfo.DocumentElement;
                        AddWithChildren(ownerDocument, workNod);
                    }
                    if (DALROTIXInfo.CurrentInfo.LicenseInfo != null)
                    {
                        XmlNode ownerDocument = DALROTIXInfo.CurrentInfo.LicenseInfo.DocumentElement;
                        AddWithChildren(ownerDocument, workNod);
                    }
                    if (DALROTIXInfo.CurrentInfo.SessionInfo != null)
                    {
                        XmlNode ownerDocument = DALROTIXInfo.CurrentInfo.SessionInfo.DocumentElement;
                        AddWithChildren(ownerDocument, workNod);
                    }
                    if (DALROTIXInfo.CurrentInfo.OtherInfo != null)
                    {
                        XmlNode ownerDocument = DALROTIXInfo.CurrentInfo.OtherInfo.DocumentElement;
                        AddWithChildren(ownerDocument, workNod);
                    }
                }
            }
            catch (Exception displayException)
            {
                if (DALROTIXInfo.CurrentLogger != null)
                {
                    DALROTIXInfo.CurrentLogger.logError(displayException.Message);
                }

            }

            treeListError.ExpandAll();
            treeListError.EndUnboundLoad();

            // Save all the Error Support files
            DALROTIXInfo.SaveErrorFiles(null);
        }

        // Dig down when we get an inner exception
        // Buffer against an exeption when displaying a Document
        void CreateDisplay(DevExpress.XtraTreeList.Nodes.TreeListNode workNod, Exception workException)
        {
            // A null exception adds nothing, leaving only the root row and any info documents.
            if (workException == null)
            {
                return;
            }
            // TargetSite, Source and StackTrace can be null for an exception that was never
            // thrown; the row is still added.
            treeListError.AppendNode(new object[] { "Target", workException.TargetSite }, workNod);
            treeListError.AppendNode(new object[] { "Source", workException.Source }, workNod);
            treeListError.AppendNode(new object[] { "Trace", workException.StackTrace }, workNod);

            try
            {
                // The cast throws for any other exception type and the empty catch drops it, so
                // plain exceptions show only the three rows above. Errors while adding either
                // document are dropped the same way.
                DALROTIXException dalrotixException = (DALROTIXException)workException;
                // The source document, then the result document, go under the same node as the
                // Target, Source and Trace rows and before any inner exception row.
                if (dalrotixException.SourceDocument != null)
                {
                    XmlNode ownerDocument = dalrotixException.SourceDocument.DocumentElement;
                    AddWithChildren(ownerDocument, workNod);
                }
                if (dalrotixException.ResultDocument != null)
                {
                    XmlNode ownerDocument = dalrotixException.ResultDocument.DocumentElement;
                    AddWithChildren(ownerDocument, workNod);
                }
            }
            catch
            {
            }

            // Example: A wrapping B wrapping C gives Error > Inner Error (B's message) > Inner
            // Error (C's message), each level holding its own Target, Source and Trace rows;
            // recursion stops at the first null InnerException.
            if (workException.InnerException != null)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode newNod;
                newNod =
                    treeListError.AppendNode(new object[] { "Inner Error", workException.InnerException.Message }, workNod);
                // Each inner exception nests under the one before it, so tree depth follows the
                // length of the chain.
                CreateDisplay(newNod, workException.InnerException);
            }
        }
        // Helper method to add an Xml node to the TreeList
        void AddWithChildren(XmlNode xnod, DevExpress.XtraTreeList.Nodes.TreeListNode treeNod)
        {
            // Text are handled by the InnerText display. Ignore them
            if (xnod.NodeType == XmlNodeType.Text)
            {
                return;
            }
            // Equal only when the node has no child markup, so leaf elements show their text on
            // one row. Other elements show Value, which is null for elements, and their children
            // follow as rows.
            if (xnod.InnerText == xnod.InnerXml)
            {
                // Example: <Name>Bob</Name> has InnerText and InnerXml both "Bob", giving one row
                // ("Name", "Bob"). <User><Name>Bob</Name></User> differs ("Bob" against
                // "<Name>Bob</Name>"), so it gets a ("User", null) row with its child under it.
                // Either way the new row becomes the parent for attributes and children.
                treeNod = treeListError.AppendNode(new object[] { xnod.Name, xnod.InnerText }, treeNod);
            }
            else
            {
                treeNod = treeListError.AppendNode(new object[] { xnod.Name, xnod.Value }, treeNod);
            }

            // Output any attributes
            if (xnod.NodeType == XmlNodeType.Element)
            {
                // Only elements get attribute and child rows; any other node kind, such as a
                // comment, stops at its own row.
                XmlNamedNodeMap attList;
                attList = xnod.Attributes;
                // Attributes go in before child nodes and are prefixed "Att:" to tell them apart.
                foreach (XmlNode attNod in attList)
                {
                    // Each attribute is a leaf row, e.g. id="7" gives ("Att: id", "7").
                    treeListError.AppendNode(new object[] { String.Format("Att: {0}", attNod.Name), attNod.Value }, treeNod);
                }
                if (xnod.HasChildNodes)
                {
                    // Children are visited in document order, and each recursive call appends
                    // under this element's row, so tree depth matches XML nesting.
                    for (XmlNode childNod = xnod.FirstChild; childNod != null; childNod = childNod.NextSibling)
                    {
                        AddWithChildren(childNod, treeNod);
                    }
                }
            }
        }
        #region ---------- Static Methods ---------------------------------
        // Static methods for OK + LogError messages
        public static void Warning(String message)
        {
            // XtraMessageBox.Show is modal, so the log entry is written only after the user closes
            // the box. Warning logs at error level, while Stop, Info and Note log at info level.
            XtraMessageBox.Show(message
                , "Warning"
                , MessageBoxButtons.OK, MessageBoxIcon.Warning);
            if (DALROTIXInfo.CurrentLogger != null)
            {
                DALROTIXInfo.CurrentLogger.logError(message);
            }
        }
        public static void Stop(String message)
        {
            XtraMessageBox.Show(message
                , "Stop"
                , MessageBoxButtons.OK, MessageBoxIcon.Stop);
            if (DALROTIXInfo.CurrentLogger != null)
            {
                DALROTIXInfo.CurrentLogger.logInfo(message);
            }
        }
        public static void Info(String message)
        {
            XtraMessageBox.Show(message
                , "Information"
                , MessageBoxButtons.OK, MessageBoxIcon.Information);
            if (DALROTIXInfo.CurrentLogger != null)
            {
                DALROTIXInfo.CurrentLogger.logInfo(message);
            }
        }
        public static void Note(String message)
        {
            XtraMessageBox.Show(message
                , "Note"
                , MessageBoxButtons.OK, MessageBoxIcon.None);
            if (DALROTIXInfo.CurrentLogger != null)
            {
                DALROTIXInfo.CurrentLogger.logInfo(message);
            }
        }
        #endregion
        /// <summary>
        /// Exports the whole detail tree to Error.pdf and adds it to DALROTIXInfo's error files. It
        /// does not throw to its callers, because any failure becomes an Info box.
        /// </summary>
        private void SaveErrorPDF()
        {
            try
            {
                // Leaves the dialog on the Details tab after the export.
                xtraTabControlError.SelectedTabPage = TabPageDetail;
                // The fixed name means each export replaces the last Error.pdf in that folder.
                String fileName = String.Format(@"{0}\Error.pdf", DALROTIXInfo.LocalParmPath);
                // If the export throws, AddErrorFile below is skipped, so only a file that was
                // written gets added.
                treeListError.ExportToPdf(fileName);
                DALROTIXInfo.AddErrorFile(new DALROTIXErrorFile(fileName));
            }
            catch (Exception e)
            {
                // A failed export is reported and logged at info level, and the caller still
                // closes the dialog.
                Info(String.Format("Can't create the Error.PDF file: {0}", e.Message));
            }
        }
        #region ---------- Buttons ----------------------------------------
        /// <summary>
        /// Close runs even when the export fails, because SaveErrorPDF catches its own errors.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The PDF is written on Continue as well as on the support button. Closing the window
            // any other way writes none.
            SaveErrorPDF();
            Close();
        }
        private void btnSupport_Click(object sender, EventArgs e)
        {
            try
            {
                // The PDF is written before the folder prompt, so it is there even if the user
                // cancels.
                SaveErrorPDF();
                // Ask user if they want to save the files
                FolderBrowserDialog fd = new FolderBrowserDialog();
                fd.Description = "Select a folder to store the support files.";
                String parmPath = DALROTIXInfo.LocalDocumentPath;
                // Created so the folder browser can open on it.
                if (!Directory.Exists(parmPath))
                {
                    Directory.CreateDirectory(parmPath);
                }
                fd.SelectedPath = parmPath;

                System.Windows.Forms.DialogResult result = fd.ShowDialog();
                // Only OK saves; on cancel nothing beyond the PDF is written, and the dialog still
                // closes in the finally block.
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    // The same save as at Load, but into the folder the user chose instead of with
                    // a null path.
                    DALROTIXInfo.SaveErrorFiles(fd.SelectedPath);
                    // Shown after saving, naming the chosen folder and the support page, and
                    // logged at info level by Info.
                    DALROTIXError.Info(String.Format("Attach all of the files in {0} to a support ticket at http://www.ccrsoftware.example/Support.htm", fd.SelectedPath));
                }
            }
            finally
            {
                // The dialog closes whether the user cancels, finishes or an exception occurs; any
                // exception still propagates after Close.
                Close();
            }
        }
        #endregion
    }
}
