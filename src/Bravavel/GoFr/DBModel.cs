/*
 * Maps two content tables onto LINQ to SQL entity classes. PageParts rows hold a title, two NText
 * texts, an order value and three optional links to a page, a position and a control; PageControls
 * rows hold a title and the set of parts that link to them. New instances of both classes start
 * visible, not archived and with status 157, which is fetched through LinqHelper.Context, and
 * after loading their text fields are rewritten by that context's ReplacePlaceholders. Each mapped
 * setter raises PropertyChanging before a real change and PropertyChanged after it, and LINQ to
 * SQL change tracking listens to those events. The part-to-control link is kept on both sides:
 * PageParts.RelationControls edits the control's EntitySet, and adding to or removing from that
 * set calls back into RelationControls.
 */
#pragma warning disable 1591

namespace Bravavel.GoFr
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System;
	
	
	/// <summary>
	/// Constructing a PageParts needs LinqHelper.Context to be usable, because the constructor
	/// queries it for the default StatusType.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CONTENT_440")]
	public class PageParts : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One changing-args object is shared by every PageParts instance and passed for every
		/// property, so PropertyChanging listeners are not told which property is about to change.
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
		
		private string _AuthUser;
		
		private string _GuestUser;
		
		private System.Nullable<int> _OrderBy;
		
		private System.Nullable<bool> _IsActiv;
		
		private System.Nullable<int> _RelationPage;
		
		private System.Nullable<int> _RelationPosition;
		
		private System.Nullable<int> _RelationControls;
		
		/// <summary>
		/// Deferred references to the linked page, position and control. The nullable int fields
		/// above hold the matching foreign key values, and the association setters keep each pair
		/// in step.
		/// </summary>
		private EntityRef<Page> _RelationPage1;
		
		private EntityRef<PagePosition> _RelationPosition1;
		
		private EntityRef<PageControls> _RelationControls1;
		
		/// <summary>
		/// Reference to the status row whose id is _StatusTypeId; OnCreated fills it during
		/// construction.
		/// </summary>
		private EntityRef<StatusType> _StatusType;

        #region Extensibility Method Definitions
        /// <summary>
        /// LINQ to SQL calls a parameterless method with this name after it fills an entity from a
        /// row. The fields are written directly, so the placeholder rewrite raises no change
        /// events.
        /// </summary>
        private void OnLoaded()
        {
            this._Title = LinqHelper.Context.ReplacePlaceholders(this._Title);
            this._AuthUser = LinqHelper.Context.ReplacePlaceholders(this._AuthUser);
            this._GuestUser = LinqHelper.Context.ReplacePlaceholders(this._GuestUser);
        }

        /// <summary>
        /// Gives each new instance visible, not archived and status 157 before any property is set.
        /// Single throws unless exactly one StatusType has that id. The fields and the reference
        /// are written directly, so no change events fire.
        /// </summary>
        private void OnCreated()
        {
            this._Visible = true;
            this._Archive = false;
            this._StatusTypeId = 157;
            this._StatusType.Entity=LinqHelper.Context.StatusTypes.Single(n => n.Id == this._StatusTypeId);
        }
        #endregion




        /// <summary>
        /// A second mapping of CONTENT_ITEM_ID as a decimal that reads and writes through Id, so
        /// writes here raise Id's change events.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="CONTENT_ITEM_ID")]
        public decimal CONTENT_ITEM_ID
        {
            get
            {
                return this.Id;
            }

            set
            {
                // The explicit decimal-to-int cast drops any fraction, so 3.7 becomes 3, and it
                // throws OverflowException when the value lies outside the int range.
                this.Id = (int)value;
            }
        }


        /// <summary>
        /// Routes the MODIFIED column through Modified, so writes here raise Modified's events;
        /// CREATED below does the same for Created.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="MODIFIED")]
        public System.DateTime MODIFIED
        {
            get
            {
                return this.Modified;
            }

            set
            {
                this.Modified = value;
            }
        }


        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="CREATED")]
        public System.DateTime CREATED
        {
            get
            {
                return this.Created;
            }

            set
            {
                this.Created = value;
            }
        }

        /// <summary>
        /// Exposes Archive as the decimal stored in ARCHIVE: true reads as 1 and false reads as 0.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="ARCHIVE")]
        public decimal ARCHIVE
        {
            get
            {
                return (this.Archive) ? 1 : 0;
            }

            set
            {
                // Only exactly 1 maps to true; 0, 2 and -1 all set Archive to false.
                this.Archive = (value == 1) ? true : false;
            }
        }



        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="VISIBLE")]
        public decimal VISIBLE
        {
            get
            {
                return (this.Visible) ? 1 : 0;
            }

            set
            {
                // As with ARCHIVE, any value other than exactly 1, for example 2, makes Visible
                // false.
                this.Visible = (value == 1) ? true : false;
            }
        }

        /// <summary>
        /// The references are reset before OnCreated runs; reversed, this reset would discard the
        /// status that OnCreated assigns.
        /// </summary>
        public PageParts()
        {
            this._RelationPage1 = default(EntityRef<Page>);
            this._RelationPosition1 = default(EntityRef<PagePosition>);
            this._RelationControls1 = default(EntityRef<PageControls>);
            this._StatusType = default(EntityRef<StatusType>);
            OnCreated();
        }

		
		/// <summary>
		/// Primary key filled by the database identity. AutoSync.OnInsert reads the new value back
		/// after an insert, so on a new, unsaved instance it is still 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CONTENT_ITEM_ID", Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// The equality test skips both events when the value is unchanged. Otherwise
				// changing fires before the write, so tracking can record the old state, and
				// changed fires after it. Each mapped setter below keeps this order.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// Foreign key to StatusType. Setting it here leaves the StatusType entity as it is, while
		/// the StatusType setter rewrites this field.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="STATUS_TYPE_ID", Storage="_StatusTypeId", DbType="Decimal(18,0) NOT NULL")]
		public int StatusTypeId
		{
			get
			{
				return this._StatusTypeId;
			}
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
		/// Stored in a decimal NOT NULL column but exposed as a bool, like Archive.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="VISIBLE", Storage="_Visible", DbType="Decimal(18,0) NOT NULL")]
		public bool Visible
		{
			get
			{
				return this._Visible;
			}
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ARCHIVE", Storage="_Archive", DbType="Decimal(18,0) NOT NULL")]
		public bool Archive
		{
			get
			{
				return this._Archive;
			}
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CREATED", Storage="_Created", DbType="DateTime NOT NULL")]
		public System.DateTime Created
		{
			get
			{
				return this._Created;
			}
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="MODIFIED", Storage="_Modified", DbType="DateTime NOT NULL")]
		public System.DateTime Modified
		{
			get
			{
				return this._Modified;
			}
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="LAST_MODIFIED_BY", Storage="_LastModifiedBy", DbType="Decimal(18,0) NOT NULL")]
		public int LastModifiedBy
		{
			get
			{
				return this._LastModifiedBy;
			}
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
		/// Title, AuthUser and GuestUser are rewritten by OnLoaded after loading.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Title]", Storage="_Title", DbType="NVarChar(255)")]
		public string Title
		{
			get
			{
				return this._Title;
			}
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
		/// UpdateCheck.Never keeps this NText column out of the optimistic concurrency check on
		/// update; GuestUser is handled the same way.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[AuthUser]", Storage="_AuthUser", DbType="NText", UpdateCheck=UpdateCheck.Never)]
		public string AuthUser
		{
			get
			{
				return this._AuthUser;
			}
			set
			{
				if ((this._AuthUser != value))
				{
					this.SendPropertyChanging();
					this._AuthUser = value;
					this.SendPropertyChanged("AuthUser");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[GuestUser]", Storage="_GuestUser", DbType="NText", UpdateCheck=UpdateCheck.Never)]
		public string GuestUser
		{
			get
			{
				return this._GuestUser;
			}
			set
			{
				if ((this._GuestUser != value))
				{
					this.SendPropertyChanging();
					this._GuestUser = value;
					this.SendPropertyChanged("GuestUser");
				}
			}
		}
		
		/// <summary>
		/// The lifted != treats null and a number as different, so changing 5 to null, or null to
		/// 5, raises events, while null to null does not.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[OrderBy]", Storage="_OrderBy", DbType="Decimal(38,0)")]
		public System.Nullable<int> OrderBy
		{
			get
			{
				return this._OrderBy;
			}
			set
			{
				if ((this._OrderBy != value))
				{
					this.SendPropertyChanging();
					this._OrderBy = value;
					this.SendPropertyChanged("OrderBy");
				}
			}
		}
		
		/// <summary>
		/// Nullable bool over a decimal column: null, true and false are three distinct states.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[IsActiv]", Storage="_IsActiv", DbType="Decimal(18,0)")]
		public System.Nullable<bool> IsActiv
		{
			get
			{
				return this._IsActiv;
			}
			set
			{
				if ((this._IsActiv != value))
				{
					this.SendPropertyChanging();
					this._IsActiv = value;
					this.SendPropertyChanged("IsActiv");
				}
			}
		}
		
		/// <summary>
		/// Raw foreign key behind RelationPage; writing it directly neither loads nor replaces the
		/// RelationPage entity.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[RelationPage]", Storage="_RelationPage", DbType="Decimal(18,0)")]
		public System.Nullable<int> RelationPage_ID
		{
			get
			{
				return this._RelationPage;
			}
			set
			{
				if ((this._RelationPage != value))
				{
					this.SendPropertyChanging();
					this._RelationPage = value;
					this.SendPropertyChanged("RelationPage_ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[RelationPosition]", Storage="_RelationPosition", DbType="Decimal(18,0)")]
		public System.Nullable<int> RelationPosition_ID
		{
			get
			{
				return this._RelationPosition;
			}
			set
			{
				if ((this._RelationPosition != value))
				{
					this.SendPropertyChanging();
					this._RelationPosition = value;
					this.SendPropertyChanged("RelationPosition_ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[RelationControls]", Storage="_RelationControls", DbType="Decimal(18,0)")]
		public System.Nullable<int> RelationControls_ID
		{
			get
			{
				return this._RelationControls;
			}
			set
			{
				if ((this._RelationControls != value))
				{
					this.SendPropertyChanging();
					this._RelationControls = value;
					this.SendPropertyChanged("RelationControls_ID");
				}
			}
		}

        /// <summary>
        /// Links the part to a Page through RelationPage_ID and keeps that page's PageParts
        /// collection in step.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="RelationPage_PageParts", Storage="_RelationPage1", ThisKey="RelationPage_ID", OtherKey="Id", IsForeignKey=true)]
		public Page RelationPage
		{
			get
			{
				return this._RelationPage1.Entity;
			}
			set
			{
				Page previousValue = this._RelationPage1.Entity;
				// The HasLoadedOrAssignedValue test lets a first assignment through even when it
				// equals the current null, so the reference is marked as assigned and is not
				// loaded later.
				if (((previousValue != value) 
							|| (this._RelationPage1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove. If removal calls back into this
						// setter with null, previousValue is then null and the reference is
						// already assigned, so that call does nothing.
						this._RelationPage1.Entity = null;
						previousValue.PageParts.Remove(this);
					}
					this._RelationPage1.Entity = value;
					if ((value != null))
					{
						value.PageParts.Add(this);
						// Copies the new page's Id into the foreign key; assigning null clears the
						// key to null instead.
						this._RelationPage = value.Id;
					}
					else
					{
						this._RelationPage = default(Nullable<int>);
					}
					this.SendPropertyChanged("RelationPage");
				}
			}
		}

        /// <summary>
        /// Same pattern as RelationPage, for the position link and RelationPosition_ID.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="RelationPosition_PageParts", Storage="_RelationPosition1", ThisKey="RelationPosition_ID", OtherKey="Id", IsForeignKey=true)]
		public PagePosition RelationPosition
		{
			get
			{
				return this._RelationPosition1.Entity;
			}
			set
			{
				PagePosition previousValue = this._RelationPosition1.Entity;
				if (((previousValue != value) 
							|| (this._RelationPosition1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._RelationPosition1.Entity = null;
						previousValue.PageParts.Remove(this);
					}
					this._RelationPosition1.Entity = value;
					if ((value != null))
					{
						value.PageParts.Add(this);
						this._RelationPosition = value.Id;
					}
					else
					{
						this._RelationPosition = default(Nullable<int>);
					}
					this.SendPropertyChanged("RelationPosition");
				}
			}
		}

        /// <summary>
        /// Same pattern for the control link. PageControls.attach_PageParts and detach_PageParts
        /// call back into this setter when parts are added to or removed from a control's set.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="RelationControls_PageParts", Storage="_RelationControls1", ThisKey="RelationControls_ID", OtherKey="Id", IsForeignKey=true)]
		public PageControls RelationControls
		{
			get
			{
				return this._RelationControls1.Entity;
			}
			set
			{
				PageControls previousValue = this._RelationControls1.Entity;
				if (((previousValue != value) 
							|| (this._RelationControls1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._RelationControls1.Entity = null;
						// Trace with RelationControls = A and B assigned: the reference is nulled,
						// then A's Remove runs detach_PageParts, which sets this property to null.
						// Both values are now null and the reference is assigned, so that nested
						// call returns at once.
						previousValue.PageParts.Remove(this);
					}
					this._RelationControls1.Entity = value;
					if ((value != null))
					{
						// Add runs B's attach_PageParts, which sets this property to B again. The
						// reference already holds B, so that nested call changes nothing; then the
						// foreign key takes B's Id.
						value.PageParts.Add(this);
						this._RelationControls = value.Id;
					}
					else
					{
						this._RelationControls = default(Nullable<int>);
					}
					this.SendPropertyChanged("RelationControls");
				}
			}
		}

        /// <summary>
        /// Like the page, position and control setters, this one copies the new status's id into
        /// StatusTypeId along with the referenced entity.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="StatusType_ContentItem", Storage="_StatusType", ThisKey="StatusTypeId", OtherKey="Id", IsForeignKey=true)]
		public StatusType StatusType
		{
			get
			{
				return this._StatusType.Entity;
			}
			set
			{
				// Unlike the other references, there is no HasLoadedOrAssignedValue test and no
				// collection on StatusType to update. A null status sets StatusTypeId to 0, and
				// because that field is written directly only the StatusType event fires.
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
        /// Passes the shared args and does nothing when no handler is subscribed.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Creates new args on each call, carrying the property's name.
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
	/// Entity for table dbo.CONTENT_441, with the same defaults, decimal wrappers and change events
	/// as PageParts, plus the parent side of the part-to-control link.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CONTENT_441")]
	public class PageControls : INotifyPropertyChanging, INotifyPropertyChanged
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
		/// Parts whose RelationControls_ID equals this control's Id. The constructor creates the
		/// set with the attach and detach callbacks.
		/// </summary>
		private EntitySet<PageParts> _PageParts;

        private EntityRef<StatusType> _StatusType;

        #region Extensibility Method Definitions
        /// <summary>
        /// Only Title is rewritten here, by direct field write with no events.
        /// </summary>
        private void OnLoaded()
        {
            this._Title = LinqHelper.Context.ReplacePlaceholders(this._Title);
        }

        /// <summary>
        /// Same defaults as PageParts.OnCreated, including the Single lookup of status 157, which
        /// throws unless exactly one match exists.
        /// </summary>
        private void OnCreated()
        {
            this._Visible = true;
            this._Archive = false;
            this._StatusTypeId = 157;
            this._StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == this._StatusTypeId);
        }
        #endregion


        /// <summary>
        /// Decimal view of Id, with the same truncating, overflow-checked cast as in PageParts.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="CONTENT_ITEM_ID")]
        public decimal CONTENT_ITEM_ID
        {
            get
            {
                return this.Id;
            }

            set
            {
                this.Id = (int)value;
            }
        }


        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="MODIFIED")]
        public System.DateTime MODIFIED
        {
            get
            {
                return this.Modified;
            }

            set
            {
                this.Modified = value;
            }
        }


        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="CREATED")]
        public System.DateTime CREATED
        {
            get
            {
                return this.Created;
            }

            set
            {
                this.Created = value;
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="ARCHIVE")]
        public decimal ARCHIVE
        {
            get
            {
                return (this.Archive) ? 1 : 0;
            }

            set
            {
                // Any value other than exactly 1 gives false; the same holds for VISIBLE below.
                this.Archive = (value == 1) ? true : false;
            }
        }



        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="VISIBLE")]
        public decimal VISIBLE
        {
            get
            {
                return (this.Visible) ? 1 : 0;
            }

            set
            {
                this.Visible = (value == 1) ? true : false;
            }
        }

        /// <summary>
        /// The EntitySet must exist before any part is added, since its callbacks keep each part's
        /// RelationControls pointing here. The status reference is reset before OnCreated fills it.
        /// </summary>
        public PageControls()
        {
            this._PageParts = new EntitySet<PageParts>(new Action<PageParts>(this.attach_PageParts), new Action<PageParts>(this.detach_PageParts));
            this._StatusType = default(EntityRef<StatusType>);
            OnCreated();
        }

		
		/// <summary>
		/// Identity key read back after insert; parts link to it through RelationControls_ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CONTENT_ITEM_ID", Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="STATUS_TYPE_ID", Storage="_StatusTypeId", DbType="Decimal(18,0) NOT NULL")]
		public int StatusTypeId
		{
			get
			{
				return this._StatusTypeId;
			}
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="VISIBLE", Storage="_Visible", DbType="Decimal(18,0) NOT NULL")]
		public bool Visible
		{
			get
			{
				return this._Visible;
			}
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ARCHIVE", Storage="_Archive", DbType="Decimal(18,0) NOT NULL")]
		public bool Archive
		{
			get
			{
				return this._Archive;
			}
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CREATED", Storage="_Created", DbType="DateTime NOT NULL")]
		public System.DateTime Created
		{
			get
			{
				return this._Created;
			}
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="MODIFIED", Storage="_Modified", DbType="DateTime NOT NULL")]
		public System.DateTime Modified
		{
			get
			{
				return this._Modified;
			}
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="LAST_MODIFIED_BY", Storage="_LastModifiedBy", DbType="Decimal(18,0) NOT NULL")]
		public int LastModifiedBy
		{
			get
			{
				return this._LastModifiedBy;
			}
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Title]", Storage="_Title", DbType="NVarChar(255)")]
		public string Title
		{
			get
			{
				return this._Title;
			}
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

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="RelationControls_PageParts", Storage="_PageParts", ThisKey="Id", OtherKey="RelationControls_ID")]
		public EntitySet<PageParts> PageParts
		{
			get
			{
				return this._PageParts;
			}
			set
			{
				// Assign keeps this same EntitySet object, so its attach and detach callbacks stay
				// wired.
				this._PageParts.Assign(value);
			}
		}

        /// <summary>
        /// The entity reference is swapped here, and StatusTypeId follows it.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="StatusType_ContentItem", Storage="_StatusType", ThisKey="StatusTypeId", OtherKey="Id", IsForeignKey=true)]
		public StatusType StatusType
		{
			get
			{
				return this._StatusType.Entity;
			}
			set
			{
				// As in PageParts.StatusType: there is no assigned-value test, null yields
				// StatusTypeId 0, and only the StatusType event is raised.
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
        /// Also raised by attach_PageParts and detach_PageParts, so the control reports a change
        /// whenever its part set changes.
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
        /// Called by the EntitySet when a part is added. Setting the part's RelationControls moves
        /// it off any previous control and copies this Id into its RelationControls_ID.
        /// </summary>
        private void attach_PageParts(PageParts entity)
        {
            this.SendPropertyChanging();
            entity.RelationControls = this;
        }

        /// <summary>
        /// Called by the EntitySet when a part is removed. Setting RelationControls to null clears
        /// the part's RelationControls_ID to null.
        /// </summary>
        private void detach_PageParts(PageParts entity)
        {
            this.SendPropertyChanging();
            entity.RelationControls = null;
        }
	}
}
#pragma warning restore 1591
