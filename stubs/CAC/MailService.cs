// Stand-in for the outside mail sender service: each message's XML body is turned by its XSLT
// template into HTML and dropped by SmtpClient into the pickup folder that Web.config names
// (appSettings "MailPickupFolder").
using System.Configuration;
using System.IO;
using System.Net.Mail;
using System.Web.Hosting;
using System.Xml;
using System.Xml.Xsl;

namespace Bravavel.CACIntegration.Commons.MailService
{
    public class Email
    {
        public string Body { get; set; }
        public string Subject { get; set; }
        public string From { get; set; }
        public string[] Recipients { get; set; }
        public string TransformTemplate { get; set; }
    }

    public class SenderClient
    {
        public void Send(Email[] emails)
        {
            string folder = ConfigurationManager.AppSettings["MailPickupFolder"] ?? "~/App_Data/mail";
            folder = folder.StartsWith("~") ? HostingEnvironment.MapPath(folder) : Path.GetFullPath(folder);
            Directory.CreateDirectory(folder);
            using (SmtpClient client = new SmtpClient { DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory, PickupDirectoryLocation = folder })
            {
                foreach (Email email in emails)
                {
                    MailMessage message = new MailMessage { From = new MailAddress(email.From), Subject = email.Subject, IsBodyHtml = true, Body = Transform(email) };
                    foreach (string recipient in email.Recipients)
                        message.To.Add(recipient);
                    client.Send(message);
                }
            }
        }

        private static string Transform(Email email)
        {
            if (string.IsNullOrEmpty(email.TransformTemplate)) return email.Body;
            XslCompiledTransform xslt = new XslCompiledTransform();
            using (XmlReader template = XmlReader.Create(new StringReader(email.TransformTemplate)))
                xslt.Load(template);
            using (XmlReader body = XmlReader.Create(new StringReader(email.Body)))
            using (StringWriter html = new StringWriter())
            {
                xslt.Transform(body, null, html);
                return html.ToString();
            }
        }
    }
}
