#pragma warning disable 1591

namespace Bravavel.GoFr
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CONTENT_432")]
	public class Page : INotifyPropertyChanging, INotifyPropertyChanged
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
		
		private System.Nullable<int> _RelationMasterPage;

        private string _PageName;

		private EntityRef<Templates> _RelationMasterPage1;
		
		private EntitySet<Menu> _MenuArticles;
		
		private EntitySet<PageParts> _PageParts;
		
		private EntityRef<StatusType> _StatusType;


        private void OnLoaded()
        {


            _Title = LinqHelper.Context.ReplacePlaceholders(_Title);


            _PageName = LinqHelper.Context.ReplacePlaceholders(_PageName);
        }

        private void OnCreated()
        {



            this._Visible = true;
            this._Archive = false;
            this._StatusTypeId = 157;
            this._StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == this._StatusTypeId);
        }
		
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


        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "VISIBLE")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "ARCHIVE")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "CREATED")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "MODIFIED")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[RelationMasterPage]", Storage="_RelationMasterPage", DbType="Decimal(18,0)")]
		public System.Nullable<int> RelationMasterPage_ID
		{
			get
			{
				return this._RelationMasterPage;
			}
			set
			{
				if ((this._RelationMasterPage != value))
				{
					this.SendPropertyChanging();
					this._RelationMasterPage = value;
					this.SendPropertyChanged("RelationMasterPage_ID");
				}
			}
		}


        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "[PageName]", Storage = "_PageName", DbType = "NVarChar(255)")]
        public string PageName
        {
            get
            {
                return this._PageName;
            }
            set
            {
                if ((this._PageName != value))
                {
                    this.SendPropertyChanging();
                    this._PageName = value;
                    this.SendPropertyChanged("PageName");
                }
            }
        }
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RelationMasterPage_Page", Storage="_RelationMasterPage1", ThisKey="RelationMasterPage_ID", OtherKey="Id", IsForeignKey=true)]
		public Templates RelationMasterPage
		{
			get
			{
				return this._RelationMasterPage1.Entity;
			}
			set
			{
				Templates previousValue = this._RelationMasterPage1.Entity;
				if (((previousValue != value) 
							|| (this._RelationMasterPage1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._RelationMasterPage1.Entity = null;
						previousValue.Pages.Remove(this);
					}
					this._RelationMasterPage1.Entity = value;
					if ((value != null))
					{
						value.Pages.Add(this);
						this._RelationMasterPage = value.Id;
					}
					else
					{
						this._RelationMasterPage = default(Nullable<int>);
					}
					this.SendPropertyChanged("RelationMasterPage");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RelationPage_Menu", Storage="_MenuArticles", ThisKey="Id", OtherKey="RelationPage_ID")]
		public EntitySet<Menu> MenuArticles
		{
			get
			{
				return this._MenuArticles;
			}
			set
			{
				this._MenuArticles.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RelationPage_PageParts", Storage="_PageParts", ThisKey="Id", OtherKey="RelationPage_ID")]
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
				StatusType previousValue = this._StatusType.Entity;
				if ((previousValue != value))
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
		
		private void attach_MenuArticles(Menu entity)
		{
			this.SendPropertyChanging();
			entity.RelationPage = this;
		}
		
		private void detach_MenuArticles(Menu entity)
		{
			this.SendPropertyChanging();
			entity.RelationPage = null;
		}
		
		private void attach_PageParts(PageParts entity)
		{
			this.SendPropertyChanging();
			entity.RelationPage = this;
		}
		
		private void detach_PageParts(PageParts entity)
		{
			this.SendPropertyChanging();
			entity.RelationPage = null;
		}
		
		public Page()
		{
			this._RelationMasterPage1 = default(EntityRef<Templates>);
			this._MenuArticles = new EntitySet<Menu>(new Action<Menu>(this.attach_MenuArticles), new Action<Menu>(this.detach_MenuArticles));
			this._PageParts = new EntitySet<PageParts>(new Action<PageParts>(this.attach_PageParts), new Action<PageParts>(this.detach_PageParts));
			this._StatusType = default(EntityRef<StatusType>);
			OnCreated();
		}
	}
}
#pragma warning restore 1591
