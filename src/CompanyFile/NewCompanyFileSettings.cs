/*
 * Holds the settings for creating a new company file as a value object: server and connection
 * details, database names, company contact and tax details, financial-period fields, and where the
 * file lives (local or online). Most setters assign the field and raise a property-changed
 * notification only when the value actually differs. Equality and hashing use the same fixed
 * subset of seventeen fields, so the two stay consistent. Connection extras such as port, paths,
 * product code, file location, country and partner users are left out of that subset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Services.Helpers.NewCompanyFileService;
using VALNEVIK.Huxley.BusinessLayer.Core;
using VALNEVIK.Huxley.Utilities;
using VALNEVIK.Huxley.Utilities.General;

namespace VALNEVIK.Huxley.Context.CompanyFile
{
    /// <summary>
    /// Marked serializable so the whole object graph of fields can be serialized. The XmlIgnore
    /// further down shows that XML serialization is also used for this type.
    /// </summary>
    [Serializable]
	public class NewCompanyFileSettings : ValueObjectBase<NewCompanyFileSettings>, INewCompanyFileSettings
	{
		private string _instanceName;
		/// <summary>
		/// Defaults to the local machine, so a caller that never sets ServerName still gets a
		/// usable host name, and it takes part in equality from the start.
		/// </summary>
		private string _serverName = "localhost";
		private string _serverFriendlyName;
		private int _portNo;
		/// <summary>
		/// Defaults to a single backslash, meaning the library root rather than a subfolder.
		/// </summary>
		private string _libraryRelativePath = "\\";
		private string _syncFileAbsolutePath;
		private string _databaseName;
		private string _databaseFileName;
		private int _accountsListType;
		private string _serialNumber;
		private string _companyName;
		private string _address;
		private string _phoneNumber;
		private string _faxNumber;
		private string _email;
		private DateTime _conversionMonth;
		private short _accountingPeriod;
		private string _abn;
		private string _companyNumber;
		private string _salesTaxNumber;
		private short _currentFinancialYear;
		private short _lastFinancialMonth;
		private int _productCode;
        private CompanyFileLocation _fileLocation;
        private string _localFileNameForOnlineFiles;
        private string _createdFilePath;
		private string _cloudFileDisplayName;
		private ComplianceRegion _country;

        /// <summary>
        /// Each notifying setter compares first and returns early on equal values, so assigning the
        /// same value twice raises no change event.
        /// </summary>
        public string InstanceName
		{
			get { return _instanceName; }
			set
			{
				if (_instanceName != value)
				{
					_instanceName = value;
					OnPropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs("InstanceName"));
				}
			}
		}
		public string ServerFriendlyName
		{
			get { return _serverFriendlyName; }
			set { 
				// The early return is what guards the assignment and event below it. The extra
				// indentation on the next lines does not put them inside the if.
				if (_serverFriendlyName == value) return;
					_serverFriendlyName = value;
					OnPropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs("ServerFriendlyName"));
			}
		}

        public string ServerName
		{
			get { return _serverName; }
			set { 
				if (_serverName == value) return;
					_serverName = value;
					OnPropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs("ServerName"));
			}
		}
        public int PortNo
		{
			get { return _portNo; }
			set { 
				if (_portNo == value) return;
					_portNo = value;
					OnPropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs("PortNo"));
			}
		}
        public string LibraryRelativePath
		{
			get { return _libraryRelativePath; }
			set { 
				if (_libraryRelativePath == value) return;
					_libraryRelativePath = value;
					OnPropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs("LibraryRelativePath"));
			}
		}

        public string SyncFileAbsolutePath
        {
            get { return _syncFileAbsolutePath; }
            set
            {
                if (_syncFileAbsolutePath == value) return;
                    _syncFileAbsolutePath = value;
                    OnPropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs("SyncFileAbsolutePath"));
            }
        }
		public string DatabaseName
		{
			get { return _databaseName; }
			set
			{
				if (_databaseName != value)
				{
					_databaseName = value;
					OnPropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs("DatabaseName"));
				}
			}
		}
		public string DatabaseFileName
		{
			get { return _databaseFileName; }
			set
			{
				if (_databaseFileName != value)
				{
					_databaseFileName = value;
					OnPropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs("DatabaseFileName"));
				}
			}
		}
		/// <summary>
		/// Unlike most neighbouring setters, this one assigns unconditionally and raises no change
		/// notification. It still takes part in equality and hashing.
		/// </summary>
		public int AccountsListType
		{
			get { return _accountsListType; }
			set
			{
				_accountsListType = value;
			}
		}
		public string SerialNumber
		{
			get { return _serialNumber; }
			set
			{
				if (_serialNumber != value)
				{
					_serialNumber = value;
					OnPropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs("SerialNumber"));
				}
			}
		}
		public string CompanyName
		{
			get { return _companyName; }
			set
			{
				if (_companyName != value)
				{
					_companyName = value;
					OnPropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs("CompanyName"));
				}
			}
		}
		public string Address
		{
			get { return _address; }
			set
			{
				if (_address != value)
				{
					_address = value;
					OnPropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs("Address"));
				}
			}
		}
		public string PhoneNumber
		{
			get { return _phoneNumber; }
			set
			{
				if (_phoneNumber != value)
				{
					_phoneNumber = value;
					OnPropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs("PhoneNumber"));
				}
			}
		}
		public string FaxNumber
		{
			get { return _faxNumber; }
			set
			{
				if (_faxNumber != value)
				{
					_faxNumber = value;
					OnPropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs("FaxNumber"));
				}
			}
		}
		public string Email
		{
			get { return _email; }
			set
			{
				if (_email != value)
				{
					_email = value;
					OnPropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs("Email"));
				}
			}
		}
		public DateTime ConversionMonth
		{
			get { return _conversionMonth; }
			set
			{
				if (_conversionMonth != value)
				{
					_conversionMonth = value;
					OnPropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs("ConversionMonth"));
				}
			}
		}
		public short AccountingPeriod
		{
			get { return _accountingPeriod; }
			set
			{
				if (_accountingPeriod != value)
				{
					_accountingPeriod = value;
					OnPropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs("AccountingPeriod"));
				}
			}
		}
		public string ABN
		{
			get { return _abn; }
			set
			{
				if (_abn != value)
				{
					_abn = value;
					OnPropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs("ABN"));
				}
			}
		}
		public string CompanyNumber
		{
			get { return _companyNumber; }
			set
			{
				if (_companyNumber != value)
				{
					_companyNumber = value;
					OnPropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs("CompanyNumber"));
				}
			}
		}

		public string SalesTaxNumber
		{
			get { return _salesTaxNumber; }
			set
			{
				if (_salesTaxNumber != value)
				{
					_salesTaxNumber = value;
					OnPropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs("SalesTaxNumber"));
				}
			}
		}
		public short CurrentFinancialYear
		{
			get { return _currentFinancialYear; }
			set
			{
				if (_currentFinancialYear != value)
				{
					_currentFinancialYear = value;
					OnPropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs("CurrentFinancialYear"));
				}
			}
		}
		public short LastFinancialMonth
		{
			get { return _lastFinancialMonth; }
			set
			{
				if (_lastFinancialMonth != value)
				{
					_lastFinancialMonth = value;
					OnPropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs("LastFinancialMonth"));
				}
			}
		}
		public int ProductCode
		{
			get { return _productCode; }
			set
			{
				if (_productCode != value)
				{
					_productCode = value;
					OnPropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs("ProductCode"));
				}
			}
		}
        /// <summary>
        /// Selects local versus online storage. CloudFileDisplayName reads this to decide whether a
        /// display name can be derived.
        /// </summary>
        public CompanyFileLocation FileLocation
        {
            get { return _fileLocation; }
            set
            {
                if (_fileLocation != value)
                {
                    _fileLocation = value;
                    OnPropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs("FileLocation"));
                }
            }
        } 
        public string LocalFileNameForOnlineFiles
        {
            get { return _localFileNameForOnlineFiles; }
            set
            {
                if (_localFileNameForOnlineFiles != value)
                {
                    _localFileNameForOnlineFiles = value;
                    OnPropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs("LocalFileNameForOnlineFiles"));
                }
            }
        }
		public string CreatedFilePath
        {
            get { return _createdFilePath; }
            set
            {
                if (_createdFilePath != value)
                {
                    _createdFilePath = value;
                    OnPropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs("CreatedFilePath"));
                }
            }
        }

	    /// <summary>
	    /// An explicitly assigned value always wins. Otherwise a name is derived only for files not
	    /// at CompanyFileLocation.LocalHost. Example: location online, DatabaseFileName "Sales.db",
	    /// no explicit value, so the getter returns "Sales". For a LocalHost file with no explicit
	    /// value it returns null.
	    /// </summary>
	    public string CloudFileDisplayName
	    {
            // Path.GetFileNameWithoutExtension returns null for a null DatabaseFileName, so an
            // online file with no database file name also yields null.
            get { return _cloudFileDisplayName ?? (FileLocation != CompanyFileLocation.LocalHost ? Path.GetFileNameWithoutExtension(DatabaseFileName) : null); }
			// The setter stores the value as given and raises no notification. Assigning null
			// brings back the derived name.
			set { _cloudFileDisplayName = value; }
		}

        /// <summary>
        /// A plain auto-property with no change notification, outside equality and hashing.
        /// </summary>
        public Guid OnlineCompanyFileId { get; set; }

        /// <summary>
        /// Computed on every read from DatabaseSchemaVersion.Current rather than stored. Two
        /// instances therefore always report the same value, and it plays no part in equality.
        /// </summary>
        public Version SchemaVersion => DatabaseSchemaVersion.Current;

		public ComplianceRegion Country
	    {
		    get { return _country; }
		    set
		    {
			    if (_country != value)
			    {
				    _country = value;
				    OnPropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs("Country"));
			    }
		    }
	    }


		/// <summary>
		/// Not initialised, so PartnerUsers reads as null until a list is assigned.
		/// </summary>
		private List<INewCompanyFileRequestSettingPartnerUser> _partnerUsers;
		/// <summary>
		/// Excluded from XML serialization, since the element type is an interface.
		/// </summary>
		[XmlIgnore]
	    public List<INewCompanyFileRequestSettingPartnerUser> PartnerUsers
		{
			get { return _partnerUsers; }
			set {
			    // Null is rejected, so once assigned the list can be replaced but never cleared
			    // back to null. The setter raises its notification on every assignment, even when
			    // given the same list.
			    if (value == null) throw new ArgumentNullException(nameof(value));
			    _partnerUsers = value;
				OnPropertyChangedEvent(this, new System.ComponentModel.PropertyChangedEventArgs("PartnerUsers"));
			}
		}

		/// <summary>
		/// Combines exactly the fields that ValueEquals compares. Adding a field to one without the
		/// other would let equal objects hash differently.
		/// </summary>
		protected override int HashCode()
		{
			var hashGenerator = new HashGenerator();
			// Field order here matches the order in ValueEquals. The two lists must contain the
			// same fields, although the order itself need not match.
			hashGenerator
					.Include(_serverName)
					.Include(_instanceName)
					.Include(_databaseName)
					.Include(_abn)
					.Include(_accountingPeriod)
					.Include(_accountsListType)
					.Include(_address)
					.Include(_companyName)
					.Include(_companyNumber)
					.Include(_conversionMonth)
					.Include(_currentFinancialYear)
					.Include(_email)
					.Include(_faxNumber)
					.Include(_lastFinancialMonth)
					.Include(_phoneNumber)
					.Include(_salesTaxNumber)
					.Include(_serialNumber);
			// Returns the hash the generator built up from the included fields.
			return hashGenerator.GetHashCode();
		}

		/// <summary>
		/// Reads the other instance's private fields directly, so other must be non-null when this
		/// runs.
		/// </summary>
		protected override bool ValueEquals(NewCompanyFileSettings other)
		{
			// String fields compare with ==, which is ordinal and case-sensitive, so "Acme" and
			// "ACME" make two settings unequal. ConversionMonth compares DateTime ticks only,
			// ignoring Kind.
			return
				_serverName == other._serverName &&
				_instanceName == other._instanceName &&
				_databaseName == other._databaseName &&
				_abn == other._abn &&
				_accountingPeriod == other._accountingPeriod &&
				_accountsListType == other._accountsListType &&
				_address == other._address &&
				_companyName == other._companyName &&
				_companyNumber == other._companyNumber &&
				_conversionMonth == other._conversionMonth &&
				_currentFinancialYear == other._currentFinancialYear &&
				_email == other._email &&
				_faxNumber == other._faxNumber &&
				_lastFinancialMonth == other._lastFinancialMonth &&
				_phoneNumber == other._phoneNumber &&
				_salesTaxNumber == other._salesTaxNumber &&
				_serialNumber == other._serialNumber;
		}
	}
}
