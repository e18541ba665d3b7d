/*
 * Exposes the four blog tables as queryable Table<T> sets on one LINQ to SQL DataContext, mapped
 * through the [Table] and [Column] attributes on the entity classes. Entities read through a
 * context are change-tracked and written back when SubmitChanges is called.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using Model.Properties;

namespace Model
{
    [Database(Name="pelrofen_blogs")]
    public class RalvazaBlogsDataContext : DataContext
    {
        /// <summary>
        /// Shared by every instance, so the attribute metadata is read once rather than once per
        /// context.
        /// </summary>
        private static MappingSource mappingSource = new AttributeMappingSource();

        /// <summary>
        /// With no arguments, the connection string comes from the pelrofen_blogsConnectionString1
        /// application setting.
        /// </summary>
        public RalvazaBlogsDataContext() 
            : base(Settings.Default.pelrofen_blogsConnectionString1, mappingSource)
        {}

        public RalvazaBlogsDataContext(string connection) : base(connection, mappingSource) {}

        public RalvazaBlogsDataContext(System.Data.IDbConnection connection) : base(connection, mappingSource) {}

        public RalvazaBlogsDataContext(string connection, MappingSource mappingSource) 
            : base(connection, mappingSource) {}

        public RalvazaBlogsDataContext(System.Data.IDbConnection connection, MappingSource mappingSource) 
            : base(connection, mappingSource) {}

        /// <summary>
        /// GetTable returns the context's single Table&lt;T&gt; for the type, so repeated reads
        /// share one identity cache.
        /// </summary>
        public Table<pelrofen_comments> pelrofen_comments
        {
            get
            {
                return this.GetTable<pelrofen_comments>();
            }
        }

        public Table<pelrofen_links> pelrofen_links
        {
            get
            {
                return this.GetTable<pelrofen_links>();
            }
        }

        public Table<pelrofen_users> pelrofen_users
        {
            get
            {
                return this.GetTable<pelrofen_users>();
            }
        }

        public Table<pelrofen_posts> pelrofen_posts
        {
            get
            {
                return this.GetTable<pelrofen_posts>();
            }
        }
    }
}
