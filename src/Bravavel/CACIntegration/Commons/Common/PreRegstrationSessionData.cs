using System;

namespace Bravavel.CACIntegration.Commons.Common
{
    /// <summary>What a visitor gave before the full registration, kept in Session["PreRegstrationSessionData"].</summary>
    [Serializable]
    public class PreRegstrationSessionData
    {
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MiddleName { get; set; }
    }
}
