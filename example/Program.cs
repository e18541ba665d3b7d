/*
 * Runs the blog back end from start to finish and prints the result of each call. It registers
 * alice and bob, checks logins and e-mail lookups, publishes five posts through Publish and lists
 * them with each query through Show. It then raises the hits of the first listed post, edits it
 * and deletes it, and last changes bob's password and alice's profile. Later steps read what
 * earlier ones wrote, so the calls must keep their order: the ID from alice's lookup becomes her
 * posts' authorId, and the first post's ID drives the update and delete calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;

namespace Example
{
    // Uses Back end as the blog's pages do, through ElraVio.Posts and ElraVio.User.
    class Program
    {
        static void Main()
        {
            // UTF-8 lets the Chinese post title be written as is, and the false argument keeps a
            // byte-order mark out of the output.
            Console.OutputEncoding = new System.Text.UTF8Encoding(false);
            Console.WriteLine("InsertUser alice: " + ElraVio.User.InsertUser(new pelrofen_users { user_login = "alice", user_pass = "secret", user_email = "alice@example.com", user_nicename = "Alice", user_regtime = DateTime.Now }));
            Console.WriteLine("InsertUser bob: " + ElraVio.User.InsertUser(new pelrofen_users { user_login = "bob", user_pass = "hunter2", user_email = "bob@example.com", user_nicename = "Bob", user_regtime = DateTime.Now }));
            Console.WriteLine("getAllUsers: " + string.Join(", ", ElraVio.User.getAllUsers().Select(u => u.ID + " " + u.user_login)));
            Console.WriteLine("Login alice/secret: " + ElraVio.User.Login("alice", "secret"));
            Console.WriteLine("Login alice/wrong: " + ElraVio.User.Login("alice", "wrong"));
            Console.WriteLine("CheckEmail bob@example.com: " + ElraVio.User.CheckEmail("bob@example.com"));
            // Its ID becomes the authorId of alice's two posts below.
            var alice = ElraVio.User.GetUserByEmail("alice@example.com");
            Console.WriteLine("GetUserByEmail alice@example.com: " + alice.ID + " " + alice.user_nicename);

            // The posts are a day apart from a fixed start, so each has its own date and these
            // dates match on every run.
            var start = new DateTime(2026, 12, 1, 9, 0, 0);
            Publish("Hello, blog", "alice", alice.ID, start, true, 3);
            Publish("你好，世界", "alice", alice.ID, start.AddDays(1), true, 12);
            Publish("Notes on LINQ", "bob", 2, start.AddDays(2), false, 7);
            Publish("Weekend", "bob", 2, start.AddDays(3), false, 0);
            // This post has no author and author ID 0, and Publish prints it as by "nobody".
            Publish("No author", null, 0, start.AddDays(4), false, 0);

            Show("getAllPosts", ElraVio.Posts.getAllPosts());
            Show("getAllPostsByAuthor(\"bob\")", ElraVio.Posts.getAllPostsByAuthor("bob"));
            Show("getAllPostsByAuthor(" + alice.ID + ")", ElraVio.Posts.getAllPostsByAuthor(alice.ID));
            Console.WriteLine("GetPostsCount: " + ElraVio.Posts.GetPostsCount());
            Show("GetPagePosts(3, 0)", ElraVio.Posts.GetPagePosts(3, 0));
            Show("GetPagePosts(3, 1)", ElraVio.Posts.GetPagePosts(3, 1));
            Show("GetNewInsertPosts", ElraVio.Posts.GetNewInsertPosts());
            Show("GetNewRecommendpelrofen_posts", ElraVio.Posts.GetNewRecommendpelrofen_posts());
            Show("GetTop10pelrofen_postsByHits", ElraVio.Posts.GetTop10pelrofen_postsByHits());

            // Whichever post getAllPosts returns first has its hits raised and is then edited and
            // deleted. The second delete of the same ID prints the result for a post that is
            // already gone.
            var first = ElraVio.Posts.getAllPosts().First();
            ElraVio.Posts.UpdatePostsHits(first.ID);
            Console.WriteLine("UpdatePostsHits(" + first.ID + "): hits now " + ElraVio.Posts.GetPostByID(first.ID).post_hits);
            Console.WriteLine("UpdatePosts(" + first.ID + "): " + ElraVio.Posts.UpdatePosts(new pelrofen_posts { ID = first.ID, post_author = "alice", post_title = "Hello again", post_content = "Edited.", post_date = first.post_date, post_modified = DateTime.Now }));
            Console.WriteLine("GetPostByID(" + first.ID + "): " + ElraVio.Posts.GetPostByID(first.ID).post_title);
            Console.WriteLine("DeletePosts(" + first.ID + "): " + ElraVio.Posts.DeletePosts(new pelrofen_posts { ID = first.ID }));
            Console.WriteLine("DeletePosts(" + first.ID + ") again: " + ElraVio.Posts.DeletePosts(new pelrofen_posts { ID = first.ID }));
            Console.WriteLine("GetPostsCount: " + ElraVio.Posts.GetPostsCount());

            Console.WriteLine("UpdateUserPwdByEmail bob@example.com: " + ElraVio.User.UpdateUserPwdByEmail("bob@example.com", "better"));
            Console.WriteLine("Login bob/better: " + ElraVio.User.Login("bob", "better"));
            // Only the e-mail, login, nickname and image are set here. alice is then fetched again
            // by that same e-mail to show the new values.
            Console.WriteLine("UpdateCustomer alice@example.com: " + ElraVio.User.UpdateCustomer(new pelrofen_users { user_email = "alice@example.com", user_login = "alice2", user_nicename = "Alice B.", user_image = "alice.png" }));
            alice = ElraVio.User.GetUserByEmail("alice@example.com");
            Console.WriteLine("GetUserByEmail alice@example.com: " + alice.user_login + " " + alice.user_nicename + " " + alice.user_image);
        }

        /// <summary>
        /// The ID is printed only if post.ID is positive after InsertPosts, which happens only if
        /// the insert wrote the new key back into this same object.
        /// </summary>
        static void Publish(string title, string author, int authorId, DateTime date, bool recommended, int hits)
        {
            var post = new pelrofen_posts { post_title = title, post_author = author, post_authorId = authorId, post_date = date, post_content = "Text of " + title, post_isTuiJian = recommended, post_hits = hits };
            Console.WriteLine("InsertPosts \"" + title + "\" by " + (author ?? "nobody") + ": " + ElraVio.Posts.InsertPosts(post) + (post.ID > 0 ? " (ID " + post.ID + ")" : ""));
        }

        /// <summary>
        /// post_date is nullable, and .Value needs it to be set. That holds for every post made by
        /// Publish.
        /// </summary>
        static void Show(string call, List<pelrofen_posts> posts)
        {
            Console.WriteLine(call + ":");
            foreach (var p in posts)
                Console.WriteLine("  " + p.ID + " " + p.post_title + " by " + p.post_author + ", " + p.post_date.Value.ToString("yyyy-MM-dd") + ", hits " + p.post_hits + (p.post_isTuiJian == true ? ", recommended" : ""));
        }
    }
}
