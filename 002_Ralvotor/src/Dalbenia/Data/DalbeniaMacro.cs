/*
 * Holds one macro: its id, alias, flags, source address, ids, audio delay and a collection of
 * resources. ByteCount sizes the serialized form as a fixed part plus one fixed-length slot per
 * resource. Equals compares every field and treats the two resource collections as equal when
 * their counts match and each resource of this macro has a match in the other, in any order.
 * GetHashCode uses only the macro id, which Equals also compares, so equal macros hash alike.
 * Clone copies the fields, clones a non-null source address and copies the resource collection.
 */
using System;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Dalbenia.Data
{
    /// <summary>
    /// A patch that tells the Ddf what to do under certain events.
    /// </summary>
    [Serializable]
    public class DalbeniaMacro : ICloneable
    {
        private ushort macroID;
        /// <summary>
        /// Get or set the Id of the macro.
        /// </summary>
        public ushort MacroID
        {
            get { return macroID; }
            set { macroID = value; }
        }

        private string alias;
        /// <summary>
        /// Gets or sets the name of the macro.
        /// </summary>
        public string Alias
        {
            get { return alias; }
            set { alias = value; }
        }

        private bool bIsAllowPartialMacro;
        /// <summary>
        /// Gets or sets if the partial macros are allowed.
        /// </summary>
        public bool IsAllowPartialMacro
        {
            get { return bIsAllowPartialMacro; }
            set { bIsAllowPartialMacro = value; }
        }

        private bool bIsFlashValid;
        /// <summary>
        /// Gets or sets if the macros can flash.
        /// </summary>
        public bool IsFlashValid
        {
            get { return bIsFlashValid; }
            set { bIsFlashValid = value; }
        }

        private bool bIsProtected;
        /// <summary>
        /// Gets or sets a the macro is protected.
        /// </summary>
        public bool IsProtected
        {
            get { return bIsProtected; }
            set { bIsProtected = value; }
        }

        private SolnonexAddress fromAddress;
        /// <summary>
        /// Gets or sets the source address for the macro.
        /// </summary>
        public SolnonexAddress FromAddress
        {
            get { return fromAddress; }
            set { fromAddress = value; }
        }

        private ushort hsid;
        /// <summary>
        /// Gets or sets the host id for the macro.
        /// </summary>
        public ushort HSID
        {
            get { return hsid; }
            set { hsid = value; }
        }

        private ushort groupID;
        /// <summary>
        /// Gets or sets the group id.
        /// </summary>
        public ushort GroupID
        {
            get { return groupID; }
            set { groupID = value; }
        }

        private ushort audioDelay;
        /// <summary>
        /// Gets or sets the audio delay.
        /// </summary>
        public ushort AudioDelay
        {
            get { return audioDelay; }
            set { audioDelay = value; }
        }

        /// <summary>
        /// This is the fixed part of ByteCount, counted before any resource bytes are added.
        /// </summary>
        private ushort MACRO_STATIC_LENGTH = 36;

        public ushort ByteCount
        {
            get
            {
                // Example: with 3 resources the result is 36 + 3 ×
                // DalbeniaMacroResource.MACRO_RESOURCE_LEN. In the default unchecked context the
                // ushort casts wrap past 65535 instead of throwing.
                ushort count = MACRO_STATIC_LENGTH;
                count += (ushort)(ResourcesCount * DalbeniaMacroResource.MACRO_RESOURCE_LEN);
                return count;
            }
        }        

        public ushort ResourcesCount
        {
            // Resources is read live, so editing or replacing the collection changes
            // ResourcesCount and ByteCount at once.
            get { return (ushort)Resources.Count; }
        }

        /// <summary>
        /// Collection of Resources that make up a macro.
        /// </summary>
        public SortableCollection<DalbeniaMacroResource> Resources = new SortableCollection<DalbeniaMacroResource>();

        public DalbeniaMacro()
        {
        }

        public override string ToString()
        {
            // Returns the alias, so the macro's text form is null until Alias is set.
            return alias;
        }

        /// <summary>
        /// These strings hold the exact property names, so they must change with any rename of
        /// Alias, MacroID or GroupID.
        /// </summary>
        public static string MACRO_ALIAS_PROP_STR = "Alias";
        public static string MACRO_ID_PROP_STR = "MacroID";
        public static string MACRO_GROUP_ID_PROP_STR = "GroupID";

        #region Interface implementations

        public override int GetHashCode()
        {
            // Widening the ushort id to int gives distinct ids distinct hash codes. Equal macros
            // always share macroID, so this agrees with Equals.
            return macroID;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // An exact runtime-type match is required, so a derived macro never equals a base one.
            if (GetType() != obj.GetType()) return false;

            DalbeniaMacro macro = obj as DalbeniaMacro;
            if (macro != null)
            {
                if (!macro.MacroID.Equals(this.macroID)) return false;
                // string.Equals is null-aware: two null aliases compare equal, but a null alias
                // and a set alias do not.
                if (!string.Equals(macro.Alias, this.alias)) return false;
                if (!macro.AudioDelay.Equals(this.audioDelay)) return false;

                // The addresses must both be null, or both be non-null and equal. A null on only
                // one side makes the macros unequal.
                if (macro.FromAddress != null)
                {
                    if (this.fromAddress != null)
                    {
                        if (!macro.FromAddress.Equals(this.fromAddress)) return false;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    if (this.fromAddress != null)
                    {
                        return false;
                    }
                }

                if (!macro.GroupID.Equals(this.groupID)) return false;
                if (!macro.HSID.Equals(this.hsid)) return false;
                if (!macro.IsAllowPartialMacro.Equals(this.IsAllowPartialMacro)) return false;
                if (!macro.IsFlashValid.Equals(this.IsFlashValid)) return false;
                if (!macro.IsProtected.Equals(this.IsProtected)) return false;
                if (macro.Resources != null)
                {
                    if (this.Resources != null)
                    {
                        // The counts must match first. The loop then looks for each of this
                        // macro's resources anywhere in the other collection, so order does not
                        // matter. Example: [A, B] and [B, A] compare equal.
                        if (!(macro.Resources.Count == this.Resources.Count)) return false;

                        foreach (DalbeniaMacroResource resource in this.Resources)
                        {
                            bool bFoundResource = false;
                            //search all objects in collection 2 to find a match for resource 1
                            foreach (DalbeniaMacroResource resource2 in macro.Resources)
                            {
                                if (resource.Equals(resource2))
                                {
                                    bFoundResource = true;
                                    break;
                                }
                            }
                            if (!bFoundResource) return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    if (this.Resources != null)
                    {
                        return false;
                    }
                }

                return true;            
            }
            else
            {
                return false;
            }
        }

        #endregion Interface implementations        

        #region Interface ICloneable Implementations

        /// <summary>
        /// Gets the clone of this class
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Value fields are copied directly. Only FromAddress is cloned here, so the clone
            // never shares this macro's address object.
            DalbeniaMacro macroClone = new DalbeniaMacro();
            
            macroClone.MacroID = this.macroID;
            macroClone.Alias = this.alias;
            macroClone.IsAllowPartialMacro = this.bIsAllowPartialMacro;
            macroClone.IsFlashValid = this.bIsFlashValid;
            macroClone.IsProtected = this.bIsProtected;
            
            macroClone.FromAddress = this.fromAddress != null ? (SolnonexAddress)this.fromAddress.Clone() : null;

            macroClone.HSID = this.hsid;
            macroClone.GroupID = this.groupID;
            macroClone.AudioDelay = this.audioDelay;

            macroClone.Resources = (SortableCollection<DalbeniaMacroResource>)this.Resources.Copy();

            return macroClone;
        }

        #endregion Interface ICloneable Implementations

        /// <summary>
        /// Get the resource with the given resource
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public DalbeniaMacroResource RetrieveResourceByAddress(SolnonexAddress address)
        {
            // A linear scan that returns the first resource whose Address equals the argument, or
            // null when nothing matches or the collection is empty. Each resource's Address must
            // be non-null.
            DalbeniaMacroResource resource = null;
            foreach (DalbeniaMacroResource res in this.Resources)
            {
                if (res.Address.Equals(address))
                {
                    resource = res;
                    break;
                }
            }
            return resource;
        }
    }
}
