using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Text;
using System.ComponentModel;

#pragma warning disable 1591

namespace DALROTIX
{
    /// <summary>
    /// Keeps one XML settings file, by default "&lt;path&gt;\DALROTIX.xml". The top-level element
    /// has Company children named by a Name attribute, and every change is written to disk unless
    /// HoldOffOnWriting is set.
    /// </summary>
    public class DALROTIXParmBase : ICCRBaseObject
    {
        // Name of XML parent element
        protected string primary = "Parameters";
        // full path + file name
        protected string fullFileName = "";
        public string FullFileName
        {
            get { return fullFileName; }
        }
        // settings file
        private FileInfo fiSettingsFile;
        // directory
        private string baseDirectory;
        public string BaseDirectory
        {
            get { return baseDirectory; }
        }
        // document
        protected XmlDocument docData;
        // root document element name
        const String companyElement = "Company";
        // company name
        const String companyAttribute = "Name";
        // name of the file
        protected string fileName;
        // name of the file
        protected string helpName;
        // current company node
        protected XmlNode companyNode;
        // current company name
        private string companyName;
        // is Settings file new
        protected bool isNew;
        public bool IsNew
        {
            get
            {
                return isNew;
            }
            set
            {
                isNew = value;
            }
        }

        /// <summary>
        /// Hold off on writing parms file to disk.
        /// Default is false to save disk I/O time
        /// </summary>
        static bool holdOffOnWriting = false;
        public static bool HoldOffOnWriting
        {
            get
            {
                return holdOffOnWriting;
            }
            set
            {
                holdOffOnWriting = value;
            }
        }

        public DALROTIXParmBase(string strPath, string strFile, string helpFileName)
        {
            Init(strPath, strFile, helpFileName);
        }

        protected void Init(string strPath, string strFile, string helpFileName)
        {
            helpName = helpFileName;
            // vLoc records the step reached and is passed into the thrown exception, so a failure
            // can be traced to the step where it happened.
            int vLoc = 0;
            try
            {
                if (strPath == null)
                {
                    // A null path means the current directory and is not created or checked.
                    strPath = ".";
                }
                else if (!Directory.Exists(strPath))
                {
                    try
                    {
                        Directory.CreateDirectory(strPath);
                    }
                    catch (UnauthorizedAccessException unauthAccessEx)
                    {
                        DALROTIXPermissionException dalrotixEx = new DALROTIXPermissionException(this,
                            vLoc,
                            string.Format("You are being denied permission to create a folder at this location {0}. Either the Drive/Path does not exist or you do not have read/write/create permission.", strPath),
                            unauthAccessEx,
                            strPath, strFile);

                        throw dalrotixEx;
                    }
                    catch (DirectoryNotFoundException dirNotFoundEx)
                    {
                        DALROTIXPermissionException dalrotixEx = new DALROTIXPermissionException(this,
                            vLoc,
                            string.Format("This path does not exist: {0}.", strPath),
                            dirNotFoundEx,
                            strPath, strFile);

                        // Lets callers tell a missing drive or parent path apart from a denied
                        // permission.
                        dalrotixEx.DriveNotExist = true;
                        throw dalrotixEx;
                    }
                }
                vLoc = 1;
                baseDirectory = strPath;
                if (strFile == null)
                {
                    strFile = "DALROTIX";
                }
                fileName = strFile;

                fullFileName = string.Format(@"{0}\{1}.xml", strPath, strFile);

                vLoc = 2;
                DALROTIXInfo.AddErrorFile(new DALROTIXErrorFile(fullFileName));
                vLoc = 3;
                fiSettingsFile = new FileInfo(fullFileName);

                vLoc = 4;
                // A missing file is created at once with only the root element, unless writing is
                // held off.
                if (fiSettingsFile.Exists)
                {
                    vLoc = 5;
                    ReadSettings();
                }
                else
                {
                    vLoc = 6;
                    docData = new XmlDocument();
                    Create();
                    WriteSettings();
                }
                vLoc = 7;
            }
            catch (DALROTIXPermissionException ccrpermEx)
            {
                // Rethrown separately so the permission details are not wrapped in the generic
                // exception below.
                throw ccrpermEx;
            }
            catch (Exception ex)
            {
                DALROTIXException dalrotixEx = new DALROTIXException(this, vLoc, string.Format("Cannot Open/Create a parameter file: {0} {1}", strPath, strFile), ex);
                throw dalrotixEx;
            }
        }
        // constructor for Date/Time
        public DALROTIXParmBase()
        {
        }

        public virtual string ClassName()
        {
            return "DALROTIXParmBase";
        }

        #region Settings
        /// <summary>
        /// Create a document root with an XmlElement whose tag is "company".
        /// A document must have a root to be valid.
        /// </summary>
        protected virtual void Create()
        {
            // This only logs; the code after it goes on and uses docData.
            if (fiSettingsFile == null)
            {
                DALROTIXInfo.CurrentLogger.logError("fiSettingsFile null");
            }

            // Create the document element
            XmlElement docElement = docData.CreateElement(primary);
            docData.AppendChild(docElement);
        }

        /// <summary>
        /// does file exist
        /// </summary>
        [Browsable(false)]
        public bool Exists
        {
            get 
            {
                return fiSettingsFile.Exists;
            }
        }
        /// <summary>
        ///  Reads Settings into the XML doc.
        /// </summary>
        public void ReadSettings()
        {
            if (fiSettingsFile == null)
            {
                DALROTIXInfo.CurrentLogger.logError("fiSettingsFile null");
            }

            docData = new XmlDocument();
            try
            {
                if (! fiSettingsFile.Exists)
                {
                    Create();
                    return;
                }
                XmlTextReader textReader =
                new XmlTextReader(fiSettingsFile.ToString());
                // A null resolver stops external resources such as a DTD from being fetched while
                // the file loads.
                textReader.XmlResolver = null;

                docData.Load(textReader);
                textReader.Close();
                XmlElement element_root = docData.DocumentElement;
                // The root name from the file replaces "Parameters", so all later paths built from
                // it match the file actually loaded.
                primary = element_root.LocalName;

                // The whole settings document is logged on each read, but only at VERBOSE.
                DALROTIXInfo.CurrentLogger.logAll(ENLogRequest.INFO, docData);
            }
            catch (UnauthorizedAccessException unauthAccessEx)
            {
                throw new DALROTIXPermissionException(this,
                    6,
                    string.Format("You are being denied permission to read informationfrom this location. You must have read/write/create permission at {0}", baseDirectory),
                    unauthAccessEx,
                    baseDirectory, fiSettingsFile.Name);
            }
            catch (Exception ex)
            {
                throw new DALROTIXException(this, 4, "Cannot read application settings", ex);
            }
        }

        /// <summary>
        /// Write Settings from XML doc
        /// </summary>
        public void WriteSettings()
        {
            if (HoldOffOnWriting)
            {
                return;
            }

            if (fiSettingsFile == null)
            {
                DALROTIXInfo.CurrentLogger.logError("fiSettingsFile null");
            }

            if (docData == null)
            {
                return;
            }
            try
            {
                XmlTextWriter writer =
                    new XmlTextWriter(fiSettingsFile.ToString(), System.Text.Encoding.Default);

                // if you don't do this, the output is put on a single line
                writer.Indentation = 4;
                writer.Formatting = Formatting.Indented;

                docData.Save(writer);
                writer.Close();
                DALROTIXInfo.CurrentLogger.logAll(ENLogRequest.INFO, docData);
            }
            catch (UnauthorizedAccessException unauthAccessEx)
            {
                throw new DALROTIXPermissionException(this,
                    7,
                    string.Format("You are being denied permission to write information to this location. You must have read/write/create permission at {0}", baseDirectory),
                    unauthAccessEx,
                    baseDirectory, fiSettingsFile.Name);
            }
            catch (Exception ex)
            {
                throw new DALROTIXException(this, 5, "Cannot save application settings", ex);
            }
        }
        /// <summary>
        /// Add an element to the Root Element
        /// </summary>
        /// <param name="name"></param>
        /// <param name="val"></param>
        public void AddMainElement(string name, string val)
        {
            // The path is rooted at the document element, so an existing child with that name is
            // updated rather than added again.
            string path = string.Format("/{0}/{1}", primary, name);
            if (fiSettingsFile == null)
            {
                DALROTIXInfo.CurrentLogger.logError("fiSettingsFile null");
            }
            XmlNode  nodeD = docData.DocumentElement;
            AddElement(nodeD, path, name, val);
        }
        /// <summary>
        /// Add an element to the Root Element
        /// </summary>
        /// <param name="elemname"></param>
        /// <param name="attribname"></param>
        /// <param name="attribval"></param>
        public void AddMainElementAttribute(string elemname, string attribname, string attribval)
        {
            if (fiSettingsFile == null)
            {
                DALROTIXInfo.CurrentLogger.logError("fiSettingsFile null");
            }
            if ((docData == null) || (elemname == null) || (attribname == null))
            {
                return;
            }
            XmlElement docElement = docData.DocumentElement;

            // This always appends a new element, even when one with the same name and attribute is
            // already there.
            XmlElement element = docData.CreateElement(elemname);
            docElement.AppendChild(element);
            element.SetAttribute(attribname, attribval);
        }

        /// <summary>
        /// Add an element to the targetNode
        /// </summary>
        /// <param name="elemname"></param>
        /// <param name="attribname"></param>
        /// <param name="attribval"></param>
        public XmlNode AddElementAttribute(XmlNode targetNode, string elemname, string attribname, string attribval)
        {
            if (fiSettingsFile == null)
            {
                DALROTIXInfo.CurrentLogger.logError("fiSettingsFile null");
            }
            if ((targetNode == null) || (elemname == null) || (attribname == null))
            {
                return null;
            }
            XmlNode nodeD;
            XmlElement element = docData.CreateElement(elemname);
            nodeD = targetNode.AppendChild(element);
            element.SetAttribute(attribname, attribval);
            return nodeD;
        }
        
        /// <summary>
        /// Add an element Node to the target Node
        /// </summary>
        /// <param name="targetNode"></param>
        /// <param name="level"></param>
        /// <param name="name"></param>
        /// <param name="val"></param>
        public XmlNode AddElement(XmlNode targetNode, String level, string name, string val)
        {
            if (fiSettingsFile == null)
            {
                DALROTIXInfo.CurrentLogger.logError("fiSettingsFile null");
            }
            if ((targetNode == null) || (name == null))
            {
                return null;
            }
            // level is an XPath relative to targetNode. When the node is found its text is
            // replaced, and a null val leaves the current text as it is.
            XmlNode nodeD = targetNode.SelectSingleNode(level);
            if (nodeD != null)
            {
                if (val != null)
                {
                    nodeD.InnerText = val;
                }
            }
            else
            {
                // A new element always takes name, even when level was a longer path that did not
                // match.
                nodeD = docData.CreateElement(name);

                if (val != null)
                {
                    nodeD.InnerText = val;
                }
                targetNode.AppendChild(nodeD);
            }
            // Every add or update is saved at once unless HoldOffOnWriting is set.
            WriteSettings();
            // return node
            return nodeD;
        }

        /// <summary>
        /// Delete All Children of target node
        /// </summary>
        /// <param name="targetNode"></param>
        public void DeleteChildren(XmlNode targetNode)
        {
            while (targetNode.HasChildNodes)
                targetNode.RemoveChild(targetNode.FirstChild);
            WriteSettings();
        }

        /// <summary>
        /// Add an element Node to the target Node
        /// </summary>
        /// <param name="targetNode"></param>
        /// <param name="level"></param>
        /// <param name="name"></param>
        public XmlNode AddElement(XmlNode targetNode, String level, string name)
        {
            return AddElement(targetNode, level, name, null);
        }
        /// <summary>
        /// Return a XmlNode given a search node and the name of the child
        /// attribute.  The result is the Value of the parameter node
        /// </summary>
        /// <param name="targetNode"></param>
        /// <param name="name"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public bool FindElement(XmlNode targetNode, string name, out string result)
        {
            if (fiSettingsFile == null)
            {
                DALROTIXInfo.CurrentLogger.logError("fiSettingsFile null");
            }
            result = "";
            if ((targetNode == null) || (name == null))
            {
                return false;
            }
            // name is used as an XPath, so the first match wins and an invalid expression throws.
            XmlNode node = targetNode.SelectSingleNode(name);
            if (node == null)
            {
                return false;
            }
            result = node.InnerText;
            return true;            
        }

        /// <summary>
        /// Given a target node and target name, delete this single node
        /// </summary>
        /// <param name="targetNode"></param>
        /// <param name="name"></param>
        public void DeleteElement(XmlNode targetNode, string name)
        {
            if (fiSettingsFile == null)
            {
                DALROTIXInfo.CurrentLogger.logError("fiSettingsFile null");
            }
            if ((targetNode == null) || (name == null))
            {
                return;
            }
            try
            {
                XmlNode node = targetNode.SelectSingleNode(name);
                if (node == null)
                {
                    return;
                }
                // RemoveChild needs a direct child; a deeper match from the XPath throws, and that
                // is logged as critical here.
                targetNode.RemoveChild(node);
                WriteSettings();
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
            }
        }

        /// <summary>
        /// SelectNodes returns a XmlNodeList.
        /// This class lets you navigate elements looking for 
        /// elements with particular attributes.
        /// For example the Database array is an example
        /// Attributes, are the LHS conditions of a SQL statement.
        /// </summary>
        /// <param name="elemname"></param>
        /// <returns></returns>
        protected XmlNodeList GetNodes(string elemname)
        {
            if (fiSettingsFile == null)
            {
                DALROTIXInfo.CurrentLogger.logError("fiSettingsFile null");
            }
            // Only direct children of the root are searched.
            string strPath = string.Format("/{0}/{1}", primary, elemname);
            return docData.SelectNodes(strPath);
        }

        /// <summary>
        /// Given a string, search for a match on an attribute and
        /// return Node.
        /// </summary>
        /// <param name="attribname"></param>
        /// <param name="attribval"></param>
        /// <param name="xnlList"></param>
        /// <returns></returns>
        private static XmlNode GetNodeFromList(string attribname, string attribval, XmlNodeList xnlList)
        {
            if (xnlList == null)
            {
                return null;
            }

            string attrVal;
            foreach (XmlNode node in xnlList)
            {
                XmlAttributeCollection attrList = node.Attributes;
                // Nodes without the attribute throw on the null lookup and are skipped. The match
                // is exact and case-sensitive, and the first match is returned.
                try
                {
                    // Retrieve the column name.
                    attrVal = attrList.GetNamedItem(attribname).Value;
                    // see if we've got the right column
                    if (attrVal == attribval)
                    {
                        // we have it, return the column
                        return node;
                    }
                }
                catch (Exception)   // Normal termination
                {
                }
            }
            return null;
        }

        /// <summary>
        /// Given a list of column elements, see if a column exists.  If found, return it.
        /// elemname is the element defining a block of attributes we want to search
        /// attribname is the attribute we want to search on. Only one attribute is searched on.
        /// attribval is the text for the attribute.
        /// </summary>
        /// <param name="elemname"></param>
        /// <param name="attribname"></param>
        /// <param name="attribval"></param>
        /// <returns></returns>
        public XmlNode GetByAttribute(string elemname, string attribname, string attribval)
        {
            XmlNodeList xnlList = GetNodes(elemname);
            return GetNodeFromList(attribname, attribval, xnlList);
        }

        /// <summary>
        /// Given a searchNode, search the child nodes for an Element,
        /// search on attribName and return the node
        /// </summary>
        /// <param name="searchNode"></param>
        /// <param name="elemname"></param>
        /// <param name="attribname"></param>
        /// <param name="attribval"></param>
        /// <returns></returns>
        public XmlNode GetByAttribute(XmlNode searchNode, string elemname, string attribname, string attribval)
        {
            XmlNodeList xnlList = searchNode.SelectNodes(elemname);
            return GetNodeFromList(attribname, attribval, xnlList);
        }

        public XmlNode SetCompany(string appName, string inCompanyName)
        {
            // find the company if it exists
            if (!FindCompany(inCompanyName))
            {
                // Marks the file as new to this company; an existing company leaves the flag
                // unchanged.
                isNew = true;
                AddCompany(inCompanyName);
            }
            // Returns the application element under the company, creating it if it is missing.
            return AddCompanyElement(appName);
        }

        /// <summary>
        /// Find a company given a name.  This is the cross reference for this
        /// parameter file type.  Each company has an element that is a list of
        /// application names in this setting file.
        /// Company must be the top of the tree.
        /// </summary>
        /// <param name="inCompanyName"></param>
        public bool FindCompany(string inCompanyName)
        {
            // Cleared first so a failed lookup leaves no stale company node. companyName keeps its
            // previous value.
            companyNode = null;
            companyNode = GetByAttribute(companyElement, companyAttribute, inCompanyName);
            if (companyNode == null)
            {
                return false;
            }
            companyName = inCompanyName;
            return true;
        }
        /// <summary>
        /// Find a company given a name.  This is the cross reference for this
        /// parameter file type.  Each company has an element that is a list of
        /// application names in this setting file.
        /// Company must be the top of the tree.
        /// </summary>
        /// <param name="inCompanyName"></param>
        public XmlNode FindCompanyNode(string inCompanyName)
        {
            return GetByAttribute(companyElement, companyAttribute, inCompanyName);
        }
        /// <summary>
        /// All applications must call this on startup to 
        /// create the main node if necessary.
        /// </summary>
        /// <param name="inCompanyName"></param>
        public void AddCompany(string inCompanyName)
        {
            // Does not check for duplicates; calling this for an existing company adds a second
            // Company element.
            AddMainElementAttribute(companyElement, 
                                    companyAttribute, inCompanyName);
            WriteSettings();
            FindCompany(inCompanyName);
        }
        /// <summary>
        /// The company record is a child of the document as the
        /// applications are children of Company
        /// </summary>
        /// <param name="name"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public XmlNode AddCompanyElement(string name, string val)
        {
            string vName = name;
            // With a null companyNode, AddElement returns null and nothing is added.
            return AddElement(companyNode, vName, name, val);
        }
        public XmlNode AddCompanyElement(string name)
        {
            string vName = name;
            return AddElement(companyNode, vName, name, null);
        }
        public SortedList<string, string> GetCompanyList()
        {
            SortedList<string, string> slRtn = new SortedList<string, string>();
            string name;
            try
            {
                XmlNodeList xnlList = GetNodes(companyElement);
                if (xnlList != null)
                {
                    foreach (XmlNode node in xnlList)
                    {
                        XmlAttributeCollection attributes = node.Attributes;
                        try
                        {
                            name = attributes.GetNamedItem(companyAttribute).Value;
                            // Add throws on a duplicate name; that entry is skipped, so the list
                            // holds each name once, sorted.
                            slRtn.Add(name, name);
                        }
                        catch { }
                    }
                }
            }
            catch
            {
                // LCOV_EXCL_LINE
            }
            return slRtn;
        }
        #endregion
    }
}
