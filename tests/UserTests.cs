/*
 * Tests registration, login, email lookup and account updates of User against emptied tables. Most
 * tests register users through Register, which fails the test if the insert is refused, and then
 * check a single User call.
 */
using System.Linq;
using ElraVio;
using Model;
using Xunit;

namespace Tests
{
    public class UserTests : EmptyTables
    {
        static void Register(string login, string password, string email)
        {
            Assert.True(User.InsertUser(new pelrofen_users { user_login = login, user_pass = password, user_email = email, user_nicename = login + " nice" }));
        }

        [Fact]
        public void GetAllUsersReturnsEveryUser()
        {
            Register("alice", "secret", "alice@example.com");
            Register("bob", "hunter2", "bob@example.com");
            Assert.Equal(new[] { "alice", "bob" }, User.getAllUsers().OrderBy(u => u.ID).Select(u => u.user_login).ToArray());
        }

        [Fact]
        public void LoginNeedsTheLoginAndItsPassword()
        {
            Register("alice", "secret", "alice@example.com");
            Register("bob", "hunter2", "bob@example.com");
            // Login succeeds only when the login and password belong to the same user. Another
            // user's password fails, and so does an unknown login.
            Assert.True(User.Login("alice", "secret"));
            Assert.False(User.Login("alice", "hunter2"));
            Assert.False(User.Login("carol", "secret"));
        }

        [Fact]
        public void CheckEmailTellsWhetherAUserHasThatEmail()
        {
            Register("alice", "secret", "alice@example.com");
            Assert.True(User.CheckEmail("alice@example.com"));
            Assert.False(User.CheckEmail("nobody@example.com"));
        }

        [Fact]
        public void InsertUserRegistersTheUser()
        {
            var user = new pelrofen_users { user_login = "alice", user_pass = "secret", user_email = "alice@example.com", user_status = 1 };
            Assert.True(User.InsertUser(user));
            // The insert fills in the generated ID. That ID is then used to find the stored row
            // and check that user_status kept its value of 1.
            Assert.True(user.ID > 0);
            Assert.Equal(1, User.getAllUsers().Single(u => u.ID == user.ID).user_status);
        }

        [Fact]
        public void GetUserByEmailReturnsThatUser()
        {
            Register("alice", "secret", "alice@example.com");
            Register("bob", "hunter2", "bob@example.com");
            // Two users are stored, so the lookup must return the second registered row, the one
            // whose email matches.
            Assert.Equal("bob", User.GetUserByEmail("bob@example.com").user_login);
        }

        [Fact]
        public void UpdateUserPwdByEmailSetsTheNewPasswordAndAnswersFalseForAnUnknownEmail()
        {
            Register("alice", "secret", "alice@example.com");
            Assert.True(User.UpdateUserPwdByEmail("alice@example.com", "better"));
            Assert.True(User.Login("alice", "better"));
            // The old password must stop working, which shows the value was replaced and not
            // added.
            Assert.False(User.Login("alice", "secret"));
            Assert.False(User.UpdateUserPwdByEmail("nobody@example.com", "better"));
        }

        [Fact]
        public void UpdateCustomerChangesLoginNiceNameAndImageAndAnswersFalseForAnUnknownEmail()
        {
            Register("alice", "secret", "alice@example.com");
            // The row is found by email, and its login, nice name and image are replaced.
            Assert.True(User.UpdateCustomer(new pelrofen_users { user_email = "alice@example.com", user_login = "alice2", user_nicename = "Alice B.", user_image = "alice.png" }));
            var read = User.GetUserByEmail("alice@example.com");
            // The password stays as registered even though the edit object left it unset, so the
            // update leaves user_pass alone.
            Assert.Equal(new[] { "alice2", "Alice B.", "alice.png", "secret" }, new[] { read.user_login, read.user_nicename, read.user_image, read.user_pass });
            // No user has this email, so nothing is updated and the call answers false.
            Assert.False(User.UpdateCustomer(new pelrofen_users { user_email = "nobody@example.com", user_login = "x" }));
        }
    }
}
