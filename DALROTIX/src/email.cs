/*
 * Holds the settings for one message and delivers an XtraReport by email in one of two ways.
 * SendSmtp exports the report to an in-memory PDF, attaches it and sends the message through the
 * configured SMTP server. SetupMAPI sends nothing: it only fills the report's export email options
 * and skips the options dialog, so a later email export uses them. Both methods log failures
 * instead of throwing them.
 */
using System;
using System.Net.Mail;

namespace DALROTIX
{
    public class email
    {
        public string AttachmentName { get; set; }
        public string FromAddress { get; set; }
        public string FromName { get; set; }
        public string ToAddress { get; set; }
        public string ToName { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string SmtpServer { get; set; }

        public string BCCAddress { get; set; }


        public void SendSmtp(DevExpress.XtraReports.UI.XtraReport theReport)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();

            try
            {
                //print the report
                theReport.ExportToPdf(ms);
                // The PDF export leaves the stream at its end, so it must be rewound or the
                // attachment would read no bytes.
                ms.Seek(0, System.IO.SeekOrigin.Begin);

                // AttachmentName is the file name the recipient sees for the PDF.
                Attachment relatedFile = new Attachment(ms, AttachmentName, "application/pdf");

                MailMessage theMsg = new MailMessage();
                theMsg.Attachments.Add(relatedFile);

                theMsg.From = new MailAddress(FromAddress, FromName);
                theMsg.To.Add(new MailAddress(ToAddress, ToName));
                // BCC is optional, and only one BCC address is supported.
                if (!DALROTIXConvert.IsBlank(BCCAddress))
                {
                    theMsg.Bcc.Add(new MailAddress(BCCAddress));
                }
                theMsg.Subject = Subject;
                theMsg.Body = Body;

                SmtpClient smtpClient = new SmtpClient(SmtpServer);
                // The send happens inside this method, so a failed send ends in the catch and is
                // logged.
                smtpClient.Send(theMsg);

                DALROTIXInfo.CurrentLogger.logInfo(String.Format("SMTP emailed {0} to {1}", Subject, ToAddress));
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
            }
            finally
            {
                // The stream is closed here whether or not the send succeeded.
                ms.Close();
                ms.Flush();
            }
        }

        public void SetupMAPI(DevExpress.XtraReports.UI.XtraReport theReport, bool CreateDocument)
        {
            try
            {
                if (CreateDocument)
                {
                    // Callers pass true when the report's pages are not yet generated, so there is
                    // a document to export.
                    theReport.CreateDocument();
                }

                DevExpress.XtraPrinting.ExportOptions exportOptions = theReport.PrintingSystem.ExportOptions;

                exportOptions.Email.RecipientAddress = ToAddress;
                exportOptions.Email.RecipientName = ToName;
                exportOptions.Email.Subject = Subject;
                exportOptions.Email.Body = Body;
                // Turning off the options dialog lets the export go ahead with these settings
                // without asking the user.
                exportOptions.PrintPreview.ShowOptionsBeforeExport = false;

                // A blank AttachmentName leaves the existing default file name in place.
                if (!DALROTIXConvert.IsBlank(AttachmentName))
                {
                   exportOptions.PrintPreview.DefaultFileName = AttachmentName;
                }
                
                DALROTIXInfo.CurrentLogger.logInfo(String.Format("MAP email set up {0} to {1}", Subject, ToAddress));
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
            }
        }
    }
}
