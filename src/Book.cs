/*
 * Maps rows of dbo.CONTENT_447 to Book objects for LINQ to SQL, forming a tree in which a Book may
 * point to a parent Book through the nullable ParentId_ID key. Typed setters compare the values,
 * raise PropertyChanging, store the field and raise PropertyChanged, which is how the change
 * tracker notices edits. The upper-case decimal and date properties forward to those setters. The
 * constructor runs OnCreated, which sets default flags and a status and queries LinqHelper.Context
 * for the matching StatusType. After a row is read, OnLoaded passes Title and Text through
 * ReplacePlaceholders. The class holds only the reference upward, with no collection of child
 * Books.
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

[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CONTENT_447")]
public class Book : INotifyPropertyChanging, INotifyPropertyChanged
{
	
	/// <summary>
	/// Reused for every PropertyChanging event, so no arguments object is allocated per change. The
	/// empty name tells listeners only that the object is about to change.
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
	/// The raw parent key. It is null for a Book with no parent, and it is the ThisKey side of the
	/// ParentId association below.
	/// </summary>
	private System.Nullable<int> _ParentId;
	
	private string _Text;
	
	private System.Nullable<bool> _IsContainer;
	
	private System.Nullable<int> _SortOrder;
	
	/// <summary>
	/// Holds the parent Book itself, keyed by _ParentId. The trailing 1 keeps the name apart from
	/// the key field.
	/// </summary>
	private EntityRef<Book> _ParentId1;
	
	private EntityRef<StatusType> _StatusType;

    #region Extensibility Method Definitions
    private void OnLoaded()
    {
        _Title = LinqHelper.Context.ReplacePlaceholders(_Title);
        // Both text columns go through the same substitution after loading. Assigning the fields
        // directly raises no events, so the rewritten text is not treated as a user edit.
        _Text = LinqHelper.Context.ReplacePlaceholders(_Text);
    }
    private void OnCreated()
    {
        _Visible = true;
        _Archive = false;
        _StatusTypeId = 157;
        // Runs for every construction, including objects LINQ to SQL materializes from rows, so
        // every new Book costs one StatusType query. Single throws InvalidOperationException when
        // the Id matches no row or several rows.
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
            // Converts through Id so that the change events fire. The cast truncates any fraction
            // and throws OverflowException for values beyond the int range.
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
            // Only a value exactly equal to 1 sets Archive to true. For example, 1M gives true and
            // 2M gives false.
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
            Visible = (value == 1M ? 1 : 0) != 0;
		}
	}
	
	public Book()
	{
		// Both references start empty. The parent and status are supplied later, either by
		// OnCreated, by a setter, or by LINQ to SQL when it loads a row.
		this._ParentId1 = default(EntityRef<Book>);
		this._StatusType = default(EntityRef<StatusType>);
		OnCreated();
	}
	
	/// <summary>
	/// Primary key generated by the database as an identity. After an insert, AutoSync.OnInsert
	/// writes the assigned value back into _Id.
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
			// Unchanged values raise no events, which keeps the change tracker from recording
			// edits that did not change anything.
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
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Title]", Storage="_Title", DbType="NVarChar(4000)")]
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
	/// Nullable, so a Book can sit at the root of the tree. Comparing two nulls gives equal, so
	/// setting null again raises no events.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[ParentId]", Storage="_ParentId", DbType="Decimal(18,0)")]
	public System.Nullable<int> ParentId_ID
	{
		get
		{
			return this._ParentId;
		}
		set
		{
			if ((this._ParentId != value))
			{
				this.SendPropertyChanging();
				this._ParentId = value;
				this.SendPropertyChanged("ParentId_ID");
			}
		}
	}
	
	/// <summary>
	/// UpdateCheck.Never leaves this NText column out of the concurrency check in update
	/// statements, so a concurrent change to Text does not make a save fail.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Text]", Storage="_Text", DbType="NText", UpdateCheck=UpdateCheck.Never)]
	public string Text
	{
		get
		{
			return this._Text;
		}
		set
		{
			if ((this._Text != value))
			{
				this.SendPropertyChanging();
				this._Text = value;
				this.SendPropertyChanged("Text");
			}
		}
	}
	
	/// <summary>
	/// A decimal column read as a nullable bool. Null stays null, distinct from false.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[IsContainer]", Storage="_IsContainer", DbType="Decimal(18,0)")]
	public System.Nullable<bool> IsContainer
	{
		get
		{
			return this._IsContainer;
		}
		set
		{
			if ((this._IsContainer != value))
			{
				this.SendPropertyChanging();
				this._IsContainer = value;
				this.SendPropertyChanged("IsContainer");
			}
		}
	}
	
	/// <summary>
	/// Nullable ordering value. Because null differs from every number, changing between null and 0
	/// still counts as a change.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[SortOrder]", Storage="_SortOrder", DbType="Decimal(38,0)")]
	public System.Nullable<int> SortOrder
	{
		get
		{
			return this._SortOrder;
		}
		set
		{
			if ((this._SortOrder != value))
			{
				this.SendPropertyChanging();
				this._SortOrder = value;
				this.SendPropertyChanged("SortOrder");
			}
		}
	}
	
	/// <summary>
	/// Self-referencing association: this Book's ParentId_ID matches another Book's Id. Here the
	/// setter changes only the reference and raises events for ParentId.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ParentId_Book", Storage="_ParentId1", ThisKey="ParentId_ID", OtherKey="Id", IsForeignKey=true)]
	public Book ParentId
	{
		get
		{
			return this._ParentId1.Entity;
		}
		set
		{
			if ((this._ParentId1.Entity != value))
			{
				this.SendPropertyChanging();
				this._ParentId1.Entity = value;
				this.SendPropertyChanged("ParentId");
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
			if ((this._StatusType.Entity != value))
			{
				this.SendPropertyChanging();
				this._StatusType.Entity = value;
				// Keeps the foreign-key field in step with the reference without raising
				// StatusTypeId events of its own. Clearing the reference stores 0.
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
			// Sends the shared empty-name arguments, which tells listeners only that this object
			// is about to change.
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
#pragma warning restore 1591
}
