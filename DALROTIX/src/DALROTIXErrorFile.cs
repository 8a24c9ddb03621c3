namespace DALROTIX
{
    /// <summary>
    /// A file (log, settings) that is copied with the support files when an error is reported.
    /// </summary>
    public class DALROTIXErrorFile
    {
        private string fileName;
        public string FileName
        {
            get { return fileName; }
        }

        public DALROTIXErrorFile(string fileName)
        {
            this.fileName = fileName;
        }
    }
}
