using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.SqlClient;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;
namespace Bravavel.GoFr {


/// <summary>
/// Maps each row of the dbo.CONTENT_435 table to one object; the decimal-typed wrapper properties
/// below map the same column names as the typed properties, and converting setters keep the two
/// views in step.
/// </summary>
[Table(Name="dbo.CONTENT_435")]
public class Users : INotifyPropertyChanging, INotifyPropertyChanged {
	/// <summary>
	/// Cache for FileUrl. It is filled on first read and never cleared, so a later change to File
	/// is not reflected once the cache is set.
	/// </summary>
	private string _FileUrl;
	
	/// <summary>
	/// Cache for FileUploadPath, filled on first read and kept for the life of the object.
	/// </summary>
	private string _FileUploadPath;
	
	private int _Id;
	
	private int _StatusTypeId;
	
	private bool _Visible;
	
	private bool _Archive;
	
	private System.DateTime _Created;
	
	private System.DateTime _Modified;
	
	private int _LastModifiedBy;
	
	private string _FirstName;
	
	private string _MiddleName;
	
	private string _LastName;
	
	private string _Email;
	
	private string _Login;
	
	private string _Phone;
	
	/// <summary>
	/// Holds the foreign key read and written through Region_ID. The Region setter also writes it
	/// directly, without raising a Region_ID notification.
	/// </summary>
	private System.Nullable<int> _Region;
	
	/// <summary>
	/// Holds the foreign key behind FormReferense_ID. It is kept in step with _FormReferense1 by
	/// the FormReferense setter in the same way as _Region.
	/// </summary>
	private System.Nullable<int> _FormReferense;
	
	private string _Form;
	
	private string _Company;
	
	private string _INN;
	
	private string _City;
	
	private string _Street;
	
	private string _House;
	
	private string _DopInfo;
	
	private System.Nullable<System.DateTime> _RegDate;
	
	private string _Comment;
	
	private string _Adress;
	
	private System.Nullable<bool> _IsEmailConfirmed;
	
	private System.Nullable<bool> _IsSubscriber;

	private System.Nullable<bool> _FullProfile;

	private System.Nullable<int> _UserId;
	
	private string _File;
	
	private string _Index;

	/// <summary>
	/// Holds the loaded or assigned Region entity. Setting Region_ID alone does not change it, so
	/// the key and the entity can disagree until they are set together or reloaded.
	/// </summary>
	private EntityRef<Region> _Region1;
	
	private EntityRef<FormOrganization> _FormReferense1;
	
	/// <summary>
	/// Holds the status entity. OnCreated fills it for new objects, and the StatusType setter keeps
	/// _StatusTypeId equal to its Id.
	/// </summary>
	private EntityRef<StatusType> _StatusType;
	
    
    #region Extensibility Method Definitions

    /// <summary>
    /// Passes every mapped text field through ReplacePlaceholders, writing the backing fields
    /// directly, so no change events fire. A maintainer adding a new string column must add it here
    /// for it to get the same substitution.
    /// </summary>
    private void OnLoaded() {
        _FirstName = LinqHelper.Context.ReplacePlaceholders(_FirstName);
		_MiddleName = LinqHelper.Context.ReplacePlaceholders(_MiddleName);
		_LastName = LinqHelper.Context.ReplacePlaceholders(_LastName);
		_Email = LinqHelper.Context.ReplacePlaceholders(_Email);
		_Login = LinqHelper.Context.ReplacePlaceholders(_Login);
		_Phone = LinqHelper.Context.ReplacePlaceholders(_Phone);		
		_Form = LinqHelper.Context.ReplacePlaceholders(_Form);
		_Company = LinqHelper.Context.ReplacePlaceholders(_Company);
		_INN = LinqHelper.Context.ReplacePlaceholders(_INN);
		_City = LinqHelper.Context.ReplacePlaceholders(_City);
		_Street = LinqHelper.Context.ReplacePlaceholders(_Street);
		_House = LinqHelper.Context.ReplacePlaceholders(_House);
		_DopInfo = LinqHelper.Context.ReplacePlaceholders(_DopInfo);
		_Comment = LinqHelper.Context.ReplacePlaceholders(_Comment);
		_Adress = LinqHelper.Context.ReplacePlaceholders(_Adress);
		_Index = LinqHelper.Context.ReplacePlaceholders(_Index);
    }

    /// <summary>
    /// Defaults for a new object: visible, not archived, and the status whose Id is 157. Single
    /// throws InvalidOperationException if LinqHelper.Context.StatusTypes has no row with that Id
    /// or has more than one, so constructing a Users fails in that case.
    /// </summary>
    private void OnCreated() {
	    this._Visible = true;
	    this._Archive = false;
	    
	            
        this._StatusTypeId = 157;
	    // Sets the EntityRef directly rather than through the StatusType setter, so no change
	    // events are raised and _StatusTypeId keeps the value assigned just above.
	    this._StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == this._StatusTypeId);
		
    }
    #endregion


	[Column(Name="CONTENT_ITEM_ID")]
	public decimal CONTENT_ITEM_ID
	{	
        // The explicit decimal-to-int cast in the setter drops any fraction, so 12.7 becomes 12. A
        // value outside the int range throws OverflowException.
        get { return this.Id;  }
        set { this.Id = (int)value; }
	}

	[Column(Name="MODIFIED")]
	public DateTime MODIFIED
	{
        get { return this.Modified;  }
        set { this.Modified = value; }
	}

	[Column(Name="CREATED")]
	public DateTime CREATED
	{
        get { return this.Created;  }
        set { this.Created = value; }
	}

	[Column(Name="ARCHIVE")]
    public decimal ARCHIVE
	{	
        // Only exactly 1 reads back as true. For example, 1 gives Archive = true, while 0, 2 or
        // 0.5 all give false.
        get { return this.Archive ? 1 : 0;  }
        set { this.Archive = value == 1; }
	}

	[Column(Name="VISIBLE")]
    public decimal VISIBLE
	{	
        // Uses the same rule as ARCHIVE: the setter treats any value other than exactly 1 as not
        // visible.
        get { return this.Visible ? 1 : 0;  }
        set { this.Visible = value == 1; }
	}

	public string FileUrl 
	{ 
	    get 
	    { 
	        // Returns an empty string, not null, when there is no file name, and in that case
	        // nothing is cached, so a File set later is still picked up.
	        if (String.IsNullOrEmpty(this.File)) return String.Empty; 
	        // Joins the directory URL returned for attribute 1865 and the file name with a slash.
	        // For example, a base of "/upload/f" and File "a.pdf" give "/upload/f/a.pdf".
	        if(this._FileUrl == null) this._FileUrl = String.Format("{0}/{1}", LinqHelper.Context.Cnn.GetUrlForFileAttribute(1865), this.File); 
	        return this._FileUrl; 
	    }
	}

	public string FileUploadPath 
	{ 
	    get 
	    { 
	        // Asks the connection for the directory of attribute 1865 once and then returns the
	        // stored string.
	        if(this._FileUploadPath == null) this._FileUploadPath = LinqHelper.Context.Cnn.GetDirectoryForFileAttribute(1865); 
	        return this._FileUploadPath; 
	    }
	}

	/// <summary>
	/// The EntityRefs are reset before OnCreated runs. If the order were reversed, the status
	/// entity that OnCreated assigns would be overwritten with an empty reference.
	/// </summary>
	public Users()
	{
		this._Region1 = default(EntityRef<Region>);
		
		this._FormReferense1 = default(EntityRef<FormOrganization>);
		
		this._StatusType = default(EntityRef<StatusType>);
		OnCreated();
	}
	
	/// <summary>
	/// The database generates the key, and AutoSync.OnInsert copies it back into _Id after an
	/// insert. The column is Decimal(18,0) and is held here as int.
	/// </summary>
	[Column(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, Name="CONTENT_ITEM_ID")]
	public int Id
	{
		get
		{
			return this._Id;
		}
		set
		{
			// Each setter below raises PropertyChanging and PropertyChanged only when the value
			// actually differs. Strings compare by content, and nullable values compare with null
			// treated as a distinct value.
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
	
	[Column(Storage="_Visible", DbType="Decimal(18,0) NOT NULL", Name="VISIBLE")]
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
	
	[Column(Storage="_Archive", DbType="Decimal(18,0) NOT NULL", Name="ARCHIVE")]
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
	
	[Column(Storage="_Created", DbType="DateTime NOT NULL", Name="CREATED")]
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
		
	[Column(Storage="_Modified", DbType="DateTime NOT NULL", Name="MODIFIED")]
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
	
	[Column(Storage="_LastModifiedBy", DbType="Decimal(18,0) NOT NULL", Name="LAST_MODIFIED_BY")]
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
	
	[Column(Storage="_FirstName", DbType="NVarChar(255)", Name="[FirstName]")]
	public string FirstName
	{
		get
		{
			return this._FirstName;
		}
		set
		{
			if ((this._FirstName != value))
			{
				this.SendPropertyChanging();
				this._FirstName = value;
				this.SendPropertyChanged("FirstName");
			}
		}
	}
	
	[Column(Storage="_MiddleName", DbType="NVarChar(255)", Name="[MiddleName]")]
	public string MiddleName
	{
		get
		{
			return this._MiddleName;
		}
		set
		{
			if ((this._MiddleName != value))
			{
				this.SendPropertyChanging();
				this._MiddleName = value;
				this.SendPropertyChanged("MiddleName");
			}
		}
	}
	
	[Column(Storage="_LastName", DbType="NVarChar(255)", Name="[LastName]")]
	public string LastName
	{
		get
		{
			return this._LastName;
		}
		set
		{
			if ((this._LastName != value))
			{
				this.SendPropertyChanging();
				this._LastName = value;
				this.SendPropertyChanged("LastName");
			}
		}
	}
	
	[Column(Storage="_Email", DbType="NVarChar(255)", Name="[Email]")]
	public string Email
	{
		get
		{
			return this._Email;
		}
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
	
	[Column(Storage="_Login", DbType="NVarChar(255)", Name="[Login]")]
	public string Login
	{
		get
		{
			return this._Login;
		}
		set
		{
			if ((this._Login != value))
			{
				this.SendPropertyChanging();
				this._Login = value;
				this.SendPropertyChanged("Login");
			}
		}
	}
	
	[Column(Storage="_Phone", DbType="NVarChar(2555)", Name="[Phone]")]
	public string Phone
	{
		get
		{
			return this._Phone;
		}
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
	
	/// <summary>
	/// Changes only the stored key. The Region property keeps whatever entity it already held until
	/// it is assigned or reloaded.
	/// </summary>
	[Column(Storage="_Region", DbType="Decimal(18,0)", Name="[Region]")]
	public System.Nullable<int> Region_ID
	{
		get
		{
			return this._Region;
		}
		set
		{
			if ((this._Region != value))
			{
				this.SendPropertyChanging();
				this._Region = value;
				this.SendPropertyChanged("Region_ID");
			}
		}
	}
	
	[Column(Storage="_FormReferense", DbType="Decimal(18,0)", Name="[FormReferense]")]
	public System.Nullable<int> FormReferense_ID
	{
		get
		{
			return this._FormReferense;
		}
		set
		{
			if ((this._FormReferense != value))
			{
				this.SendPropertyChanging();
				this._FormReferense = value;
				this.SendPropertyChanged("FormReferense_ID");
			}
		}
	}
	
	[Column(Storage="_Form", DbType="NVarChar(255)", Name="[Form]")]
	public string Form
	{
		get
		{
			return this._Form;
		}
		set
		{
			if ((this._Form != value))
			{
				this.SendPropertyChanging();
				this._Form = value;
				this.SendPropertyChanged("Form");
			}
		}
	}
	
	[Column(Storage="_Company", DbType="NVarChar(255)", Name="[Company]")]
	public string Company
	{
		get
		{
			return this._Company;
		}
		set
		{
			if ((this._Company != value))
			{
				this.SendPropertyChanging();
				this._Company = value;
				this.SendPropertyChanged("Company");
			}
		}
	}
	
	[Column(Storage="_INN", DbType="NVarChar(255)", Name="[INN]")]
	public string INN
	{
		get
		{
			return this._INN;
		}
		set
		{
			if ((this._INN != value))
			{
				this.SendPropertyChanging();
				this._INN = value;
				this.SendPropertyChanged("INN");
			}
		}
	}
	
	[Column(Storage="_City", DbType="NVarChar(255)", Name="[City]")]
	public string City
	{
		get
		{
			return this._City;
		}
		set
		{
			if ((this._City != value))
			{
				this.SendPropertyChanging();
				this._City = value;
				this.SendPropertyChanged("City");
			}
		}
	}
	
	[Column(Storage="_Street", DbType="NVarChar(255)", Name="[Street]")]
	public string Street
	{
		get
		{
			return this._Street;
		}
		set
		{
			if ((this._Street != value))
			{
				this.SendPropertyChanging();
				this._Street = value;
				this.SendPropertyChanged("Street");
			}
		}
	}
	
	[Column(Storage="_House", DbType="NVarChar(255)", Name="[House]")]
	public string House
	{
		get
		{
			return this._House;
		}
		set
		{
			if ((this._House != value))
			{
				this.SendPropertyChanging();
				this._House = value;
				this.SendPropertyChanged("House");
			}
		}
	}
	
	[Column(Storage="_DopInfo", DbType="NVarChar(4000)", Name="[DopInfo]")]
	public string DopInfo
	{
		get
		{
			return this._DopInfo;
		}
		set
		{
			if ((this._DopInfo != value))
			{
				this.SendPropertyChanging();
				this._DopInfo = value;
				this.SendPropertyChanged("DopInfo");
			}
		}
	}
	
	[Column(Storage="_RegDate", DbType="DateTime", Name="[RegDate]")]
	public System.Nullable<System.DateTime> RegDate
	{
		get
		{
			return this._RegDate;
		}
		set
		{
			if ((this._RegDate != value))
			{
				this.SendPropertyChanging();
				this._RegDate = value;
				this.SendPropertyChanged("RegDate");
			}
		}
	}
	
	[Column(Storage="_Comment", DbType="NVarChar(2255)", Name="[Comment]")]
	public string Comment
	{
		get
		{
			return this._Comment;
		}
		set
		{
			if ((this._Comment != value))
			{
				this.SendPropertyChanging();
				this._Comment = value;
				this.SendPropertyChanged("Comment");
			}
		}
	}
	
	/// <summary>
	/// UpdateCheck.Never leaves this NText column out of the optimistic concurrency comparison when
	/// rows are updated or deleted.
	/// </summary>
	[Column(Storage="_Adress", DbType="NText", Name="[Adress]", UpdateCheck=UpdateCheck.Never)]
	public string Adress
	{
		get
		{
			return this._Adress;
		}
		set
		{
			if ((this._Adress != value))
			{
				this.SendPropertyChanging();
				this._Adress = value;
				this.SendPropertyChanged("Adress");
			}
		}
	}
	
	/// <summary>
	/// A nullable bool stored in a decimal column, so the column can be true, false or null.
	/// IsSubscriber and FullProfile follow the same pattern.
	/// </summary>
	[Column(Storage="_IsEmailConfirmed", DbType="Decimal(18,0)", Name="[IsEmailConfirmed]")]
	public System.Nullable<bool> IsEmailConfirmed
	{
		get
		{
			return this._IsEmailConfirmed;
		}
		set
		{
			if ((this._IsEmailConfirmed != value))
			{
				this.SendPropertyChanging();
				this._IsEmailConfirmed = value;
				this.SendPropertyChanged("IsEmailConfirmed");
			}
		}
	}
	
	[Column(Storage="_IsSubscriber", DbType="Decimal(18,0)", Name="[IsSubscriber]")]
	public System.Nullable<bool> IsSubscriber
	{
		get
		{
			return this._IsSubscriber;
		}
		set
		{
			if ((this._IsSubscriber != value))
			{
				this.SendPropertyChanging();
				this._IsSubscriber = value;
				this.SendPropertyChanged("IsSubscriber");
			}
		}
	}
	
	[Column(Storage = "_FullProfile", DbType = "Decimal(18,0)", Name = "[FullProfile]")]
	public System.Nullable<bool> FullProfile
	{
		get
		{
			return this._FullProfile;
		}
		set
		{
			if ((this._FullProfile != value))
			{
				this.SendPropertyChanging();
				this._FullProfile = value;
				this.SendPropertyChanged("FullProfile");
			}
		}
	}

	/// <summary>
	/// Maps a Decimal(38,0) column onto int?, so the loaded values must fit in the int range.
	/// </summary>
	[Column(Storage = "_UserId", DbType = "Decimal(38,0)", Name = "[UserId]")]
	public System.Nullable<int> UserId
	{
		get
		{
			return this._UserId;
		}
		set
		{
			if ((this._UserId != value))
			{
				this.SendPropertyChanging();
				this._UserId = value;
				this.SendPropertyChanged("UserId");
			}
		}
	}

	[Column(Storage="_File", DbType="NVarChar(255)", Name="[File]")]
	public string File
	{
		get
		{
			return this._File;
		}
		set
		{
			if ((this._File != value))
			{
				this.SendPropertyChanging();
				this._File = value;
				this.SendPropertyChanged("File");
			}
		}
	}
	
	[Column(Storage="_Index", DbType="NVarChar(255)", Name="[Index]")]
	public string Index
	{
		get
		{
			return this._Index;
		}
		set
		{
			if ((this._Index != value))
			{
				this.SendPropertyChanging();
				this._Index = value;
				this.SendPropertyChanged("Index");
			}
		}
	}
	
	/// <summary>
	/// Region_ID is the local key and is matched against Region.Id. The setter keeps both sides of
	/// the link and the key in step.
	/// </summary>
	[Association(Name="Region_Users", Storage="_Region1", ThisKey="Region_ID", OtherKey="Id", IsForeignKey=true)]
	public Region Region
	{
		get
		{
			return this._Region1.Entity;
		}
		set
		{
			Region previousValue = this._Region1.Entity;
			// Also proceeds when the reference has never been loaded or assigned, so a first
			// assignment is recorded even if it equals the current null.
			if (((previousValue != value) 
						|| (this._Region1.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					// Clears the reference before taking this object out of the old region's
					// UsersArticles, so the object no longer points at that region during the
					// removal.
					this._Region1.Entity = null;
					previousValue.UsersArticles.Remove(this);
				}
				this._Region1.Entity = value;
				if ((value != null))
				{
					// Adds this object to the new region's collection and copies the region's Id
					// into _Region. Assigning null instead sets the key to null.
					value.UsersArticles.Add(this);
					this._Region = value.Id;
				}
				else
				{
					this._Region = default(Nullable<int>);
				}
				this.SendPropertyChanged("Region");
			}
		}
	}
	
	/// <summary>
	/// Works the same way as Region. FormReferense_ID is matched against FormOrganization.Id, and
	/// the setter updates that organization's UsersArticles collection and the _FormReferense key.
	/// </summary>
	[Association(Name="FormReferense_Users", Storage="_FormReferense1", ThisKey="FormReferense_ID", OtherKey="Id", IsForeignKey=true)]
	public FormOrganization FormReferense
	{
		get
		{
			return this._FormReferense1.Entity;
		}
		set
		{
			FormOrganization previousValue = this._FormReferense1.Entity;
			if (((previousValue != value) 
						|| (this._FormReferense1.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					this._FormReferense1.Entity = null;
					previousValue.UsersArticles.Remove(this);
				}
				this._FormReferense1.Entity = value;
				if ((value != null))
				{
					value.UsersArticles.Add(this);
					this._FormReferense = value.Id;
				}
				else
				{
					this._FormReferense = default(Nullable<int>);
				}
				this.SendPropertyChanged("FormReferense");
			}
		}
	}
	
	/// <summary>
	/// StatusTypeId is matched against StatusType.Id. Unlike Region, the setter does not update any
	/// collection on the StatusType side.
	/// </summary>
	[Association(Name="StatusType_ContentItem", Storage="_StatusType", ThisKey="StatusTypeId", OtherKey="Id", IsForeignKey=true)]
	public StatusType StatusType
	{
		get
		{
			return this._StatusType.Entity;
		}
		set
		{
			StatusType previousValue = this._StatusType.Entity;
			// Skips everything when the same instance is assigned again. There is no
			// HasLoadedOrAssignedValue clause here, unlike the Region and FormReferense setters.
			if ((previousValue != value))
			{
				this.SendPropertyChanging();
				this._StatusType.Entity = value;
				// Writes the key field directly, so assigning null stores 0 in StatusTypeId and no
				// StatusTypeId notification is raised.
				this._StatusTypeId = ((value != null) ? value.Id : default(int));
				this.SendPropertyChanged("StatusType");
			}
		}
	}
	
#region INotifyPropertyChanging, INotifyPropertyChanged Members
    
    /// <summary>
    /// A single shared instance with an empty property name, so a PropertyChanging handler cannot
    /// tell which property is about to change.
    /// </summary>
    private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
    public event PropertyChangingEventHandler PropertyChanging;

    public event PropertyChangedEventHandler PropertyChanged;
        
    /// <summary>
    /// Called by every setter before the field is written, so listeners see the old value.
    /// </summary>
    protected virtual void SendPropertyChanging() {
        if ((this.PropertyChanging != null)) {
            this.PropertyChanging(this, emptyChangingEventArgs);
        }
    }
        
    /// <summary>
    /// Called after the field is written, with the property's name. A new event-args object is
    /// created on each call.
    /// </summary>
    protected virtual void SendPropertyChanged(String propertyName) {
        if ((this.PropertyChanged != null)) {
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

#endregion
}
}
