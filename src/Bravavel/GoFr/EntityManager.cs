/*
 * Maps three database tables to the LINQ to SQL entity classes TemplateControls, Agency and
 * Region, which all follow one pattern. Each class keeps column values in private fields and
 * exposes them through properties that raise PropertyChanging before a real change and
 * PropertyChanged after it. Related rows are reached through EntityRef or EntitySet holders. The
 * constructor calls OnCreated, which marks the item visible and not archived, sets status 157 and
 * fetches that StatusType through LinqHelper.Context. OnLoaded passes text columns through the
 * same context's ReplacePlaceholders, and decimal shadow properties map some columns a second
 * time, converting to and from the int or bool properties.
 */
namespace Bravavel.GoFr
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Xml.Linq;
    using System.ComponentModel;
    using System.Data.Linq.Mapping;
    using System.Data.Linq;
    using CACIntegration.Commons;
    using System.Linq.Expressions;

    /// <summary>
    /// Entity for one table; Agency and Region below repeat its members and add their own columns
    /// and associations.
    /// </summary>
    [Table(Name="dbo.CONTENT_442")]
    public class TemplateControls : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance for every PropertyChanging raise in this class; its empty name tells
        /// listeners that something is about to change, not which property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _Id;

        private int _StatusTypeId;

        private bool _Visible;

        private bool _Archive;

        private System.DateTime _Created;

        private System.DateTime _Modified;

        private int _LastModifiedBy;

        private string _Title;

        /// <summary>
        /// Holder for the related StatusType row, kept in step with _StatusTypeId by the StatusType
        /// setter; it stays empty until OnCreated fills it.
        /// </summary>
        private EntityRef<StatusType> _StatusType;

        #region Extensibility Method Definitions
        /// <summary>
        /// LINQ to SQL calls a parameterless OnLoaded after it fills the fields from a row; the
        /// field is written directly, so the substitution raises no change events.
        /// </summary>
        void OnLoaded()
        {
            this._Title = LinqHelper.Context.ReplacePlaceholders(this._Title);
        }
        /// <summary>
        /// Called only from the constructor, so it also runs for objects built while reading rows,
        /// whose column values then overwrite these defaults; fields are set directly, so no change
        /// events fire.
        /// </summary>
        void OnCreated()
        {
            _Visible = true;
            _Archive = false;
            this._StatusTypeId = 157;
            // Single throws if StatusTypes holds no row with Id 157 or more than one, which makes
            // the constructor throw; the query goes through LinqHelper.Context on each
            // construction.
            this._StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == this._StatusTypeId);
        }
        #endregion

        /// <summary>
        /// Second mapping of CONTENT_ITEM_ID as decimal, routed through Id so change events still
        /// fire; the (int) cast drops any fraction toward zero, e.g. 12.9m becomes 12, and throws
        /// OverflowException outside the int range.
        /// </summary>
        [Column(Name="CONTENT_ITEM_ID")]
        public decimal CONTENT_ITEM_ID 
        { 
            get => this.Id;
            set => this.Id = (int)value;
        }

        /// <summary>
        /// MODIFIED and CREATED mirror Modified and Created under the same column names with no
        /// conversion, going through the typed properties so notification still happens.
        /// </summary>
        [Column(Name="MODIFIED")]
        public System.DateTime MODIFIED 
        { 
            get => this.Modified;
            set => this.Modified = value;
        }

        [Column(Name="CREATED")]
        public System.DateTime CREATED 
        { 
            get => this.Created;
            set => this.Created = value;
        }

        /// <summary>
        /// Decimal view of Archive: true reads as 1 and false as 0; on write only exactly 1 counts
        /// as true, so 2 or 0.5 both give false.
        /// </summary>
        [Column(Name="ARCHIVE")]
        public decimal ARCHIVE 
        { 
            get => this.Archive == true ? 1 : 0;
            set => this.Archive = value == 1 ? true : false;
        }

        /// <summary>
        /// Same conversion rule as ARCHIVE, applied to Visible.
        /// </summary>
        [Column(Name="VISIBLE")]
        public decimal VISIBLE 
        { 
            get => this.Visible ? 1 : 0;
            set => this.Visible = value == 1 ? true : false;
        }

        /// <summary>
        /// The holder is reset before OnCreated runs because OnCreated assigns its Entity; swapping
        /// the two lines would wipe that assignment.
        /// </summary>
        public TemplateControls()
        {
            this._StatusType = default(EntityRef<StatusType>);
            OnCreated();
        }

        /// <summary>
        /// Database-generated identity key; AutoSync.OnInsert makes LINQ to SQL copy the new value
        /// back after an insert, so a new object reads 0 until then.
        /// </summary>
        [Column(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, Name="CONTENT_ITEM_ID")]
        public int Id
        {
            get => this._Id;
            set
            {
                // Equal values skip the body, so reassigning the current value raises no events.
                if ((this._Id != value))
                {
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }

        /// <summary>
        /// Setting this key changes only the number; the StatusType reference keeps whatever entity
        /// it already holds.
        /// </summary>
        [Column(Storage="_StatusTypeId", DbType="Decimal(18,0) NOT NULL", Name="STATUS_TYPE_ID")]
        public int StatusTypeId
        {
            get => this._StatusTypeId;
            set
            {
                if ((this._StatusTypeId != value))
                {
                    this.SendPropertyChanging();
                    this._StatusTypeId = value;
                    this.SendPropertyChanged("StatusTypeId");
                }
            }
        }

        /// <summary>
        /// A bool stored in a Decimal(18,0) column; the VISIBLE shadow property above maps the same
        /// column as a decimal.
        /// </summary>
        [Column(Storage="_Visible", DbType="Decimal(18,0) NOT NULL", Name="VISIBLE")]
        public bool Visible
        {
            get => this._Visible;
            set
            {
                if ((this._Visible != value))
                {
                    this.SendPropertyChanging();
                    this._Visible = value;
                    this.SendPropertyChanged("Visible");
                }
            }
        }

        /// <summary>
        /// Same storage scheme as Visible, with ARCHIVE as its decimal shadow.
        /// </summary>
        [Column(Storage="_Archive", DbType="Decimal(18,0) NOT NULL", Name="ARCHIVE")]
        public bool Archive
        {
            get => this._Archive;
            set
            {
                if ((this._Archive != value))
                {
                    this.SendPropertyChanging();
                    this._Archive = value;
                    this.SendPropertyChanged("Archive");
                }
            }
        }

        [Column(Storage="_Created", DbType="DateTime NOT NULL", Name="CREATED")]
        public System.DateTime Created
        {
            get => this._Created;
            set
            {
                if ((this._Created != value))
                {
                    this.SendPropertyChanging();
                    this._Created = value;
                    this.SendPropertyChanged("Created");
                }
            }
        }

        [Column(Storage="_Modified", DbType="DateTime NOT NULL", Name="MODIFIED")]
        public System.DateTime Modified
        {
            get => this._Modified;
            set
            {
                if ((this._Modified != value))
                {
                    this.SendPropertyChanging();
                    this._Modified = value;
                    this.SendPropertyChanged("Modified");
                }
            }
        }

        [Column(Storage="_LastModifiedBy", DbType="Decimal(18,0) NOT NULL", Name="LAST_MODIFIED_BY")]
        public int LastModifiedBy
        {
            get => this._LastModifiedBy;
            set
            {
                if ((this._LastModifiedBy != value))
                {
                    this.SendPropertyChanging();
                    this._LastModifiedBy = value;
                    this.SendPropertyChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// OnLoaded rewrites this field after a load, so the getter returns text with placeholders
        /// already replaced.
        /// </summary>
        [Column(Storage="_Title", DbType="NVarChar(255)", Name="[Title]")]
        public string Title
        {
            get => this._Title;
            set
            {
                if ((this._Title != value))
                {
                    this.SendPropertyChanging();
                    this._Title = value;
                    this.SendPropertyChanged("Title");
                }
            }
        }

        /// <summary>
        /// Foreign-key link through StatusTypeId to StatusType.Id; Agency and Region declare the
        /// same association name.
        /// </summary>
        [Association(Name="StatusType_ContentItem", Storage="_StatusType", ThisKey="StatusTypeId", OtherKey="Id", IsForeignKey=true)]
        public Bravavel.GoFr.StatusType StatusType
        {
            get => this._StatusType.Entity;
            set
            {
                // Compared by reference, so assigning an equal but different StatusType object
                // still counts as a change. The entity is replaced here, and StatusTypeId follows
                // it.
                if ((this._StatusType.Entity != value))
                {
                    this.SendPropertyChanging();
                    this._StatusType.Entity = value;
                    // A null status stores 0 as the key, and only a "StatusType" changed event is
                    // raised, none for StatusTypeId.
                    this._StatusTypeId = ((value != null) ? value.Id : default(int));
                    this.SendPropertyChanged("StatusType");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised before a field changes so listeners can still read the old value; the null check
        /// skips the call when nobody is subscribed.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Builds new args on each call, unlike the shared changing args, because each one carries
        /// a property name.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Same pattern as TemplateControls plus contact columns and a nullable link to an AgencyCity,
    /// whose AgencyArticles collection is kept in step from this side.
    /// </summary>
    [Table(Name="dbo.CONTENT_443")]
    public class Agency : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _Id;

        private int _StatusTypeId;

        private bool _Visible;

        private bool _Archive;

        private System.DateTime _Created;

        private System.DateTime _Modified;

        private int _LastModifiedBy;

        private string _Title;

        private string _Phone;

        private string _Email;

        private string _URL;

        /// <summary>
        /// Raw foreign key for the city; null means no city, and the RelationAgencyCity setter
        /// writes it directly.
        /// </summary>
        private System.Nullable<int> _RelationAgencyCity;

        /// <summary>
        /// Entity side of the city link, paired with the key field above; the RelationAgencyCity
        /// setter updates both together.
        /// </summary>
        private EntityRef<AgencyCity> _RelationAgencyCity1;

        private EntityRef<StatusType> _StatusType;

        #region Extensibility Method Definitions
        /// <summary>
        /// Four text columns go through ReplacePlaceholders after a load; each field is written
        /// directly, so no change events fire.
        /// </summary>
        void OnLoaded()
        {
            this._Title = LinqHelper.Context.ReplacePlaceholders(this._Title);
            this._Phone = LinqHelper.Context.ReplacePlaceholders(this._Phone);
            this._Email = LinqHelper.Context.ReplacePlaceholders(this._Email);
            this._URL = LinqHelper.Context.ReplacePlaceholders(this._URL);
        }
        void OnCreated()
        {
            _Visible = true;
            _Archive = false;
            this._StatusTypeId = 157;
            // Same lookup as in TemplateControls: a missing or duplicated row with Id 157 makes
            // construction fail.
            this._StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == this._StatusTypeId);
        }
        #endregion

        [Column(Name="CONTENT_ITEM_ID")]
        public decimal CONTENT_ITEM_ID 
        { 
            get => this.Id;
            set => this.Id = (int)value;
        }

        [Column(Name="MODIFIED")]
        public System.DateTime MODIFIED 
        { 
            get => this.Modified;
            set => this.Modified = value;
        }

        [Column(Name="CREATED")]
        public System.DateTime CREATED 
        { 
            get => this.Created;
            set => this.Created = value;
        }

        [Column(Name="ARCHIVE")]
        public decimal ARCHIVE 
        { 
            get => this.Archive == true ? 1 : 0;
            set => this.Archive = value == 1 ? true : false;
        }

        [Column(Name="VISIBLE")]
        public decimal VISIBLE 
        { 
            get => this.Visible ? 1 : 0;
            set => this.Visible = value == 1 ? true : false;
        }

        /// <summary>
        /// Both holders are reset before OnCreated, which fills only the status reference; the city
        /// link stays unassigned.
        /// </summary>
        public Agency()
        {
            this._RelationAgencyCity1 = default(EntityRef<AgencyCity>);
            this._StatusType = default(EntityRef<StatusType>);
            OnCreated();
        }

        [Column(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, Name="CONTENT_ITEM_ID")]
        public int Id
        {
            get => this._Id;
            set
            {
                if ((this._Id != value))
                {
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }

        [Column(Storage="_StatusTypeId", DbType="Decimal(18,0) NOT NULL", Name="STATUS_TYPE_ID")]
        public int StatusTypeId
        {
            get => this._StatusTypeId;
            set
            {
                if ((this._StatusTypeId != value))
                {
                    this.SendPropertyChanging();
                    this._StatusTypeId = value;
                    this.SendPropertyChanged("StatusTypeId");
                }
            }
        }

        [Column(Storage="_Visible", DbType="Decimal(18,0) NOT NULL", Name="VISIBLE")]
        public bool Visible
        {
            get => this._Visible;
            set
            {
                if ((this._Visible != value))
                {
                    this.SendPropertyChanging();
                    this._Visible = value;
                    this.SendPropertyChanged("Visible");
                }
            }
        }

        [Column(Storage="_Archive", DbType="Decimal(18,0) NOT NULL", Name="ARCHIVE")]
        public bool Archive
        {
            get => this._Archive;
            set
            {
                if ((this._Archive != value))
                {
                    this.SendPropertyChanging();
                    this._Archive = value;
                    this.SendPropertyChanged("Archive");
                }
            }
        }

        [Column(Storage="_Created", DbType="DateTime NOT NULL", Name="CREATED")]
        public System.DateTime Created
        {
            get => this._Created;
            set
            {
                if ((this._Created != value))
                {
                    this.SendPropertyChanging();
                    this._Created = value;
                    this.SendPropertyChanged("Created");
                }
            }
        }

        [Column(Storage="_Modified", DbType="DateTime NOT NULL", Name="MODIFIED")]
        public System.DateTime Modified
        {
            get => this._Modified;
            set
            {
                if ((this._Modified != value))
                {
                    this.SendPropertyChanging();
                    this._Modified = value;
                    this.SendPropertyChanged("Modified");
                }
            }
        }

        [Column(Storage="_LastModifiedBy", DbType="Decimal(18,0) NOT NULL", Name="LAST_MODIFIED_BY")]
        public int LastModifiedBy
        {
            get => this._LastModifiedBy;
            set
            {
                if ((this._LastModifiedBy != value))
                {
                    this.SendPropertyChanging();
                    this._LastModifiedBy = value;
                    this.SendPropertyChanged("LastModifiedBy");
                }
            }
        }

        [Column(Storage="_Title", DbType="NVarChar(2550)", Name="[Title]")]
        public string Title
        {
            get => this._Title;
            set
            {
                if ((this._Title != value))
                {
                    this.SendPropertyChanging();
                    this._Title = value;
                    this.SendPropertyChanged("Title");
                }
            }
        }

        [Column(Storage="_Phone", DbType="NVarChar(2550)", Name="[Phone]")]
        public string Phone
        {
            get => this._Phone;
            set
            {
                if ((this._Phone != value))
                {
                    this.SendPropertyChanging();
                    this._Phone = value;
                    this.SendPropertyChanged("Phone");
                }
            }
        }

        [Column(Storage="_Email", DbType="NVarChar(255)", Name="[Email]")]
        public string Email
        {
            get => this._Email;
            set
            {
                if ((this._Email != value))
                {
                    this.SendPropertyChanging();
                    this._Email = value;
                    this.SendPropertyChanged("Email");
                }
            }
        }

        [Column(Storage="_URL", DbType="NVarChar(2550)", Name="[URL]")]
        public string URL
        {
            get => this._URL;
            set
            {
                if ((this._URL != value))
                {
                    this.SendPropertyChanging();
                    this._URL = value;
                    this.SendPropertyChanged("URL");
                }
            }
        }

        /// <summary>
        /// Setting the key alone leaves the city reference and that city's AgencyArticles
        /// untouched; only the RelationAgencyCity setter moves both.
        /// </summary>
        [Column(Storage="_RelationAgencyCity", DbType="Decimal(18,0)", Name="[RelationAgencyCity]")]
        public System.Nullable<int> RelationAgencyCity_ID
        {
            get => this._RelationAgencyCity;
            set
            {
                if ((this._RelationAgencyCity != value))
                {
                    this.SendPropertyChanging();
                    this._RelationAgencyCity = value;
                    this.SendPropertyChanged("RelationAgencyCity_ID");
                }
            }
        }

        [Association(Name="RelationAgencyCity_Agency", Storage="_RelationAgencyCity1", ThisKey="RelationAgencyCity_ID", OtherKey="Id", IsForeignKey=true)]
        public Bravavel.GoFr.AgencyCity RelationAgencyCity
        {
            get => this._RelationAgencyCity1.Entity;
            set
            {
                // Reading Entity can first load the current city if the reference is still
                // deferred, so the old value is known before it is detached.
                Bravavel.GoFr.AgencyCity previousValue = this._RelationAgencyCity1.Entity;
                // The HasLoadedOrAssignedValue test lets the body run on a first assignment even
                // when the values match; on a new Agency, assigning null still writes a null key
                // and raises both events.
                if (((previousValue != value) 
                            || (this._RelationAgencyCity1.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before Remove, so a call back into this setter
                        // with null finds the holder already null and changes nothing.
                        this._RelationAgencyCity1.Entity = null;
                        // Takes this agency out of the old city's collection so both sides of the
                        // link agree.
                        previousValue.AgencyArticles.Remove(this);
                    }
                    // The new entity is stored before Add for the same reason: a call back into
                    // this setter with the same city finds no change.
                    this._RelationAgencyCity1.Entity = value;
                    if ((value != null))
                    {
                        value.AgencyArticles.Add(this);
                        // The key follows the entity: a city with Id 7 stores 7, and the null
                        // branch below stores no key.
                        this._RelationAgencyCity = value.Id;
                    }
                    else
                    {
                        this._RelationAgencyCity = default(Nullable<int>);
                    }
                    // Only RelationAgencyCity is named in the changed event; no separate event
                    // goes out for RelationAgencyCity_ID.
                    this.SendPropertyChanged("RelationAgencyCity");
                }
            }
        }

        /// <summary>
        /// Same status link as TemplateControls.StatusType: compared by reference, key copied from
        /// the new entity, and 0 when null.
        /// </summary>
        [Association(Name="StatusType_ContentItem", Storage="_StatusType", ThisKey="StatusTypeId", OtherKey="Id", IsForeignKey=true)]
        public Bravavel.GoFr.StatusType StatusType
        {
            get => this._StatusType.Entity;
            set
            {
                if ((this._StatusType.Entity != value))
                {
                    this.SendPropertyChanging();
                    this._StatusType.Entity = value;
                    this._StatusTypeId = ((value != null) ? value.Id : default(int));
                    this.SendPropertyChanged("StatusType");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Same notification helpers as in TemplateControls, using this class's own shared changing
        /// args.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Same pattern again, with a self-referencing parent link and a one-to-many set of Users whose
    /// membership is mirrored onto each user's Region.
    /// </summary>
    [Table(Name="dbo.CONTENT_444")]
    public class Region : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _Id;

        private int _StatusTypeId;

        private bool _Visible;

        private bool _Archive;

        private System.DateTime _Created;

        private System.DateTime _Modified;

        private int _LastModifiedBy;

        private string _Title;

        /// <summary>
        /// Raw key of the parent region; null for a region without a parent.
        /// </summary>
        private System.Nullable<int> _Parent;

        /// <summary>
        /// Holder for the parent Region entity, assigned through the Parent property.
        /// </summary>
        private EntityRef<Region> _Parent1;

        /// <summary>
        /// Users whose Region_ID matches this region's Id, as declared on UsersArticles.
        /// </summary>
        private EntitySet<Users> _UsersArticles;

        private EntityRef<StatusType> _StatusType;

        #region Extensibility Method Definitions
        void OnLoaded()
        {
            this._Title = LinqHelper.Context.ReplacePlaceholders(this._Title);
        }
        void OnCreated()
        {
            _Visible = true;
            _Archive = false;
            this._StatusTypeId = 157;
            this._StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == this._StatusTypeId);
        }
        #endregion

        [Column(Name="CONTENT_ITEM_ID")]
        public decimal CONTENT_ITEM_ID 
        { 
            get => this.Id;
            set => this.Id = (int)value;
        }

        [Column(Name="MODIFIED")]
        public System.DateTime MODIFIED 
        { 
            get => this.Modified;
            set => this.Modified = value;
        }

        [Column(Name="CREATED")]
        public System.DateTime CREATED 
        { 
            get => this.Created;
            set => this.Created = value;
        }

        [Column(Name="ARCHIVE")]
        public decimal ARCHIVE 
        { 
            get => this.Archive == true ? 1 : 0;
            set => this.Archive = value == 1 ? true : false;
        }

        [Column(Name="VISIBLE")]
        public decimal VISIBLE 
        { 
            get => this.Visible ? 1 : 0;
            set => this.Visible = value == 1 ? true : false;
        }

        public Region()
        {
            this._Parent1 = default(EntityRef<Region>);
            // The set is built with attach and detach callbacks before OnCreated, so users added
            // or removed later run those callbacks.
            this._UsersArticles = new EntitySet<Users>(new Action<Users>(this.attach_UsersArticles), new Action<Users>(this.detach_UsersArticles));
            this._StatusType = default(EntityRef<StatusType>);
            OnCreated();
        }

        [Column(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, Name="CONTENT_ITEM_ID")]
        public int Id
        {
            get => this._Id;
            set
            {
                if ((this._Id != value))
                {
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }

        [Column(Storage="_StatusTypeId", DbType="Decimal(18,0) NOT NULL", Name="STATUS_TYPE_ID")]
        public int StatusTypeId
        {
            get => this._StatusTypeId;
            set
            {
                if ((this._StatusTypeId != value))
                {
                    this.SendPropertyChanging();
                    this._StatusTypeId = value;
                    this.SendPropertyChanged("StatusTypeId");
                }
            }
        }

        [Column(Storage="_Visible", DbType="Decimal(18,0) NOT NULL", Name="VISIBLE")]
        public bool Visible
        {
            get => this._Visible;
            set
            {
                if ((this._Visible != value))
                {
                    this.SendPropertyChanging();
                    this._Visible = value;
                    this.SendPropertyChanged("Visible");
                }
            }
        }

        [Column(Storage="_Archive", DbType="Decimal(18,0) NOT NULL", Name="ARCHIVE")]
        public bool Archive
        {
            get => this._Archive;
            set
            {
                if ((this._Archive != value))
                {
                    this.SendPropertyChanging();
                    this._Archive = value;
                    this.SendPropertyChanged("Archive");
                }
            }
        }

        [Column(Storage="_Created", DbType="DateTime NOT NULL", Name="CREATED")]
        public System.DateTime Created
        {
            get => this._Created;
            set
            {
                if ((this._Created != value))
                {
                    this.SendPropertyChanging();
                    this._Created = value;
                    this.SendPropertyChanged("Created");
                }
            }
        }

        [Column(Storage="_Modified", DbType="DateTime NOT NULL", Name="MODIFIED")]
        public System.DateTime Modified
        {
            get => this._Modified;
            set
            {
                if ((this._Modified != value))
                {
                    this.SendPropertyChanging();
                    this._Modified = value;
                    this.SendPropertyChanged("Modified");
                }
            }
        }

        [Column(Storage="_LastModifiedBy", DbType="Decimal(18,0) NOT NULL", Name="LAST_MODIFIED_BY")]
        public int LastModifiedBy
        {
            get => this._LastModifiedBy;
            set
            {
                if ((this._LastModifiedBy != value))
                {
                    this.SendPropertyChanging();
                    this._LastModifiedBy = value;
                    this.SendPropertyChanged("LastModifiedBy");
                }
            }
        }

        [Column(Storage="_Title", DbType="NVarChar(255)", Name="[Title]")]
        public string Title
        {
            get => this._Title;
            set
            {
                if ((this._Title != value))
                {
                    this.SendPropertyChanging();
                    this._Title = value;
                    this.SendPropertyChanged("Title");
                }
            }
        }

        /// <summary>
        /// Changes only the key number; the Parent reference keeps its current entity.
        /// </summary>
        [Column(Storage="_Parent", DbType="Decimal(18,0)", Name="[Parent]")]
        public System.Nullable<int> Parent_ID
        {
            get => this._Parent;
            set
            {
                if ((this._Parent != value))
                {
                    this.SendPropertyChanging();
                    this._Parent = value;
                    this.SendPropertyChanged("Parent_ID");
                }
            }
        }

        /// <summary>
        /// Compared by reference; the setter swaps the reference and raises events named Parent,
        /// and writes no key field itself.
        /// </summary>
        [Association(Name="Parent_Region", Storage="_Parent1", ThisKey="Parent_ID", OtherKey="Id", IsForeignKey=true)]
        public Bravavel.GoFr.Region Parent
        {
            get => this._Parent1.Entity;
            set
            {
                if ((this._Parent1.Entity != value))
                {
                    this.SendPropertyChanging();
                    this._Parent1.Entity = value;
                    this.SendPropertyChanged("Parent");
                }
            }
        }

        /// <summary>
        /// One-to-many link matched on this Id against each user's Region_ID.
        /// </summary>
        [Association(Name="Region_Users", Storage="_UsersArticles", ThisKey="Id", OtherKey="Region_ID")]
        public EntitySet<Bravavel.GoFr.Users> UsersArticles 
        {
            get => this._UsersArticles;
            // Assign replaces the contents of the existing set rather than the set object, so the
            // attach and detach callbacks run for users that join or leave.
            set => this._UsersArticles.Assign(value);
        }

        [Association(Name="StatusType_ContentItem", Storage="_StatusType", ThisKey="StatusTypeId", OtherKey="Id", IsForeignKey=true)]
        public Bravavel.GoFr.StatusType StatusType
        {
            get => this._StatusType.Entity;
            set
            {
                if ((this._StatusType.Entity != value))
                {
                    this.SendPropertyChanging();
                    this._StatusType.Entity = value;
                    this._StatusTypeId = ((value != null) ? value.Id : default(int));
                    this.SendPropertyChanged("StatusType");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Same notification helpers as in the two classes above.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        /// <summary>
        /// Runs when a user joins the set: raises this region's changing event, then points the
        /// user's Region at this region.
        /// </summary>
        private void attach_UsersArticles(Users entity)
        {
            this.SendPropertyChanging();
            entity.Region = this;
        }
        
        /// <summary>
        /// Runs when a user leaves the set: raises the changing event, then sets the user's Region
        /// to null.
        /// </summary>
        private void detach_UsersArticles(Users entity)
        {
            this.SendPropertyChanging();
            entity.Region = null;
        }
    }
}
#pragma warning restore 1591
