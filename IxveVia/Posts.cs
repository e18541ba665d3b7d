/*
 * Static data-access methods for blog posts built on the LINQ to SQL RalvazaBlogsDataContext. Each
 * call creates its own context, queries or changes the pelrofen_posts table, and returns entities,
 * a count or a bool, so no state is shared between calls. Insert, delete and update catch any
 * exception and report false. The ID lookup and the hit counter let exceptions reach the caller.
 * The sidebar region supplies the total count, paging and the short newest, recommended and
 * most-viewed lists.
 */
using Model;
using System;
using System.Collections.Generic;
using System.Linq;
namespace IxveVia
{

    public class Posts
    {

        //得到所有的文章
        public static List<pelrofen_posts> getAllPosts()
        {
            RalvazaBlogsDataContext db = new RalvazaBlogsDataContext();
            return db.pelrofen_posts.ToList();
        }

        //通过作者名字得到文章
        public static List<pelrofen_posts> getAllPostsByAuthor(string name)
        {
            RalvazaBlogsDataContext db = new RalvazaBlogsDataContext();
            // Filters on the post_author text column, unlike the overload below, which filters on
            // post_authorId; the query runs when ToList is called, and no match gives an empty
            // list.
            var result = from post in db.pelrofen_posts where post.post_author == name select post;
            return result.ToList();
        }

        //通过作者的ID来得到文章
        public static List<pelrofen_posts> getAllPostsByAuthor(int id)
        {
            RalvazaBlogsDataContext db = new RalvazaBlogsDataContext();
            var result = from post in db.pelrofen_posts where post.post_authorId == id select post;
            return result.ToList();
        }
        //增加文章
        public static bool InsertPosts(pelrofen_posts p)
        {
            try
            {
                RalvazaBlogsDataContext db = new RalvazaBlogsDataContext();
                // InsertOnSubmit only queues the row and SubmitChanges writes it; any failure in
                // SubmitChanges is caught and reported as false.
                db.pelrofen_posts.InsertOnSubmit(p);
                db.SubmitChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        //删除文章
        public static bool DeletePosts(pelrofen_posts p)
        {
            try
            {
                RalvazaBlogsDataContext db = new RalvazaBlogsDataContext();
                // The post is reloaded by ID in this context because DeleteOnSubmit needs an
                // entity tracked by the same context; only p.ID is read from the argument, and an
                // unknown ID makes First throw, which returns false.
                var o = (from post in db.pelrofen_posts where post.ID == p.ID select post).First();
                db.pelrofen_posts.DeleteOnSubmit(o);
                db.SubmitChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        //  更新文章
        public static bool UpdatePosts(pelrofen_posts p)
        {
            try
            {
                RalvazaBlogsDataContext db = new RalvazaBlogsDataContext();
                // Only the date, title, content, modified date and author are copied onto the
                // loaded row, so other columns such as post_hits keep their stored values.
                var o = (from post in db.pelrofen_posts where post.ID == p.ID select post).First();
                o.post_date = p.post_date;
                o.post_title = p.post_title;
                o.post_content = p.post_content;             
                o.post_modified = p.post_modified;
                o.post_author = p.post_author;
                db.SubmitChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // 通过ID得到相应文章     
        public static pelrofen_posts GetPostByID(int pid)
        {
            RalvazaBlogsDataContext db = new RalvazaBlogsDataContext();
            // With no try here, an unknown pid makes First throw InvalidOperationException to the
            // caller.
            var result = (from post in db.pelrofen_posts where post.ID == pid select post).First();
            return result;
        }

        //------------侧边栏---------------------------------------

        # region 侧边栏部分代码
        //获取文章的数量
        public static int GetPostsCount()
        {
            RalvazaBlogsDataContext db = new RalvazaBlogsDataContext();
            var result = db.pelrofen_posts.Select(post => post);
            return result.Count();
        }

        //分页查询文章
        public static List<pelrofen_posts> GetPagePosts(int PageSize, int PageIndex)
        {
            RalvazaBlogsDataContext db = new RalvazaBlogsDataContext();
            // The page index is zero-based: with PageSize 10 and PageIndex 2, Skip(20).Take(10)
            // returns rows 21 to 30, and a page past the end returns an empty list.
            var result = db.pelrofen_posts.Select(post => post).Skip(PageSize * PageIndex).Take(PageSize);
            return result.ToList();
        }

        //得到刚发布的10篇文章
        public static List<pelrofen_posts> GetNewInsertPosts()
        {
            RalvazaBlogsDataContext db = new RalvazaBlogsDataContext();
            var item = db.pelrofen_posts.OrderByDescending(post => post.post_date).Take(10);
            return item.ToList();
        }

        //得到刚推荐的5篇文章
        public static List<pelrofen_posts> GetNewRecommendpelrofen_posts()
        {
            RalvazaBlogsDataContext db = new RalvazaBlogsDataContext();
            // Only posts with post_isTuiJian true are kept, newest post_date first, with at most 5
            // returned.
            var item = db.pelrofen_posts.OrderByDescending(post => post.post_date).Where(post => post.post_isTuiJian == true).Take(5);
            return item.ToList();
        }

        //点击量最高的10个文章
        public static List<pelrofen_posts> GetTop10pelrofen_postsByHits()
        {
            RalvazaBlogsDataContext db = new RalvazaBlogsDataContext();
            var item = db.pelrofen_posts.OrderByDescending(post => post.post_hits).Take(10);
            return item.ToList();
        }

        //点击量自动增加一
        public static void UpdatePostsHits(int pid)
        {
            RalvazaBlogsDataContext db = new RalvazaBlogsDataContext();            
            var post = (from p in db.pelrofen_posts where p.ID == pid select p).First();
            // The increment goes through the loaded entity and is saved by SubmitChanges; an
            // unknown pid throws from First, and nothing catches it.
            post.post_hits = post.post_hits + 1;
            db.SubmitChanges();
        }
        #endregion
    }
}
