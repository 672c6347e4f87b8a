using System;
using System.Collections;
namespace Ralvotor.Solnonex.Data {
	/// <summary>
	/// SolnonexCardDictionary is a collection of SolnonexCards, all of the same type.
	/// </summary>
    [Serializable()]
	public class SolnonexCardDictionary : DictionaryBase, ICloneable
	{
        /// <summary>
        /// Writable property containing a delegate to check across dictionary key management.
        /// </summary>
        public SolnonexCardDictValidator CardValidator = null;

        /// <summary>
        /// Writable property containing a delegate for a method to be called when a card is added.
        /// </summary>
        public SolnonexCardAddedHandler OnCardAdded = null;

        /// <summary>
        /// Initializes a new instance of the SolnonexCardDictionary class.
        /// </summary>
		public SolnonexCardDictionary()
		{
		}

        /// <summary>
        /// Gets or sets the SolnonexCard associated with the specified key.
        /// </summary>
		public SolnonexCard this[string key]
		{
			get
			{
				return ( (SolnonexCard)Dictionary[key] );
			}
			set
			{
				Dictionary[key] = value;
			}
		}

        /// <summary>
        /// Gets an ICollection object containing the keys in the SolnonexCardDictionary.
        /// </summary>
		public ICollection Keys
		{
			get
			{
				return ( Dictionary.Keys );
			}
		}

        /// <summary>
        /// Gets an ICollection object containing the cards in the SolnonexCardDictionary.
        /// </summary>
		public ICollection Values
		{
			get
			{
				return ( Dictionary.Values );
			}
		}

        /// <summary>
        /// Adds an element with the specified key and value into the SolnonexCardDictionary.
        /// </summary>
		public void Add( string key, SolnonexCard value )
		{
			// A duplicate key throws before OnCardAdded runs, so the callback fires only for cards
			// actually added.
			Dictionary.Add( key, value );
            if(OnCardAdded != null)
                OnCardAdded(value);
		}

        //overload  
        public void Add(SolnonexCard value) {
            // The key comes from the card itself, so Contains(SolnonexCard) and Remove(SolnonexCard) find
            // cards only when they were added under their GetKey value.
            Dictionary.Add(value.GetKey() , value);
            if (OnCardAdded != null)
                OnCardAdded(value);
        }

        ///<summary>
        ///Returns true if the specified value is contained in this dictionary
        ///</summary>
        ///<param name="value">SolnonexCard card to be searched for</param>
        ///<returns>True if value exists within collection</returns>
        public bool Contains(SolnonexCard value)
        {
            bool contains = false;
            // A null card returns false instead of throwing.
            if (value != null)
            {
                if (Dictionary.Contains(value.GetKey()))
                {
                    contains = true;
                }
            }
            return contains;
        }

        /// <summary>
        /// Removes the element associated with the specified key from the SolnonexCardDictionary.
        /// </summary>
		public void Remove( string key )
		{
			Dictionary.Remove( key );
		}

        //overload
        public void Remove(SolnonexCard value) {
            // A missing key is ignored, while a null card throws when GetKey is called.
            Dictionary.Remove(value.GetKey());
        }

        //returns an ArrayList of SolnonexCards - all nulls removed
		public ArrayList ToArrayList(){
			ArrayList returnedArray = new ArrayList();
			// Validation rejects null values, so the null filter only matters for entries that got
			// in some other way.
			foreach(object card in Values){
				if(card != null)
					returnedArray.Add(card);
			}
			return returnedArray;
		}


            /// <summary>
            /// Handles custom adding to the collection
            /// </summary>
            protected override void OnInsert(object key, object value)
            {
                ValidateKey(key);
                ValidateValue(value, false);
            }

            /// <summary>
            /// Handles custom removal from the collection
            /// </summary>
            protected override void OnRemove(object key, object value)
            {
                ValidateKey(key);
            }

            /// <summary>
            /// Handles custom setting of values in the collection
            /// </summary>
            protected override void OnSet(object key, object oldValue, object newValue)
            {
                ValidateKey(key);
                // Tells the validator whether an existing key is being replaced rather than a new
                // one being added.
                bool isUpdate = this.Dictionary.Contains(key);
                ValidateValue(newValue, isUpdate);
            }

            /// <summary>
            /// Ensures that the supplied key is a string
            /// </summary>
            /// <param name="key">The object whose type we need to check</param>
            private void ValidateKey(object key)
            {
                // DictionaryBase calls these hooks before changing the inner table, so a throw
                // here leaves the dictionary unchanged.
                if (!typeof(System.String).IsInstanceOfType(key))
                {
                    throw new ArgumentException("Key must be a string", "key");
                }
            }

            /// <summary>
            /// Ensures that the supplied value is an SolnonexCard
            /// </summary>
            /// <param name="value">The object whose type we need to check</param>
            /// <param name="isUpdate">Whether or not we're updating an existing value</param>
            private void ValidateValue(object value, bool isUpdate)
            {
                SolnonexCard card = value as SolnonexCard;
                if (card != null)
                {
                    // The validator may throw to reject a card; it receives whether the operation
                    // replaces an existing entry.
                    if (CardValidator != null) CardValidator.Invoke(card, isUpdate);
                }
                else
                {
                    throw new ArgumentException("Value must be an SolnonexCard", "value");
                }
            }

            /// <summary>
            /// Gets the deep copy (clone) of the current SolnonexCardDictionary.
            /// </summary>
            public object Clone()
            {
                // The validator and the added callback are not carried over, so the copy has no
                // validation.
                SolnonexCardDictionary newdic = new SolnonexCardDictionary();
                foreach (SolnonexCard card in Dictionary.Values)
                {
                    // Clones are added under their own GetKey, which may differ from the key an
                    // entry was stored under in the source.
                    newdic.Add((SolnonexCard)card.Clone());
                }
                return (object)newdic;
            }





	}

}
