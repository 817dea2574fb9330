/*
 * Maps rows of dbo.CONTENT_445 to FormOrganization objects for LINQ to SQL. It links each
 * organization to the Users rows whose FormReferense_ID equals its Id. Typed setters skip equal
 * values, and otherwise they raise PropertyChanging, store the field and raise PropertyChanged,
 * which the change tracker relies on. The upper-case decimal and date properties route through
 * those setters. The constructor builds the UsersArticles set with attach and detach delegates
 * that keep each user's FormReferense in step, then runs OnCreated to set default flags and status
 * through LinqHelper.Context. OnLoaded rewrites Title through ReplacePlaceholders after a row is
 * read.
 */
#pragma warning disable 1591

using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using System;
namespace Bravavel.GoFr {

[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CONTENT_445")]
public class FormOrganization : INotifyPropertyChanging, INotifyPropertyChanged
{
	/// <summary>
	/// A single arguments object with an empty property name is shared by all PropertyChanging
	/// events, so raising one allocates nothing.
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
	/// Holds the users that point back to this organization. It is filled on demand and kept
	/// consistent by the attach and detach delegates.
	/// </summary>
	private EntitySet<Users> _UsersArticles;
	
	private EntityRef<StatusType> _StatusType;

    #region Extensibility Method Definitions
    private void OnLoaded()
    {
        // Replaces placeholders in Title by writing the field, not the property, so loading a row
        // raises no change events.
        _Title = LinqHelper.Context.ReplacePlaceholders(_Title);
    }
    private void OnCreated()
    {
        _Visible = true;
        _Archive = false;
        _StatusTypeId = 157;
        // Executes a query during construction, including construction of loaded entities. Single
        // throws InvalidOperationException unless exactly one StatusType has this Id.
        _StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
    }
    #endregion

	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CONTENT_ITEM_ID")]
    public decimal CONTENT_ITEM_ID
    {
        get
        {
            return Id;
        }
        set
        {
            // Sets Id through its property so change notification happens. A fractional value such
            // as 12.9M becomes 12, and out-of-range values throw OverflowException.
            Id = (int)value;
        }
    }

	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="MODIFIED")]
	public System.DateTime MODIFIED
	{
		get
		{
			return Modified;
		}
        set
        {
            Modified = value;
		}
	}

	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CREATED")]
	public System.DateTime CREATED
	{
		get
		{
			return Created;
		}
        set
        {
            Created = value;
		}
	}

	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ARCHIVE")]
	public decimal ARCHIVE
	{
		get
		{
			return Archive ? 1 : 0;
		}
        set
        {
            Archive = (value == 1M ? 1 : 0) != 0;
		}
	}

	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="VISIBLE")]
	public decimal VISIBLE
	{
		get
		{
			return Visible ? 1 : 0;
		}
        set
        {
            // A VISIBLE value of exactly 1 means visible, and any other number, such as 0 or 5,
            // means hidden.
            Visible = (value == 1M ? 1 : 0) != 0;
		}
	}

	public FormOrganization()
	{
		// The constructor must create the set before OnCreated runs, so that the object is
		// complete whether it is new or materialized from a row.
		this._UsersArticles = new EntitySet<Users>(new Action<Users>(this.attach_UsersArticles), new Action<Users>(this.detach_UsersArticles));
		this._StatusType = default(EntityRef<StatusType>);
		OnCreated();
	}
	
	/// <summary>
	/// Identity column filled in by the database. AutoSync.OnInsert copies the generated number
	/// back after the insert, so a new object holds 0 before then.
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
	/// One-to-many link: this Id matches FormReferense_ID on Users, giving every user that refers
	/// to this organization.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FormReferense_Users", Storage="_UsersArticles", ThisKey="Id", OtherKey="FormReferense_ID")]
	public EntitySet<Users> UsersArticles
	{
		get
		{
			return this._UsersArticles;
		}
		set
		{
			// Copies the given users into the existing set instead of replacing it, so the wired
			// delegates keep working.
			this._UsersArticles.Assign(value);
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
				this._StatusType.Entity = value;
				// Updates the key field directly, without StatusTypeId events, so the key follows
				// the reference. A null reference leaves 0.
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
	
	/// <summary>
	/// Raising PropertyChanging before the user's reference moves lets the tracker capture this
	/// organization's state as well.
	/// </summary>
	private void attach_UsersArticles(Users entity)
    {
        SendPropertyChanging();
        entity.FormReferense = this;
	}
	
	/// <summary>
	/// Clearing the back-reference when a user leaves the set keeps the user's FormReferense
	/// consistent with membership.
	/// </summary>
	private void detach_UsersArticles(Users entity)
    {
        SendPropertyChanging();
        entity.FormReferense = null;
    }
}
#pragma warning restore 1591
}
