/*
 * Static pass-through layer for user records: each method hands its arguments, in the same order,
 * to the same-named method on IxveVia.Users and returns its result without change or checks.
 */
using System.Collections.Generic;

namespace ElraVio
{
    public class User
    {
        public static List<Model.pelrofen_users> getAllUsers()
        {
            return IxveVia.Users.getAllUsers();
        }
        /// <summary>
        /// Login yields only a bool; the user name and password go on exactly as supplied, with no
        /// trimming or null check here.
        /// </summary>
        public static bool Login(string userName, string userPassword)
        {
            return IxveVia.Users.Login(userName, userPassword);
        }
        public static bool CheckEmail(string email)
        {
            return IxveVia.Users.CheckEmail(email);
        }
        public static bool InsertUser(Model.pelrofen_users user)
        {
            return IxveVia.Users.InsertUser(user);
        }
        public static Model.pelrofen_users GetUserByEmail(string email)
        {
            return IxveVia.Users.GetUserByEmail(email);
        }
        public static bool UpdateUserPwdByEmail(string email, string password)
        {
            return IxveVia.Users.UpdateUserPwdByEmail(email, password);
        }
        public static bool UpdateCustomer(Model.pelrofen_users user)
        {
            return IxveVia.Users.UpdateCustomer(user);
        }
    }
}
