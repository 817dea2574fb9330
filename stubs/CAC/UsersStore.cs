// Stand-in for the outside users service's storage: the accounts, sessions, captcha words and
// checkwords that the real service keeps on its own server, kept here in one XML file under the
// site's App_Data (appSettings "CACUsersStore"). A password is kept as its SHA-256, lowercase hex.
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web.Hosting;
using System.Xml.Linq;

namespace Bravavel.CACIntegration.Commons
{
    internal static class UsersStore
    {
        private static readonly object sync = new object();

        private static string FilePath
        {
            get
            {
                string path = ConfigurationManager.AppSettings["CACUsersStore"] ?? "~/App_Data/cac-users.xml";
                return path.StartsWith("~") ? HostingEnvironment.MapPath(path) : path;
            }
        }

        /// <summary>Runs an action on the store under a lock and saves the file when asked to.</summary>
        public static T Use<T>(Func<XElement, T> action, bool save)
        {
            lock (sync)
            {
                XElement root = File.Exists(FilePath) ? XElement.Load(FilePath) : new XElement("store");
                T result = action(root);
                if (save)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                    root.Save(FilePath);
                }
                return result;
            }
        }

        public static XElement FindUser(XElement root, string attribute, string value)
        {
            return root.Elements("user").FirstOrDefault(u => string.Equals((string)u.Attribute(attribute), value, StringComparison.InvariantCultureIgnoreCase));
        }

        public static string Hash(string password)
        {
            using (SHA256 sha = SHA256.Create())
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? ""))).Replace("-", "").ToLowerInvariant();
        }

        public static string NewToken(int length)
        {
            const string letters = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
            byte[] bytes = new byte[length];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(bytes);
            return new string(bytes.Select(b => letters[b % letters.Length]).ToArray());
        }
    }
}
