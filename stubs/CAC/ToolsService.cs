// Stand-in for the outside tools web service: the users list looked up in UsersStore, and the
// billing check of paid access, which always answers that there is none.
using System;
using System.Linq;
using System.Xml.Linq;

namespace Bravavel.CACIntegration.Commons.ru.lorrino.tools
{
    public class arResultUserInfoList
    {
        public string ID { get; set; }
        public string LOGIN { get; set; }
        public string EMAIL { get; set; }
    }

    public class ArCheckPayAccessList
    {
        public string BITRIX_ID { get; set; }
    }

    public class ToolsService : IDisposable
    {
        /// <summary>The accounts whose e-mail is the one given.</summary>
        public void GetBitrixUsersList(string id, string login, string name, string email, out string errorMessage, out arResultUserInfoList[] list)
        {
            errorMessage = null;
            list = UsersStore.Use(root => root.Elements("user")
                .Where(u => string.Equals((string)u.Attribute("email"), email, StringComparison.InvariantCultureIgnoreCase))
                .Select(u => new arResultUserInfoList { ID = (string)u.Attribute("id"), LOGIN = (string)u.Attribute("login"), EMAIL = (string)u.Attribute("email") })
                .ToArray(), false);
        }

        /// <summary>Billing stand-in: no paid access, ever.</summary>
        public void CheckPayAccess(string inn, string kpp, string name, string email, string bitrixId, string lotId, string orderId,
            string dateFrom, string dateTo, out string xmlResult, out ArCheckPayAccessList[] list)
        {
            xmlResult = "<result/>";
            list = new ArCheckPayAccessList[0];
        }

        public void Dispose()
        {
        }
    }
}
