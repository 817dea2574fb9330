/*
 * Maps rows of the dbo.CONTENT_439 table to LINQ to SQL entities and announces property changes
 * through INotifyPropertyChanging and INotifyPropertyChanged. Several columns are mapped twice. An
 * upper-case decimal or DateTime property forwards to a typed property, converting 0/1 decimals to
 * bools and decimal ids to int, and the typed property's Storage names its backing field. The
 * constructor wires the PageParts set and then runs OnCreated, which fills defaults and loads a
 * StatusType through LinqHelper.Context. The attach/detach handlers and the StatusType setter keep
 * both ends of each link in step.
 */
namespace Bravavel.GoFr {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CONTENT_439")]
	public class PagePosition : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared argument object that names no property is passed to every PropertyChanging
		/// raise, so a change allocates nothing here.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		/// <summary>
		/// Foreign key behind StatusType. The StatusType setter rewrites it, but writing
		/// StatusTypeId leaves the loaded reference as it is.
		/// </summary>
		private int _StatusTypeId;
		
		private bool _Visible;
		
		private bool _Archive;
		
		private System.DateTime _Created;
		
		private System.DateTime _Modified;
		
		private int _LastModifiedBy;
		
		private string _Title;
		
		private EntitySet<PageParts> _PageParts;
		
		private EntityRef<StatusType> _StatusType;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// LINQ to SQL calls a parameterless OnLoaded after filling an entity from a row. Title goes
    /// through ReplacePlaceholders and is written straight to the field, so no change events fire
    /// for it.
    /// </summary>
    private void OnLoaded()
    {
        this._Title = LinqHelper.Context.ReplacePlaceholders(this._Title);
    }
    
    /// <summary>
    /// The constructor calls this once the association fields exist, so each instance starts
    /// visible, not archived and with status id 157. Single throws unless exactly one StatusType
    /// row has that Id, so building any instance needs a reachable LinqHelper.Context.
    /// </summary>
    private void OnCreated()
    {
        this._Visible = true;
        this._Archive = false;
        this._StatusTypeId = 157;
        // The key is set first because the lookup reads it. Both fields are written directly,
        // bypassing the StatusType setter and its events.
        this._StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == this._StatusTypeId);
    }
    #endregion
		
		/// <summary>
		/// Decimal view of Id. The setter casts to int, so 12.7 becomes 12, and a value beyond the
		/// int range throws OverflowException.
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
		
		/// <summary>
		/// Reads give 1m or 0m. On write, only exactly 1 counts as true, so 2 or 0.5 both give
		/// false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ARCHIVE")]
		public decimal ARCHIVE
		{
			get
			{
				return this.Archive ? 1m : 0m;
			}
			set
			{
				this.Archive = (value == 1m);
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="VISIBLE")]
		public decimal VISIBLE
		{
			get
			{
				return this.Visible ? 1m : 0m;
			}
			set
			{
				this.Visible = (value == 1m);
			}
		}
		
		public PagePosition()
		{
			this._PageParts = new EntitySet<PageParts>(new Action<PageParts>(this.attach_PageParts), new Action<PageParts>(this.detach_PageParts));
			this._StatusType = default(EntityRef<StatusType>);
			OnCreated();
		}
		
		/// <summary>
		/// Identity key: the database generates it, and AutoSync.OnInsert copies it back after an
		/// insert. Like every typed setter here, it raises PropertyChanging before the write and
		/// PropertyChanged after, and does nothing for an equal value.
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
		
		/// <summary>
		/// Assigning a collection replaces the set's contents through Assign. Each item added or
		/// removed passes through attach_PageParts or detach_PageParts.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RelationPosition_PageParts", Storage="_PageParts", ThisKey="Id", OtherKey="RelationPosition_ID")]
		public EntitySet<PageParts> PageParts
		{
			get
			{
				return this._PageParts;
			}
			set
			{
				this._PageParts.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="StatusType_ContentItem", Storage="_StatusType", ThisKey="StatusTypeId", OtherKey="Id", IsForeignKey=true)]
		public StatusType StatusType
		{
			get
			{
				return this._StatusType.Entity;
			}
			set
			{
				if ((this._StatusType.Entity != value))
				{
					this.SendPropertyChanging();
					// StatusTypeId follows the referenced entity.
					this._StatusType.Entity = value;
					// Assigning a StatusType with Id 5 sets the key to 5, and null resets it to 0.
					// PropertyChanged reports only StatusType, not StatusTypeId.
					this._StatusTypeId = ((value != null) ? value.Id : default(int));
					this.SendPropertyChanged("StatusType");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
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
		#region Attachment handlers
		/// <summary>
		/// EntitySet calls this when an item is added. This instance raises PropertyChanging and
		/// points the item's RelationPosition back here, and detach_PageParts clears it again.
		/// </summary>
		private void attach_PageParts(PageParts entity)
		{
			this.SendPropertyChanging();
			entity.RelationPosition = this;
		}
		
		private void detach_PageParts(PageParts entity)
		{
			this.SendPropertyChanging();
			entity.RelationPosition = null;
		}
		#endregion
	}
}
