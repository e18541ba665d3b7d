/*
 * Static data-access methods for blog user accounts built on RalvazaBlogsDataContext. Each call
 * creates its own context over pelrofen_users and answers a yes/no query, loads a user or saves a
 * change. Lookup, password change and profile update locate users by user_email, while login
 * matches user_login together with user_pass. The writing methods catch any exception and return
 * false, but GetUserByEmail lets First throw when no row matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
namespace IxveVia
{
    public class Users
    {
        public static List<pelrofen_users> getAllUsers()
        {
            RalvazaBlogsDataContext db = new RalvazaBlogsDataContext();
            return db.pelrofen_users.ToList();
        }

        //登录的逻辑
        public static bool Login(string userName, string userPassword)
        {
            RalvazaBlogsDataContext db = new RalvazaBlogsDataContext();
            // Returns true when at least one row matches both the login name and the password, so
            // duplicate matching rows still give a single true.
            var result = from user in db.pelrofen_users where user.user_login == userName && user.user_pass == userPassword select user;
            if (result.Count() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //检查数据库中是否存在此邮箱
        public static bool CheckEmail(string email)
        {
            RalvazaBlogsDataContext db = new RalvazaBlogsDataContext();
            // Counts the rows with this email, and any count above zero means the email already
            // exists.
            var result = db.pelrofen_users.Where(user => user.user_email == email).Count();
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //注册保存
        public static bool InsertUser(pelrofen_users user)
        {
            try
            {
                RalvazaBlogsDataContext db = new RalvazaBlogsDataContext();
                db.pelrofen_users.InsertOnSubmit(user);
                db.SubmitChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        //根据Email得到User
        public static pelrofen_users GetUserByEmail(string email)
        {
            RalvazaBlogsDataContext db = new RalvazaBlogsDataContext();
            pelrofen_users result = (from user in db.pelrofen_users where user.user_email == email select user).First();
            return result;
        }

        //保存修改的密码
        public static bool UpdateUserPwdByEmail(string email, string password)
        {
            try
            {
                RalvazaBlogsDataContext db = new RalvazaBlogsDataContext();
                var found = (from user in db.pelrofen_users where user.user_email == email select user).First();
                // The password is stored exactly as passed in; if no user has this email, First
                // throws and the method returns false.
                found.user_pass = password;
                db.SubmitChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        //修改资料
        public static bool UpdateCustomer(pelrofen_users user)
        {
            try
            {
                RalvazaBlogsDataContext db = new RalvazaBlogsDataContext();
                // The row is found by user.user_email, so the email acts as the key and cannot
                // itself be changed here; only the login, nicename and image are copied.
                var target = (from users in db.pelrofen_users where users.user_email == user.user_email select users).First();
                target.user_login = user.user_login;
                target.user_nicename = user.user_nicename;
                target.user_image = user.user_image;
                db.SubmitChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


    }
}
