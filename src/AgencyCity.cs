/*
 * Maps rows of the dbo.CONTENT_446 table to AgencyCity objects for LINQ to SQL, and raises the
 * change events its change tracker listens for. Each typed setter compares the new value with the
 * old one, raises PropertyChanging, stores the field and then raises PropertyChanged. The
 * upper-case decimal and date properties forward to those setters, so values set through them are
 * tracked too. The constructor wires the AgencyArticles set so that adding or removing an Agency
 * updates that Agency's back-reference, then calls OnCreated to set defaults and look up the
 * matching StatusType through the shared LinqHelper.Context.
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

[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CONTENT_446")]
public class AgencyCity : INotifyPropertyChanging, INotifyPropertyChanged
{
	/// <summary>
	/// One shared instance with an empty property name serves every changing notification, so
	/// listeners learn only that the object is about to change, not which property.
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
	
	private EntitySet<Agency> _AgencyArticles;
	
	private EntityRef<StatusType> _StatusType;
	
	#region Extensibility Method Definitions
    private void OnLoaded()
    {
        // LINQ to SQL calls a parameterless OnLoaded after it fills the fields from a row. Writing
        // _Title directly raises no change events, so the replacement alone is not seen as an
        // edit.
        _Title = LinqHelper.Context.ReplacePlaceholders(_Title);
    }
    private void OnCreated()
    {
        _Visible = true;
        _Archive = false;
        _StatusTypeId = 157;
        // Single throws InvalidOperationException when no StatusType, or more than one, has this
        // Id, so constructing an AgencyCity needs a working context and exactly one matching row.
        // LINQ to SQL also builds loaded entities through this constructor, so the query runs for
        // rows read from the database as well, before their column values replace these defaults.
        _StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
    }
    #endregion

	/// <summary>
	/// Maps the same column as Id, but typed as decimal, and the setter goes through Id so change
	/// events fire. The explicit cast drops any fraction (3.7M becomes 3) and throws
	/// OverflowException outside the int range.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CONTENT_ITEM_ID")]
    public decimal CONTENT_ITEM_ID
    {
        get
        {
            return Id;
        }
        set
        {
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

	/// <summary>
	/// Shows the flag as the 0/1 decimal the column holds. The setter treats only exactly 1 as
	/// true: 1M gives true, while 0M, 2M or 0.5M all give false.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ARCHIVE")]
	public decimal ARCHIVE
	{
		get
		{
			return Archive ? 1 : 0;
		}
        set
        {
            Archive = (value == 1M? 1 : 0) != 0;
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
            Visible = (value == 1M? 1 : 0) != 0;
		}
	}

	public AgencyCity()
	{
		// The two delegates run when an Agency is added to or removed from the set, which keeps
		// each Agency's RelationAgencyCity in step with its membership.
		this._AgencyArticles = new EntitySet<Agency>(new Action<Agency>(this.attach_AgencyArticles), new Action<Agency>(this.detach_AgencyArticles));
		this._StatusType = default(EntityRef<StatusType>);
		OnCreated();
	}
	
	/// <summary>
	/// The database assigns this identity on insert, and AutoSync.OnInsert copies the new value
	/// back into _Id after the insert. Until then a new object holds 0.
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
			// Setting an equal value does nothing and raises no events, so the change tracker sees
			// only real edits.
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
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[AgencyCity]", Storage="_Title", DbType="NVarChar(2550)")]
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
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RelationAgencyCity_Agency", Storage="_AgencyArticles", ThisKey="Id", OtherKey="RelationAgencyCity_ID")]
	public EntitySet<Agency> AgencyArticles
	{
		get
		{
			return this._AgencyArticles;
		}
		set
		{
			// Assign loads the given items into the existing EntitySet instead of replacing the
			// instance, so the delegates wired in the constructor stay in place.
			this._AgencyArticles.Assign(value);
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
				// The key field is written directly, without StatusTypeId's own events, so the
				// reference and the key change together under a single StatusType notification. A
				// null reference stores 0.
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
	
	private void attach_AgencyArticles(Agency entity)
	{
		// Announcing the change first lets the change tracker record this object before the
		// Agency's reference moves to it.
		this.SendPropertyChanging();
		entity.RelationAgencyCity = this;
	}
	
	private void detach_AgencyArticles(Agency entity)
	{
		this.SendPropertyChanging();
		entity.RelationAgencyCity = null;
	}
}
#pragma warning restore 1591
}
