/*
 * Static pass-through layer for post records: every method forwards its arguments unchanged to the
 * same-named method on IxveVia.Posts and returns that result as is, adding no checks, caching or
 * state of its own. Callers therefore get whatever null, empty-list or failure behaviour
 * IxveVia.Posts has.
 */
using System.Collections.Generic;

namespace ElraVio
{
    public class Posts
    {
        public static List<Model.pelrofen_posts> getAllPosts()
        {
            
            return IxveVia.Posts.getAllPosts();
        }
        /// <summary>
        /// Two overloads select by author name or by numeric id; C# picks one from the argument's
        /// static type, so a string holding digits still goes to the name version.
        /// </summary>
        public static List<Model.pelrofen_posts> getAllPostsByAuthor(string name)
        {

            return IxveVia.Posts.getAllPostsByAuthor(name);
        }
        public static List<Model.pelrofen_posts> getAllPostsByAuthor(int id)
        {

            return IxveVia.Posts.getAllPostsByAuthor(id);
        }
        public static bool InsertPosts(Model.pelrofen_posts p)
        {
            return IxveVia.Posts.InsertPosts(p);
        }
        public static bool DeletePosts(Model.pelrofen_posts p)
        {
            return IxveVia.Posts.DeletePosts(p);
        }
        public static bool UpdatePosts(Model.pelrofen_posts p)
        {
            return IxveVia.Posts.UpdatePosts(p);
        }
        public static Model.pelrofen_posts GetPostByID(int pid)
        {
            return IxveVia.Posts.GetPostByID(pid);
        }
        public static int GetPostsCount()
        {
            return IxveVia.Posts.GetPostsCount();
        }
        /// <summary>
        /// PageSize comes before PageIndex here and in the forwarded call; neither is
        /// range-checked, so zero or negative values reach IxveVia.Posts untouched.
        /// </summary>
        public static List<Model.pelrofen_posts> GetPagePosts(int PageSize, int PageIndex)
        {
            return IxveVia.Posts.GetPagePosts(PageSize, PageIndex);
        }
        public static List<Model.pelrofen_posts> GetNewInsertPosts()
        {
            return IxveVia.Posts.GetNewInsertPosts();
        }
        public static List<Model.pelrofen_posts> GetNewRecommendpelrofen_posts()
        {
            return IxveVia.Posts.GetNewRecommendpelrofen_posts();
        }
        public static List<Model.pelrofen_posts> GetTop10pelrofen_postsByHits()
        {
            return IxveVia.Posts.GetTop10pelrofen_postsByHits();
        }
        /// <summary>
        /// Returns nothing, so a caller cannot tell from here whether the hit count changed.
        /// </summary>
        public static void UpdatePostsHits(int pid)
        {
            IxveVia.Posts.UpdatePostsHits(pid);
        }
    }
}
