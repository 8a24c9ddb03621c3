/*
 * Shows an XML document as indented, read-only text in a resizable dialog that the inherited OK
 * button closes. The constructor builds the controls, then fills the memo from Indented. Indented
 * writes the document through an indenting XmlWriter into a string, leaving out the XML
 * declaration, and a null document gives empty text.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DALROTIX;

namespace DALROTIX
{
	/// <summary>
	/// Shows an XML document (a qbXML request or response) as indented text, read only, with OK
	/// to close.
	/// </summary>
	public class DALROTIXDisplayXML : BaseDialog
	{
		private DevExpress.XtraEditors.MemoEdit memoXML;
		private System.ComponentModel.IContainer components;

		public DALROTIXDisplayXML(XmlDocument inDocument)
		{
			InitializeComponent();
			// memoXML exists only after InitializeComponent has run, so this line must come after
			// it.
			memoXML.Text = Indented(inDocument);
		}

		/// <summary>
		/// The document as indented text; empty for no document.
		/// </summary>
		private static string Indented(XmlDocument inDocument)
		{
			if (inDocument == null)
			{
				return "";
			}
			using (StringWriter sw = new StringWriter())
			{
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.Indent = true;
				settings.OmitXmlDeclaration = true;
				using (XmlWriter xw = XmlWriter.Create(sw, settings))
				{
					inDocument.Save(xw);
				}
				// The string is read only after the XmlWriter's using block has ended, because
				// disposing the writer flushes its buffered text into sw.
				return sw.ToString();
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.memoXML = new DevExpress.XtraEditors.MemoEdit();
			((System.ComponentModel.ISupportInitialize)(this.memoXML.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Location = new System.Drawing.Point(505, 430);
			this.btnOK.Name = "btnOK";
			// 
			// memoXML
			// 
			this.memoXML.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.memoXML.Location = new System.Drawing.Point(8, 8);
			this.memoXML.Name = "memoXML";
			this.memoXML.Properties.ReadOnly = true;
			this.memoXML.Size = new System.Drawing.Size(572, 412);
			this.memoXML.TabIndex = 0;
			// 
			// DALROTIXDisplayXML
			// 
			this.ClientSize = new System.Drawing.Size(588, 461);
			this.Controls.Add(this.memoXML);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.Name = "DALROTIXDisplayXML";
			this.helpBaseDialog.SetShowHelp(this, true);
			this.Text = "XML";
			this.Controls.SetChildIndex(this.memoXML, 0);
			this.Controls.SetChildIndex(this.btnOK, 0);
			((System.ComponentModel.ISupportInitialize)(this.memoXML.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
