/*
 * Maps two database tables to LINQ to SQL entity classes, TemplatesPosition and Menu, which share
 * one pattern. Typed properties (int Id, bool Visible and Archive) sit on private fields, and
 * decimal-typed wrappers convert to and from them by going through the typed properties. Every
 * typed setter raises PropertyChanging before writing and PropertyChanged after, and only when the
 * value actually differs. OnCreated fills defaults and looks up status 157 through
 * LinqHelper.Context, so that context must be usable whenever an entity is constructed. OnLoaded
 * rewrites Title through the same context.
 */
using System.Linq;
using System.Linq.Expressions;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Collections.Generic;
using System.ComponentModel;
using System;
namespace Bravavel.GoFr {




/// <summary>
/// Entity for the dbo.CONTENT_433 table; it owns a collection of TemplateParts linked by their
/// RelationPosition_ID.
/// </summary>
[Table(Name="dbo.CONTENT_433")]
public class TemplatesPosition : INotifyPropertyChanging, INotifyPropertyChanged
{
	
	/// <summary>
	/// One shared instance with an empty property name, so a PropertyChanging listener never learns
	/// which property is about to change.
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
	/// Child rows whose RelationPosition_ID equals this Id; created in the constructor with attach
	/// and detach callbacks.
	/// </summary>
	private EntitySet<TemplateParts> _TemplateParts;
	
	private EntityRef<StatusType> _StatusType;

	/// <summary>
	/// Replaces placeholders in Title by writing the field directly, so no change notification is
	/// raised for the rewritten text.
	/// </summary>
	private void OnLoaded()
	{
		this._Title = LinqHelper.Context.ReplacePlaceholders(_Title);
	}
	
	/// <summary>
	/// Defaults for a new entity: visible, not archived, status 157. Single throws unless exactly
	/// one StatusType has that Id, and the lookup runs on every construction. The reference is set
	/// on the EntityRef directly, bypassing the StatusType setter and its notifications.
	/// </summary>
	private void OnCreated()
	{
		this._Visible = true;
		this._Archive = false;
		this._StatusTypeId = 157;
		this._StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
    }

	/// <summary>
	/// Decimal view of Id on the same CONTENT_ITEM_ID column. The cast drops any fraction (12.7
	/// becomes 12) and throws OverflowException above int.MaxValue.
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

    /// <summary>
    /// Pass-through wrapper that reads and writes Modified, so changes still raise notifications.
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
    /// Decimal view of Archive: reads 1 or 0; on write only exactly 1 means true, so 2 or -1 store
    /// false.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Name="ARCHIVE")]
    public decimal ARCHIVE
    {
        get
        {
            return this.Archive ? 1 : 0;
        }
        set
        {
            this.Archive = (value == 1 ? true : false);
        }
    }

    /// <summary>
    /// Same mapping as ARCHIVE, applied to Visible.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Name="VISIBLE")]
    public decimal VISIBLE
    {
        get
        {
            return this.Visible ? 1 : 0;
        }
        set
        {
            this.Visible = (value == 1 ? true : false);
        }
    }

	/// <summary>
	/// The EntitySet must exist before OnCreated runs, and _StatusType is reset before OnCreated
	/// assigns its entity.
	/// </summary>
	public TemplatesPosition()
	{
		this._TemplateParts = new EntitySet<TemplateParts>(new Action<TemplateParts>(this.attach_TemplateParts), new Action<TemplateParts>(this.detach_TemplateParts));
		this._StatusType = default(EntityRef<StatusType>);
		OnCreated();
	}
	
	/// <summary>
	/// Generated by the database identity column and copied back into _Id after insert
	/// (AutoSync.OnInsert).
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
			// Skips the events when the value is unchanged, so writing the same Id twice raises
			// nothing.
			if ((this._Id != value))
			{
				this.SendPropertyChanging();
				this._Id = value;
				this.SendPropertyChanged("Id");
			}
		}
	}
	
	/// <summary>
	/// Foreign key to StatusType; setting it does not update the StatusType reference.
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
	/// Up to 255 characters, nullable; OnLoaded may already have replaced placeholders in the
	/// stored value.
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
	/// Links this Id to TemplateParts.RelationPosition_ID. The setter Assign swaps the set
	/// contents, firing attach_TemplateParts or detach_TemplateParts per item.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RelationPosition_TemplateParts", Storage="_TemplateParts", ThisKey="Id", OtherKey="RelationPosition_ID")]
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
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="StatusType_ContentItem", Storage="_StatusType", ThisKey="StatusTypeId", OtherKey="Id", IsForeignKey=true)]
	public StatusType StatusType
	{
		get
		{
			return this._StatusType.Entity;
		}
		set
		{
			// Reference comparison only: a different StatusType object with the same Id still
			// counts as a change. StatusTypeId follows the new status.
			if ((this._StatusType.Entity != value))
			{
				this.SendPropertyChanging();
				this._StatusType.Entity = value;
				// A null status stores 0, and the key is written to the field, so no StatusTypeId
				// notification is raised.
				this._StatusTypeId = ((value != null) ? value.Id : default(int));
				this.SendPropertyChanged("StatusType");
			}
		}
	}
	
	public event PropertyChangingEventHandler PropertyChanging;
	
	public event PropertyChangedEventHandler PropertyChanged;
	
	/// <summary>
	/// Checks for subscribers first, because raising an event with no handlers would throw
	/// NullReferenceException.
	/// </summary>
	protected virtual void SendPropertyChanging()
	{
		if ((this.PropertyChanging != null))
		{
			this.PropertyChanging(this, emptyChangingEventArgs);
		}
	}
	
	/// <summary>
	/// Allocates new arguments per call carrying the changed property name, unlike the shared
	/// changing arguments.
	/// </summary>
	protected virtual void SendPropertyChanged(String propertyName)
	{
		if ((this.PropertyChanged != null))
		{
			this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
	
	/// <summary>
	/// Called when a part is added to TemplateParts: raises this entity's changing event, then
	/// points the part back at this position.
	/// </summary>
	private void attach_TemplateParts(TemplateParts entity)
	{
		this.SendPropertyChanging();
		entity.RelationPosition = this;
	}
	
	/// <summary>
	/// Called when a part leaves TemplateParts: raises changing, then clears the part's back
	/// reference.
	/// </summary>
	private void detach_TemplateParts(TemplateParts entity)
	{
		this.SendPropertyChanging();
		entity.RelationPosition = null;
	}
}

/// <summary>
/// Меню сайта
/// </summary>
[Table(Name="dbo.CONTENT_434")]
public class Menu : INotifyPropertyChanging, INotifyPropertyChanged
{
	
	/// <summary>
	/// Same shared empty-name changing arguments as in TemplatesPosition.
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
	/// Nullable foreign key to Page, kept in step with _RelationPage1 by the RelationPage setter.
	/// </summary>
	private System.Nullable<int> _RelationPage;
	
	private System.Nullable<int> _OrderBy;
	
	/// <summary>
	/// Holds the referenced Page; its setter also updates the page's MenuArticles collection and
	/// _RelationPage.
	/// </summary>
	private EntityRef<Page> _RelationPage1;
	
	private EntityRef<StatusType> _StatusType;

	/// <summary>
	/// Same direct placeholder rewrite of Title as TemplatesPosition, with no notification.
	/// </summary>
	private void OnLoaded()
	{
		this._Title = LinqHelper.Context.ReplacePlaceholders(_Title);
	}
	
	/// <summary>
	/// Same defaults and status 157 lookup as TemplatesPosition; Single throws unless exactly one
	/// match exists.
	/// </summary>
	private void OnCreated()
	{
		this._Visible = true;
		this._Archive = false;
		this._StatusTypeId = 157;
		this._StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
    }

	/// <summary>
	/// Decimal view of Id; fractions are truncated and values beyond int range throw
	/// OverflowException.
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
    /// Only exactly 1 maps to true; the getter returns 1 or 0.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Name="ARCHIVE")]
    public decimal ARCHIVE
    {
        get
        {
            return this.Archive ? 1 : 0;
        }
        set
        {
            this.Archive = (value == 1 ? true : false);
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Name="VISIBLE")]
    public decimal VISIBLE
    {
        get
        {
            return this.Visible ? 1 : 0;
        }
        set
        {
            this.Visible = (value == 1 ? true : false);
        }
    }

	/// <summary>
	/// No child collection here; both references start empty before OnCreated sets the status.
	/// </summary>
	public Menu()
	{
		this._RelationPage1 = default(EntityRef<Page>);
		this._StatusType = default(EntityRef<StatusType>);
		OnCreated();
	}
	
	/// <summary>
	/// Database identity key, copied back after insert.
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
	/// Setting the key alone leaves RelationPage and the page's MenuArticles untouched.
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
	
	/// <summary>
	/// Stored as Decimal(38,0) but held as int?, null when the column is null.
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
	/// Assignment keeps both sides in step. Example: moving a menu from page A to page B removes it
	/// from A.MenuArticles, adds it to B.MenuArticles, and sets RelationPage_ID to B.Id.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RelationPage_Menu", Storage="_RelationPage1", ThisKey="RelationPage_ID", OtherKey="Id", IsForeignKey=true)]
	public Page RelationPage
	{
		get
		{
			return this._RelationPage1.Entity;
		}
		set
		{
			Page previousValue = this._RelationPage1.Entity;
			// The second test lets the first assignment run even when value equals the
			// not-yet-loaded null, so the key is still written.
			if (((previousValue != value) 
						|| (this._RelationPage1.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					// Clears the reference before Remove, so any callback reaching back into this
					// setter sees no previous page.
					this._RelationPage1.Entity = null;
					previousValue.MenuArticles.Remove(this);
				}
				this._RelationPage1.Entity = value;
				if ((value != null))
				{
					value.MenuArticles.Add(this);
					// Copies the key into the field, with no RelationPage_ID notification;
					// assigning null sets the key to null.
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
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="StatusType_ContentItem", Storage="_StatusType", ThisKey="StatusTypeId", OtherKey="Id", IsForeignKey=true)]
	public StatusType StatusType
	{
		get
		{
			return this._StatusType.Entity;
		}
		set
		{
			// Compares object references only; StatusTypeId follows the new status.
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
	/// Raises the shared empty-name arguments only when handlers are attached.
	/// </summary>
	protected virtual void SendPropertyChanging()
	{
		if ((this.PropertyChanging != null))
		{
			this.PropertyChanging(this, emptyChangingEventArgs);
		}
	}
	
	/// <summary>
	/// Sends the property name supplied by each setter, with a fresh argument object per call.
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
