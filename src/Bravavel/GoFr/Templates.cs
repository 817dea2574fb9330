/*
 * Maps rows of the dbo.CONTENT_436 table to LINQ to SQL entities whose changes are announced
 * through INotifyPropertyChanging and INotifyPropertyChanged. Upper-case properties such as
 * ARCHIVE, CREATED or CONTENT_ITEM_ID are decimal or DateTime views over typed properties, which
 * own the backing fields and raise the events. A Templates row is the parent of two sets,
 * TemplateParts and Pages, each linked from Id to a RelationMasterPage_ID column. It also holds a
 * StatusType reference keyed by StatusTypeId. Construction sets up both sets, and then OnCreated
 * supplies defaults and fetches the starting StatusType from LinqHelper.Context.
 */
namespace Bravavel.GoFr {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CONTENT_436")]
	public class Templates : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Reused for every PropertyChanging raise, and it names no property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		/// <summary>
		/// Key behind StatusType. The StatusType setter keeps it equal to StatusType.Id, but the
		/// StatusTypeId setter does not touch the reference.
		/// </summary>
		private int _StatusTypeId;
		
		private bool _Visible;
		
		private bool _Archive;
		
		private System.DateTime _Created;
		
		private System.DateTime _Modified;
		
		private int _LastModifiedBy;
		
		private string _Title;
		
		private EntitySet<TemplateParts> _TemplateParts;
		
		private EntitySet<Page> _Pages;
		
		private EntityRef<StatusType> _StatusType;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Invoked by LINQ to SQL after a row has filled the fields. Title is passed through
    /// ReplacePlaceholders and stored without raising change events, and a null Title is handed
    /// over as is.
    /// </summary>
    private void OnLoaded()
    {
        this._Title = LinqHelper.Context.ReplacePlaceholders(this._Title);
    }
    
    /// <summary>
    /// New instances start visible, not archived and with status id 157, and the matching
    /// StatusType is loaded at once. Because the constructor calls this, building an instance needs
    /// a working LinqHelper.Context and exactly one StatusType with that Id, or Single throws
    /// InvalidOperationException.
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
		/// Exposes Id as decimal. Writes go through the Id setter after an int cast, which
		/// truncates 3.9 to 3 and throws OverflowException above int.MaxValue.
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
		/// Reads give 1m or 0m. A write of 1 means true, and anything else, including 2, means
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
		
		/// <summary>
		/// Both sets get their attach/detach callbacks before OnCreated runs. The StatusType
		/// reference starts empty until OnCreated fills it.
		/// </summary>
		public Templates()
		{
			this._TemplateParts = new EntitySet<TemplateParts>(new Action<TemplateParts>(this.attach_TemplateParts), new Action<TemplateParts>(this.detach_TemplateParts));
			this._Pages = new EntitySet<Page>(new Action<Page>(this.attach_Pages), new Action<Page>(this.detach_Pages));
			this._StatusType = default(EntityRef<StatusType>);
			OnCreated();
		}
		
		/// <summary>
		/// The database generates this key on insert, and AutoSync.OnInsert copies it back. Each
		/// typed setter below compares, raises PropertyChanging, writes the field and raises
		/// PropertyChanged with its name; an equal value raises nothing.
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
		/// Holds children whose RelationMasterPage_ID equals this Id. Assign swaps in the given
		/// items, and each addition or removal runs attach_TemplateParts or detach_TemplateParts.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RelationMasterPage_TemplateParts", Storage="_TemplateParts", ThisKey="Id", OtherKey="RelationMasterPage_ID")]
		public EntitySet<TemplateParts> TemplateParts
		{
			get
			{
				return this._TemplateParts;
			}
			set
			{
				this._TemplateParts.Assign(value);
			}
		}
		
		/// <summary>
		/// Same pattern as TemplateParts, for Page rows sharing the RelationMasterPage_ID key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RelationMasterPage_Page", Storage="_Pages", ThisKey="Id", OtherKey="RelationMasterPage_ID")]
		public EntitySet<Page> Pages
		{
			get
			{
				return this._Pages;
			}
			set
			{
				this._Pages.Assign(value);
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
					// The reference is replaced here, and StatusTypeId follows it.
					this._StatusType.Entity = value;
					// A StatusType with Id 9 makes StatusTypeId 9, and null makes it 0.
					// PropertyChanged reports StatusType only, not StatusTypeId.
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
		
		/// <summary>
		/// Allocates a fresh argument on each call so subscribers learn which property changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#region Attachment handlers
		/// <summary>
		/// Called when a TemplateParts item joins the set. This instance raises PropertyChanging,
		/// and the item's RelationMasterPage is set to it.
		/// </summary>
		private void attach_TemplateParts(TemplateParts entity)
		{
			this.SendPropertyChanging();
			entity.RelationMasterPage = this;
		}
		
		/// <summary>
		/// Clears the item's back-reference once it leaves the set.
		/// </summary>
		private void detach_TemplateParts(TemplateParts entity)
		{
			this.SendPropertyChanging();
			entity.RelationMasterPage = null;
		}
		
		/// <summary>
		/// Pages counterpart of attach_TemplateParts, and detach_Pages undoes it by setting
		/// RelationMasterPage to null.
		/// </summary>
		private void attach_Pages(Page entity)
		{
			this.SendPropertyChanging();
			entity.RelationMasterPage = this;
		}
		
		private void detach_Pages(Page entity)
		{
			this.SendPropertyChanging();
			entity.RelationMasterPage = null;
		}
		#endregion
	}
}
