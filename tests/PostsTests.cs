/*
 * Tests the post queries and writes of Posts against emptied tables. Each test inserts its own
 * posts through Publish, then reads them back through Posts, comparing titles in the order a query
 * returns them.
 */
using System;
using System.Linq;
using ElraVio;
using Model;
using Xunit;

namespace Tests
{
    public class PostsTests : EmptyTables
    {
        /// <summary>
        /// Carries milliseconds, so tests that compare post_date with it show that the stored time
        /// keeps them.
        /// </summary>
        static readonly DateTime Day = new DateTime(2026, 12, 1, 8, 30, 15, 333);

        /// <summary>
        /// Fails the test unless the insert succeeds. It returns the same object because the insert
        /// fills in its ID, which later steps use.
        /// </summary>
        static pelrofen_posts Publish(string title, string author = "alice", int authorId = 1, int day = 0, int hits = 0, bool recommended = false)
        {
            var post = new pelrofen_posts { post_title = title, post_author = author, post_authorId = authorId, post_date = Day.AddDays(day), post_content = "Text of " + title, post_hits = hits, post_isTuiJian = recommended };
            Assert.True(Posts.InsertPosts(post));
            return post;
        }

        static string[] Titles(System.Collections.Generic.IEnumerable<pelrofen_posts> posts)
        {
            return posts.Select(p => p.post_title).ToArray();
        }

        [Fact]
        public void GetAllPostsReturnsEveryPost()
        {
            Publish("one");
            Publish("two", "bob", 2);
            // Sorted by ID so the test does not depend on the order getAllPosts returns.
            Assert.Equal(new[] { "one", "two" }, Titles(Posts.getAllPosts().OrderBy(p => p.ID)));
        }

        [Fact]
        public void GetAllPostsByAuthorSelectsByNameAndById()
        {
            Publish("a1");
            Publish("b1", "bob", 2);
            Publish("a2");
            Assert.Equal(new[] { "b1" }, Titles(Posts.getAllPostsByAuthor("bob")));
            // The int overload matches post_authorId, so the two posts with author ID 1 come back
            // and the one with ID 2 does not.
            Assert.Equal(new[] { "a1", "a2" }, Titles(Posts.getAllPostsByAuthor(1).OrderBy(p => p.ID)));
        }

        [Fact]
        public void InsertPostsStoresThePostAndRefusesOneWithoutAuthor()
        {
            var post = Publish("first");
            Assert.True(post.ID > 0);
            Assert.Equal("first", Posts.GetPostByID(post.ID).post_title);
            // This post sets no author, so the insert answers false; a count of one shows nothing
            // was stored.
            Assert.False(Posts.InsertPosts(new pelrofen_posts { post_title = "anonymous", post_date = Day }));
            Assert.Equal(1, Posts.GetPostsCount());
        }

        [Fact]
        public void UpdatePostsEditsThePostWithThatIdAndAnswersFalseWhenThereIsNone()
        {
            var post = Publish("draft");
            // A new object carrying only the stored post's ID. The update finds the row by that ID
            // and takes these fields from it.
            var edit = new pelrofen_posts { ID = post.ID, post_title = "final", post_content = "new text", post_author = "bob", post_date = Day.AddDays(2), post_modified = Day.AddDays(3) };
            Assert.True(Posts.UpdatePosts(edit));
            var read = Posts.GetPostByID(post.ID);
            Assert.Equal(new object[] { "final", "new text", "bob", Day.AddDays(2), Day.AddDays(3) }, new object[] { read.post_title, read.post_content, read.post_author, read.post_date, read.post_modified });
            // Only one post exists, so the next ID matches no row.
            edit.ID = post.ID + 1;
            Assert.False(Posts.UpdatePosts(edit));
        }

        [Fact]
        public void DeletePostsDeletesThePostWithThatIdAndAnswersFalseWhenThereIsNone()
        {
            var post = Publish("gone");
            Publish("kept");
            Assert.True(Posts.DeletePosts(new pelrofen_posts { ID = post.ID }));
            Assert.Equal(new[] { "kept" }, Titles(Posts.getAllPosts()));
            // The row is gone, so deleting the same ID again finds nothing.
            Assert.False(Posts.DeletePosts(new pelrofen_posts { ID = post.ID }));
        }

        [Fact]
        public void GetPostByIdReadsAChineseTitleAndALongContentWhole()
        {
            // Five thousand characters, to show that the content comes back whole.
            var content = new string('博', 5000);
            var post = new pelrofen_posts { post_title = "你好，世界：第一篇文章", post_author = "阿丽", post_content = content, post_date = Day };
            Assert.True(Posts.InsertPosts(post));
            var read = Posts.GetPostByID(post.ID);
            Assert.Equal(new object[] { "你好，世界：第一篇文章", "阿丽", content, Day }, new object[] { read.post_title, read.post_author, read.post_content, read.post_date });
        }

        [Fact]
        public void GetPostsCountCountsThePosts()
        {
            Publish("one");
            Publish("two");
            Publish("three");
            Assert.Equal(3, Posts.GetPostsCount());
        }

        [Fact]
        public void GetPagePostsReturnsThePagesInOrder()
        {
            foreach (var title in new[] { "p1", "p2", "p3", "p4", "p5" })
                Publish(title);
            // The first argument is the page size and the second a page index counting from zero,
            // so index 2 holds only p5, the last of five posts.
            Assert.Equal(new[] { "p1", "p2" }, Titles(Posts.GetPagePosts(2, 0)));
            Assert.Equal(new[] { "p3", "p4" }, Titles(Posts.GetPagePosts(2, 1)));
            Assert.Equal(new[] { "p5" }, Titles(Posts.GetPagePosts(2, 2)));
        }

        [Fact]
        public void GetNewInsertPostsReturnsTheTenNewestNewestFirst()
        {
            // Days 0 to 11 are inserted out of order, so insertion order differs from date order.
            // The ten newest run from day 11 down to day 2, which leaves out days 0 and 1.
            foreach (var day in new[] { 5, 0, 11, 3, 8, 1, 10, 6, 2, 9, 4, 7 })
                Publish("d" + day, day: day);
            Assert.Equal(new[] { "d11", "d10", "d9", "d8", "d7", "d6", "d5", "d4", "d3", "d2" }, Titles(Posts.GetNewInsertPosts()));
        }

        [Fact]
        public void GetNewRecommendPostsReturnsTheFiveNewestRecommended()
        {
            foreach (var day in new[] { 3, 0, 6, 1, 5, 2, 4 })
                Publish("r" + day, day: day, recommended: true);
            // This is the newest post, but it is not recommended, so it must not appear. Of
            // recommended days 0 to 6, the five newest are days 6 down to 2.
            Publish("plain", day: 10);
            Assert.Equal(new[] { "r6", "r5", "r4", "r3", "r2" }, Titles(Posts.GetNewRecommendpelrofen_posts()));
        }

        [Fact]
        public void GetTop10PostsByHitsReturnsTheTenMostHitFirst()
        {
            // Hits run from 0 to 110 in steps of 10, shuffled. The ten highest run from 110 down
            // to 20, which leaves out 10 and 0.
            foreach (var hits in new[] { 40, 0, 110, 30, 80, 10, 100, 60, 20, 90, 50, 70 })
                Publish("h" + hits, hits: hits);
            Assert.Equal(new[] { "h110", "h100", "h90", "h80", "h70", "h60", "h50", "h40", "h30", "h20" }, Titles(Posts.GetTop10pelrofen_postsByHits()));
        }

        [Fact]
        public void UpdatePostsHitsCountsOneMoreHit()
        {
            var post = Publish("read me", hits: 4);
            // The post starts at 4 hits, so one call must leave exactly 5.
            Posts.UpdatePostsHits(post.ID);
            Assert.Equal(5, Posts.GetPostByID(post.ID).post_hits);
        }
    }
}
