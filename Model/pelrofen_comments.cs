/*
 * Maps one row of dbo.pelrofen_comments to an object that LINQ to SQL can read, insert and update.
 * Each setter writes its field only when the value differs, raising PropertyChanging before the
 * write and PropertyChanged after it. The context's change tracker uses the first event to
 * snapshot the original row, and the comparison lets it skip assignments that change nothing.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Runtime.CompilerServices;

namespace Model
{
    [Table(Name="dbo.pelrofen_comments")]
    public class pelrofen_comments : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance with an empty name is used for every PropertyChanging raise, so a
        /// write allocates nothing here, but listeners cannot tell which property is changing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        private int _comment_ID;
        
        private int _comment_post_ID;
        
        private string _comment_author;
        
        private string _comment_author_email;
        
        private string _comment_authot_ip;
        
        private System.Nullable<System.DateTime> _comment_date;
        
        private string _comment_content;

        public pelrofen_comments()
        {
        }
        
        /// <summary>
        /// Identity key: it is left out of the INSERT, and AutoSync.OnInsert copies the generated
        /// value into _comment_ID after SubmitChanges. Storage lets loaded rows fill the field
        /// without firing events.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_comment_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int comment_ID
        {
            get
            {
                return this._comment_ID;
            }
            set
            {
                // Only a real change raises events, so assigning the current value leaves the
                // entity unmodified in the tracker.
                if ((this._comment_ID != value))
                {
                    this.SendPropertyChanging();
                    this._comment_ID = value;
                    this.SendPropertyChanged("comment_ID");
                }
            }
        }
        
        /// <summary>
        /// Non-nullable int, so an unset comment carries 0. No association to a post is mapped, so
        /// the link is kept by number only.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_comment_post_ID", DbType="Int NOT NULL")]
        public int comment_post_ID
        {
            get
            {
                return this._comment_post_ID;
            }
            set
            {
                if ((this._comment_post_ID != value))
                {
                    this.SendPropertyChanging();
                    this._comment_post_ID = value;
                    this.SendPropertyChanged("comment_post_ID");
                }
            }
        }
        
        /// <summary>
        /// Strings compare by value with !=, so null to null is no change but null to empty is one.
        /// Values longer than 50 characters fail only at submit.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_comment_author", DbType="NVarChar(50)")]
        public string comment_author
        {
            get
            {
                return this._comment_author;
            }
            set
            {
                if ((this._comment_author != value))
                {
                    this.SendPropertyChanging();
                    this._comment_author = value;
                    this.SendPropertyChanged("comment_author");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_comment_author_email", DbType="NVarChar(50)")]
        public string comment_author_email
        {
            get
            {
                return this._comment_author_email;
            }
            set
            {
                if ((this._comment_author_email != value))
                {
                    this.SendPropertyChanging();
                    this._comment_author_email = value;
                    this.SendPropertyChanged("comment_author_email");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_comment_authot_ip", DbType="NVarChar(100)")]
        public string comment_authot_ip
        {
            get
            {
                return this._comment_authot_ip;
            }
            set
            {
                if ((this._comment_authot_ip != value))
                {
                    this.SendPropertyChanging();
                    this._comment_authot_ip = value;
                    this.SendPropertyChanged("comment_authot_ip");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_comment_date", DbType="DateTime")]
        public System.Nullable<System.DateTime> comment_date
        {
            get
            {
                return this._comment_date;
            }
            set
            {
                if ((this._comment_date != value))
                {
                    this.SendPropertyChanging();
                    this._comment_date = value;
                    this.SendPropertyChanged("comment_date");
                }
            }
        }
        
        /// <summary>
        /// UpdateCheck.Never keeps this Text column out of the concurrency WHERE clause, because
        /// SQL Server cannot compare Text with =. The other columns still take part in that check.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_comment_content", UpdateCheck=UpdateCheck.Never, DbType="Text")]
        public string comment_content
        {
            get
            {
                return this._comment_content;
            }
            set
            {
                if ((this._comment_content != value))
                {
                    this.SendPropertyChanging();
                    this._comment_content = value;
                    this.SendPropertyChanged("comment_content");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised before the write. The tracker copies the entity's current values the first time
        /// this fires for an attached object.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Raised after the write, with a new args object carrying the property name. It is virtual
        /// so a subclass can extend it.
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
