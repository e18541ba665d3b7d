/*
 * Checks that links and comments written through one context can be read, edited and deleted
 * through another. Each step is checked by a context that did not make the change, so the results
 * come from the database and not from objects a context already tracks.
 */
using System;
using System.Linq;
using Model;
using Xunit;

namespace Tests
{
    public class ModelTests : EmptyTables
    {
        [Fact]
        public void CommentsAndLinksAreWrittenAndReadThroughTheContext()
        {
            var db = new RalvazaBlogsDataContext();
            db.pelrofen_links.InsertOnSubmit(new pelrofen_links { link_name = "博客园", link_url = "https://example.com/", link_image = "logo.png" });
            db.pelrofen_comments.InsertOnSubmit(new pelrofen_comments { comment_post_ID = 7, comment_author = "bob", comment_content = "写得好！", comment_date = new DateTime(2026, 12, 2) });
            db.SubmitChanges();

            // This second context is built from the fixture's connection string instead of the
            // default constructor, and it is new, so its reads go to the server.
            var other = new RalvazaBlogsDataContext(Database.ConnectionString);
            var link = other.pelrofen_links.Single();
            var comment = other.pelrofen_comments.Single(c => c.comment_post_ID == 7);
            Assert.Equal(new object[] { "博客园", "https://example.com/", "bob", "写得好！" }, new object[] { link.link_name, link.link_url, comment.comment_author, comment.comment_content });
            comment.comment_author = "carol";
            other.pelrofen_links.DeleteOnSubmit(link);
            other.SubmitChanges();
            Assert.Equal("carol", new RalvazaBlogsDataContext().pelrofen_comments.Single().comment_author);
            Assert.Empty(new RalvazaBlogsDataContext().pelrofen_links);
        }
    }
}
