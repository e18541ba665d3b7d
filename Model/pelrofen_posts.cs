/*
 * Maps one row of dbo.pelrofen_posts for LINQ to SQL. Each property writes its backing field only
 * when the new value differs, wrapping the write in PropertyChanging and PropertyChanged so the
 * data context can detect edits. Loads go around the setters through the Storage field names. The
 * columns mix a database-generated key, one required string, nullable dates, a counter and a flag,
 * and two large text columns that are left out of concurrency checks.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Runtime.CompilerServices;

namespace Model
{
    [Table(Name="dbo.pelrofen_posts")]
    public class pelrofen_posts : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Reused for every PropertyChanging raise; its empty name says only that some property is
        /// about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        private int _ID;
        
        private string _post_author;
        
        private System.Nullable<System.DateTime> _post_date;
        
        private string _post_content;
        
        private string _post_title;
        
        private System.Nullable<System.DateTime> _post_modified;
        
        private System.Nullable<int> _post_hits;
        
        private System.Nullable<bool> _post_isTuiJian;
        
        private string _post_image;
        
        private string _post_nickname;
        
        private System.Nullable<int> _post_authorId;

        public pelrofen_posts()
        {
        }
        
        /// <summary>
        /// Identity key: it is omitted from the INSERT, then AutoSync.OnInsert reads the database
        /// value back into _ID when SubmitChanges inserts the row.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                if ((this._ID != value))
                {
                    this.SendPropertyChanging();
                    this._ID = value;
                    this.SendPropertyChanged("ID");
                }
            }
        }
        
        /// <summary>
        /// The only string column here mapped NOT NULL with CanBeNull=false, so a post whose
        /// post_author is null is rejected by the database on insert. The other strings may stay
        /// null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_post_author", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
        public string post_author
        {
            get
            {
                return this._post_author;
            }
            set
            {
                if ((this._post_author != value))
                {
                    this.SendPropertyChanging();
                    this._post_author = value;
                    this.SendPropertyChanged("post_author");
                }
            }
        }
        
        /// <summary>
        /// Nullable dates compare lifted: setting null over null does nothing, while null over a
        /// date raises both events.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_post_date", DbType="DateTime")]
        public System.Nullable<System.DateTime> post_date
        {
            get
            {
                return this._post_date;
            }
            set
            {
                if ((this._post_date != value))
                {
                    this.SendPropertyChanging();
                    this._post_date = value;
                    this.SendPropertyChanged("post_date");
                }
            }
        }
        
        /// <summary>
        /// NText content is kept out of concurrency checks by UpdateCheck.Never, because SQL Server
        /// cannot compare NText in a WHERE clause. Edits to it are still written.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_post_content", UpdateCheck=UpdateCheck.Never, DbType="NText")]
        public string post_content
        {
            get
            {
                return this._post_content;
            }
            set
            {
                // The != compares string contents, so replacing the text with an equal copy does
                // not count as an edit.
                if ((this._post_content != value))
                {
                    this.SendPropertyChanging();
                    this._post_content = value;
                    this.SendPropertyChanged("post_content");
                }
            }
        }
        
        /// <summary>
        /// post_title is mapped to Text rather than NVarChar, so it also needs UpdateCheck.Never to
        /// stay out of the UPDATE's WHERE clause.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_post_title", UpdateCheck=UpdateCheck.Never, DbType="Text")]
        public string post_title
        {
            get
            {
                return this._post_title;
            }
            set
            {
                if ((this._post_title != value))
                {
                    this.SendPropertyChanging();
                    this._post_title = value;
                    this.SendPropertyChanged("post_title");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_post_modified", DbType="DateTime")]
        public System.Nullable<System.DateTime> post_modified
        {
            get
            {
                return this._post_modified;
            }
            set
            {
                if ((this._post_modified != value))
                {
                    this.SendPropertyChanging();
                    this._post_modified = value;
                    this.SendPropertyChanged("post_modified");
                }
            }
        }
        
        /// <summary>
        /// post_hits is nullable, so code that increments it must handle null. For example, null
        /// plus 1 is still null under lifted arithmetic, and the setter then sees no change.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_post_hits", DbType="Int")]
        public System.Nullable<int> post_hits
        {
            get
            {
                return this._post_hits;
            }
            set
            {
                if ((this._post_hits != value))
                {
                    this.SendPropertyChanging();
                    this._post_hits = value;
                    this.SendPropertyChanged("post_hits");
                }
            }
        }
        
        /// <summary>
        /// Three-state value from a Bit column: null, false and true are all distinct, so going
        /// from null to false counts as a change.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_post_isTuiJian", DbType="Bit")]
        public System.Nullable<bool> post_isTuiJian
        {
            get
            {
                return this._post_isTuiJian;
            }
            set
            {
                if ((this._post_isTuiJian != value))
                {
                    this.SendPropertyChanging();
                    this._post_isTuiJian = value;
                    this.SendPropertyChanged("post_isTuiJian");
                }
            }
        }
        
        /// <summary>
        /// post_image and post_nickname are limited to 250 and 50 characters. The setters do not
        /// check length, so overlong values fail only at submit.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_post_image", DbType="NVarChar(250)")]
        public string post_image
        {
            get
            {
                return this._post_image;
            }
            set
            {
                if ((this._post_image != value))
                {
                    this.SendPropertyChanging();
                    this._post_image = value;
                    this.SendPropertyChanged("post_image");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_post_nickname", DbType="NVarChar(50)")]
        public string post_nickname
        {
            get
            {
                return this._post_nickname;
            }
            set
            {
                if ((this._post_nickname != value))
                {
                    this.SendPropertyChanging();
                    this._post_nickname = value;
                    this.SendPropertyChanged("post_nickname");
                }
            }
        }
        
        /// <summary>
        /// Plain nullable int with no mapped association, so this class does not keep it in step
        /// with post_author or post_nickname.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_post_authorId", DbType="Int")]
        public System.Nullable<int> post_authorId
        {
            get
            {
                return this._post_authorId;
            }
            set
            {
                if ((this._post_authorId != value))
                {
                    this.SendPropertyChanging();
                    this._post_authorId = value;
                    this.SendPropertyChanged("post_authorId");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised before the first field write so the tracker can snapshot the row's original
        /// values. With no subscriber, as for an object not attached to a context, the call does
        /// nothing.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Raised after the write, with the property's name in a new args object. It is virtual for
        /// subclasses.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
