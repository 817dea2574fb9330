// Stand-in for the CMS's sign-in check of its own users, against the users table of the content
// database (qp_database): users.user_id, users.login, users.password_hash (SHA-256, hex).
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Text;

namespace Quantumart.QPublishing
{
    public static class Permissions
    {
        /// <summary>The CMS user's id, or 0 when the login or password is wrong.</summary>
        public static int AuthenticateUser(string login, string password)
        {
            string hash;
            using (SHA256 sha = SHA256.Create())
                hash = BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? ""))).Replace("-", "").ToLowerInvariant();
            using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["qp_database"].ConnectionString))
            using (SqlCommand cmd = new SqlCommand("SELECT user_id FROM users WHERE login = @login AND password_hash = @hash", cn))
            {
                cmd.Parameters.AddWithValue("@login", login ?? "");
                cmd.Parameters.AddWithValue("@hash", hash);
                cn.Open();
                object id = cmd.ExecuteScalar();
                return id == null || id == DBNull.Value ? 0 : Convert.ToInt32(id);
            }
        }
    }
}
