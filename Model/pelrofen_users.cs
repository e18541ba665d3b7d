/*
 * Maps one row of dbo.pelrofen_users for LINQ to SQL. Every property follows one pattern: compare
 * with the field, and only when they differ raise PropertyChanging, write, then raise
 * PropertyChanged with the property name. This lets the data context track which users were
 * edited. Database reads fill the fields directly through the Storage names, so loaded objects
 * start unmodified.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Runtime.CompilerServices;

namespace Model
{
    [Table(Name="dbo.pelrofen_users")]
    public class pelrofen_users : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// A single empty-name args object shared by all PropertyChanging raises of every user
        /// instance.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        private int _ID;
        
        private string _user_login;
        
        private string _user_pass;
        
        private string _user_nicename;
        
        private System.Nullable<System.DateTime> _user_regtime;
        
        private System.Nullable<int> _user_status;
        
        private string _display_name;
        
        private string _user_image;
        
        private string _user_email;

        public pelrofen_users()
        {
        }
        
        /// <summary>
        /// Identity key left out of the INSERT. After SubmitChanges, AutoSync.OnInsert copies the
        /// generated value into _ID, so a new user reads 0 until then.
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
        /// None of the string columns here is NOT NULL, so this mapping allows user_login to be
        /// null. Its limit is 60 characters.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_user_login", DbType="NVarChar(60)")]
        public string user_login
        {
            get
            {
                return this._user_login;
            }
            set
            {
                if ((this._user_login != value))
                {
                    this.SendPropertyChanging();
                    this._user_login = value;
                    this.SendPropertyChanged("user_login");
                }
            }
        }
        
        /// <summary>
        /// The setter stores exactly the string it receives in an NVarChar(64) column. Anything
        /// longer than 64 characters fails at submit.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_user_pass", DbType="NVarChar(64)")]
        public string user_pass
        {
            get
            {
                return this._user_pass;
            }
            set
            {
                if ((this._user_pass != value))
                {
                    this.SendPropertyChanging();
                    this._user_pass = value;
                    this.SendPropertyChanged("user_pass");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_user_nicename", DbType="NVarChar(50)")]
        public string user_nicename
        {
            get
            {
                return this._user_nicename;
            }
            set
            {
                if ((this._user_nicename != value))
                {
                    this.SendPropertyChanging();
                    this._user_nicename = value;
                    this.SendPropertyChanged("user_nicename");
                }
            }
        }
        
        /// <summary>
        /// Nullable registration time: null and a date differ but two nulls do not, so re-saving an
        /// unset time raises nothing.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_user_regtime", DbType="DateTime")]
        public System.Nullable<System.DateTime> user_regtime
        {
            get
            {
                return this._user_regtime;
            }
            set
            {
                if ((this._user_regtime != value))
                {
                    this.SendPropertyChanging();
                    this._user_regtime = value;
                    this.SendPropertyChanged("user_regtime");
                }
            }
        }
        
        /// <summary>
        /// The class gives these values no meaning. 0 and null are distinct here, so changing null
        /// to 0 counts as a change.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_user_status", DbType="Int")]
        public System.Nullable<int> user_status
        {
            get
            {
                return this._user_status;
            }
            set
            {
                if ((this._user_status != value))
                {
                    this.SendPropertyChanging();
                    this._user_status = value;
                    this.SendPropertyChanged("user_status");
                }
            }
        }
        
        /// <summary>
        /// display_name allows 250 characters, against 50 for user_nicename and user_email.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_display_name", DbType="NVarChar(250)")]
        public string display_name
        {
            get
            {
                return this._display_name;
            }
            set
            {
                if ((this._display_name != value))
                {
                    this.SendPropertyChanging();
                    this._display_name = value;
                    this.SendPropertyChanged("display_name");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_user_image", DbType="NVarChar(250)")]
        public string user_image
        {
            get
            {
                return this._user_image;
            }
            set
            {
                if ((this._user_image != value))
                {
                    this.SendPropertyChanging();
                    this._user_image = value;
                    this.SendPropertyChanged("user_image");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_user_email", DbType="NVarChar(50)")]
        public string user_email
        {
            get
            {
                return this._user_email;
            }
            set
            {
                // String != compares contents ordinally, so a change in case alone, such as "a" to
                // "A", still counts as an edit.
                if ((this._user_email != value))
                {
                    this.SendPropertyChanging();
                    this._user_email = value;
                    this.SendPropertyChanged("user_email");
                }
            }
        }

        /// <summary>
        /// No column here sets UpdateCheck, so every column takes part in the optimistic
        /// concurrency check. Editing a row that was changed elsewhere after loading makes
        /// SubmitChanges report a conflict.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised before the write. The tracker snapshots the original values on the first such
        /// event for an attached user.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Raised after the write, with a newly allocated args object naming the property. It is
        /// virtual so subclasses can extend it.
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
