/*
 * LINQ to SQL entity for one row of the dbo.MAG_OPERATOR_PRZESYLKI table, with four mapped columns
 * held in private fields. Every setter does nothing if the new value equals the stored one.
 * Otherwise it raises PropertyChanging, stores the value, then raises PropertyChanged with the
 * column's name, so a tracking DataContext can record the change before submit.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System;
using System.ComponentModel;

namespace erp_api
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.MAG_OPERATOR_PRZESYLKI")]
    public class MAG_OPERATOR_PRZESYLKI : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance with an empty name is reused for every changing notification, so
        /// handlers of PropertyChanging cannot tell which column is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private decimal _ID_OPERATORA_PRZESYLKI;

        private int _ID_OPERATORA_AUKCJE;

        private string _NAZWA;

        private string _URL_SLEDZENIE;

        public MAG_OPERATOR_PRZESYLKI()
        {
        }

        /// <summary>
        /// The database's identity generates the key. AutoSync.OnInsert copies the generated value
        /// back into the field after an insert, so a new object keeps its default value until it is
        /// submitted.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ID_OPERATORA_PRZESYLKI", AutoSync = AutoSync.OnInsert, DbType = "Decimal(18,0) NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public decimal ID_OPERATORA_PRZESYLKI
        {
            get
            {
                return this._ID_OPERATORA_PRZESYLKI;
            }
            set
            {
                // Assigning an equal value raises no events, so the row is not reported as
                // changed.
                if ((this._ID_OPERATORA_PRZESYLKI != value))
                {
                    // Changing must fire while the field still holds the old value. That ordering
                    // lets a listener capture the original before it is overwritten.
                    this.SendPropertyChanging();
                    this._ID_OPERATORA_PRZESYLKI = value;
                    this.SendPropertyChanged("ID_OPERATORA_PRZESYLKI");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ID_OPERATORA_AUKCJE", DbType = "Int NOT NULL")]
        public int ID_OPERATORA_AUKCJE
        {
            get
            {
                return this._ID_OPERATORA_AUKCJE;
            }
            set
            {
                if ((this._ID_OPERATORA_AUKCJE != value))
                {
                    this.SendPropertyChanging();
                    this._ID_OPERATORA_AUKCJE = value;
                    this.SendPropertyChanged("ID_OPERATORA_AUKCJE");
                }
            }
        }

        /// <summary>
        /// The column is NOT NULL, but the setter itself does not reject a null assignment.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_NAZWA", DbType = "VarChar(100) NOT NULL", CanBeNull = false)]
        public string NAZWA
        {
            get
            {
                return this._NAZWA;
            }
            set
            {
                // String inequality here compares by value, so a change in letter case alone
                // counts as a change.
                if ((this._NAZWA != value))
                {
                    this.SendPropertyChanging();
                    this._NAZWA = value;
                    this.SendPropertyChanged("NAZWA");
                }
            }
        }

        /// <summary>
        /// This column accepts null and holds at most 500 characters.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_URL_SLEDZENIE", DbType = "VarChar(500)")]
        public string URL_SLEDZENIE
        {
            get
            {
                return this._URL_SLEDZENIE;
            }
            set
            {
                if ((this._URL_SLEDZENIE != value))
                {
                    this.SendPropertyChanging();
                    this._URL_SLEDZENIE = value;
                    this.SendPropertyChanged("URL_SLEDZENIE");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            // With no subscribers the event is null, and nothing is raised.
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                // Unlike the changing event, each call allocates new arguments carrying the
                // specific property name.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
