using System;
using System.Collections;
using System.Runtime.Serialization;

namespace Ralvotor.Solnonex.Data
{
	/// <summary>
	/// Stores information related to the setup of the Solnonex System.
	/// </summary>
	[Serializable]
	public class SolnonexSystem : SolnonexObject
	{
		/// <summary>
		/// Added in version 2 of the serialized form, so streams written before it deserialize with
		/// index left at its default of 0.
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		private int index = 0;
		public int Index
		{
			get { return index; }
			set { index = value; }
		}

		private int asid = 0;
		public int Asid
		{
			get{ return asid; }
			set{ asid = value; }
		}

		private int hsid = 0;
		public int Hsid
		{
			get{ return hsid; }
			set{ hsid = value; }
		}
	
		private int collectChnl = 0;
		public int CollectChannel
		{
			get{ return collectChnl; }
			set{ collectChnl = value; }
		}
	
		private int groupChnl = 0;
		public int GroupChannel
		{
			get{ return groupChnl; }
			set{ groupChnl = value; }
		}

		private int gidStart = 0;
		public int GidStart
		{
			get{ return gidStart; }
			set{ gidStart = value; }
		}

		private string systemName = "";
		public string SystemName
		{
			get{ return systemName; }
			set{ systemName = value; }
		}

		private bool isZeroLenCall = false;
		public bool IsZeroLenCall
		{
			get{ return isZeroLenCall; }
			set{ isZeroLenCall = value; }
		}

		private bool isOpen = false;
		public bool IsOpen
		{
			get{ return isOpen; }
			set{ isOpen = value; }
		}

		private bool isRoaming = false;
		public bool IsRoaming
		{
			get{ return isRoaming; }
			set{ isRoaming = value; }
		}

		private bool isBusyQ = false;
		public bool IsBusyQ
		{
			get{ return isBusyQ; }
			set{ isBusyQ = value; }
		}

		private bool isVhf = false;
		public bool IsVhf
		{
			get{ return isVhf; }
			set{ isVhf = value; }
		}

		private SolnonexSite parentSite = null;
		public SolnonexSite Site
		{
			get{ return parentSite; }
			set{ parentSite = value; }
		}

		public SolnonexSystem(){}
		
		/// <summary>
		/// Only the two key fields are set here; every other setting keeps its field default.
		/// </summary>
		public SolnonexSystem( int hsid, int asid )
		{
			this.hsid = hsid;
			this.asid = asid;
		}

		/// <summary>
		/// Builds the dictionary key from the two ids, e.g. hsid 3 and asid 12 give "SYSTEM:3-12".
		/// GetKey uses the same format, so lookups by BuildKey find systems stored by GetKey.
		/// </summary>
		public static string BuildKey( int hsid, int asid )
		{
			return "SYSTEM:"+hsid+"-"+asid;
		}
		
		public override string GetKey()
		{
			return BuildKey( hsid, asid );
		}
	}

	/// <summary>
	/// Dictionary for SolnonexSystem objects.
	/// </summary>
	[Serializable]
	public class SolnonexSystemDictionary : DictionaryBase
	{
		/// <summary>
		/// Optional hook called with each system before it is stored. When null, every SolnonexSystem is
		/// accepted.
		/// </summary>
		public SolnonexSystemDictValidator SystemValidator = null;
		/// <summary>
		/// Initializes a new instance of the SolnonexSystemDictionary class.  This dictionary
		/// supports SolnonexSystem objects.
		/// </summary>
		public SolnonexSystemDictionary()
		{
		}

		/// <summary>
		/// Gets or sets the SolnonexSystem object at the specified key.
		/// </summary>
		/// <param name="key">The key corresponding to the SolnonexSystem object.</param>
		/// <returns>An SolnonexSystem object stored in the dictionary.</returns>
		public SolnonexSystem this[string key]
		{
			get { return((SolnonexSystem)Dictionary[key]); }
			set { Dictionary[key] = value; }
		}

		/// <summary>
		/// Retrieves a collection of the keys stored in the dictionary.
		/// </summary>
		public ICollection Keys
		{
			get { return Dictionary.Keys; }
		}

		/// <summary>
		/// Retrieves a collection of the values stored in the dictionary.
		/// </summary>
		public ICollection Values
		{
			get { return Dictionary.Values; }
		}

		/// <summary>
		/// Adds the SolnonexSystem object to the dictionary.
		/// </summary>
		/// <param name="key">The key to map the item.</param>
		/// <param name="value">The object to store.</param>
		public void Add(string key, SolnonexSystem value)
		{
			Dictionary.Add(key, value);
		}
		
		/// <summary>
		/// Removes the SolnonexSystem object at the specified key in the dictionary.
		/// </summary>
		/// <param name="key">The key of the object to remove.</param>
		public void Remove(string key)
		{
			Dictionary.Remove(key);
		}


		/// <summary>
		/// Called before setting a value on the dictionary.
		/// </summary>
		/// <param name="key">Key of the dictionary item.</param>
		/// <param name="value">Value of the dictionary item.</param>
		protected override void OnInsert(object key, object value)
		{
			// An insert is never an update, so the validator always sees isUpdate false here.
			ValidateKey(key);
			ValidateValue(value,false);
		}
		
		/// <summary>
		/// Called before setting a value on the dictionary.
		/// </summary>
		/// <param name="key">Key of the dictionary item.</param>
		/// <param name="value">Value of the dictionary item.</param>
		protected override void OnRemove(object key, object value)
		{
			// Only the key type is checked on removal; the validator is not consulted.
			ValidateKey(key);
		}
		
		/// <summary>
		/// Called before setting a value on the dictionary.
		/// </summary>
		/// <param name="key">Key of the dictionary item.</param>
		/// <param name="oldValue">Old value of the dictionary item.</param>
		/// <param name="newValue">New value of the dictionary item.</param>
		protected override void OnSet(object key, object oldValue, object newValue)
		{
			ValidateKey(key);
			// The indexer setter reaches OnSet for both new and existing keys, so Contains tells
			// the validator whether this replaces an entry.
			bool isUpdate = Dictionary.Contains(key);
			ValidateValue(newValue,isUpdate);
		}

		/// <summary>
		/// Ensures the key is a string and is not null.
		/// </summary>
		/// <param name="key">The key of the corresponding SolnonexSystem
		/// object.</param>
		private void ValidateKey(object key)
		{
			if(!(key is string))
				throw(new System.ArgumentException("Key must be a String.", "key"));
		}

		/// <summary>
		/// Ensures the value is of the correct type.
		/// </summary>
		/// <param name="value">Validates the value objects.</param>
		public void ValidateValue(object value, bool isUpdate)
		{
			// A null value fails the cast just like a wrong type, so null values are rejected too.
			SolnonexSystem s = value as SolnonexSystem;
			if( s!=null )
			{
				// The validator runs before the base dictionary commits the change, so anything it
				// throws leaves the dictionary unchanged.
				if( SystemValidator!=null )
					SystemValidator( s, isUpdate );
				//else no validator, accept all systems
			}
			else
				throw( new System.ArgumentException("Only SolnonexSystem objects may be stored in the SolnonexSystemDictionary object.", "value") );
		}

	}//SolnonexSystemDictionary

}
