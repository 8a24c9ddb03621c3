using System;

namespace DALROTIX
{
    /// <summary>
    /// A folder or file of the application that cannot be created or written: the folder may not
    /// exist (DriveNotExist) or the user lacks the permission.
    /// </summary>
    public class DALROTIXPermissionException : DALROTIXException
    {
        private bool driveNotExist;
        public bool DriveNotExist
        {
            get { return driveNotExist; }
            set { driveNotExist = value; }
        }
        private string folderName;
        public string FolderName
        {
            get { return folderName; }
        }
        private string fileName;
        public string FileName
        {
            get { return fileName; }
        }

        public DALROTIXPermissionException(ICCRBaseObject source, int code, string message, Exception inner, string folderName, string fileName)
            : base(source, code, message, inner)
        {
            this.folderName = folderName;
            this.fileName = fileName;
        }
    }
}
