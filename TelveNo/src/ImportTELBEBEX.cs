/*
 * Lets the user pick an XML file and hands each child node of its root, in document order, to the
 * import object given at construction, advancing a progress bar once per node. A wait window stays
 * open while loading and processing and is closed even if either fails. If the root has no
 * children, a single error result naming the root is reported instead.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace DALROTIX
    {
    public partial class ImportTELBEBEX : BaseDialogAdv
        {
        /// <summary>
        /// Set only by the public constructor; the private one leaves it null.
        /// </summary>
        private TELBEBEXImportInvoice dowork;

        private ImportTELBEBEX()
            {
            InitializeComponent();
            }
        public ImportTELBEBEX(TELBEBEXImportInvoice inTELBEBEX)
            {
            InitializeComponent();
            dowork = inTELBEBEX;
            }

        private void btnStart_Click(object sender, EventArgs e)
            {
            if (dlgOpenFile.ShowDialog() == DialogResult.OK)
                {

                // Read in the XML file.

                XmlDocument xmlDoc;

                Waiting wait = new Waiting("Processing the file...");

                try
                    {
                    wait.Show();

                    XmlTextReader reader = new XmlTextReader(dlgOpenFile.FileName);
                    // With no resolver, external references such as DTDs are not fetched while
                    // loading.
                    reader.XmlResolver = null;

                    // Load the file into the XmlDocument.
                    xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    try
                        {
                        xmlDoc.Load(reader);
                        }
                    finally
                        {
                        // Runs even when Load throws, so the file is released before the exception
                        // leaves.
                        reader.Close();
                        }
                    // Get the base node.

                    XmlNode node = xmlDoc.DocumentElement;


                    if (node.HasChildNodes)
                      {
                      XmlNodeList children = node.ChildNodes;

                      // ChildNodes counts every node kind, so comments are also passed to Process
                      // and counted.
                      ProgBarStart(children.Count);

                      try
                        {
                        foreach (XmlNode detail in children)
                          {
                          dowork.Process(detail);
                          ProgBarStep();
                          }
                        }
                      finally
                        {
                        // Resets the bar even when Process throws; the exception still propagates
                        // after the wait window closes.
                        ProgBarEnd();
                        }
                      }
                    else
                        dowork.processResult(enDALROTIXResult.Error, "No children nodes in main document", node.Name);

                    }
                finally
                    {
                    wait.Close();
                    }
                }
            // Also reached when the file dialog is cancelled, so the form closes either way.
            Close();
            }
        }
    }
