/*
 * Maps one row of dbo.pelrofen_links for LINQ to SQL, using the same change-notification pattern
 * as the other entities. Each setter compares the new value, raises PropertyChanging, writes the
 * field, then raises PropertyChanged with the property name.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Runtime.CompilerServices;

namespace Model
{
    [Table(Name="dbo.pelrofen_links")]
    public class pelrofen_links : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Shared empty-name args, reused on every PropertyChanging raise.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        private int _link_id;
        
        private string _link_url;
        
        private string _link_name;
        
        private string _link_image;

        public pelrofen_links()
        {
        }
        
        /// <summary>
        /// The database generates the key on insert, and AutoSync.OnInsert writes it back into
        /// _link_id once SubmitChanges runs, so a new link reads 0 until then.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_link_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int link_id
        {
            get
            {
                return this._link_id;
            }
            set
            {
                // Equal values skip the body, so reassigning the same id raises nothing and marks
                // nothing as changed.
                if ((this._link_id != value))
                {
                    this.SendPropertyChanging();
                    this._link_id = value;
                    this.SendPropertyChanged("link_id");
                }
            }
        }
        
        /// <summary>
        /// The three string columns are nullable, with limits of 255, 50 and 255 characters. The
        /// setter accepts longer values, which fail only when submitted.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_link_url", DbType="NVarChar(255)")]
        public string link_url
        {
            get
            {
                return this._link_url;
            }
            set
            {
                if ((this._link_url != value))
                {
                    this.SendPropertyChanging();
                    this._link_url = value;
                    this.SendPropertyChanged("link_url");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_link_name", DbType="NVarChar(50)")]
        public string link_name
        {
            get
            {
                return this._link_name;
            }
            set
            {
                if ((this._link_name != value))
                {
                    this.SendPropertyChanging();
                    this._link_name = value;
                    this.SendPropertyChanged("link_name");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_link_image", DbType="NVarChar(255)")]
        public string link_image
        {
            get
            {
                return this._link_image;
            }
            set
            {
                if ((this._link_image != value))
                {
                    this.SendPropertyChanging();
                    this._link_image = value;
                    this.SendPropertyChanged("link_image");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Lets the change tracker record the original values before the first write. With no
        /// subscriber, nothing is raised.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Allocates a new args object on each raise, because each one carries the changed
        /// property's name.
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
