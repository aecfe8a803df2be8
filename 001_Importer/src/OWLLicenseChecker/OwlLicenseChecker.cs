/*
 * Maps the info XML from the key query onto objects for XmlSerializer. The info root becomes
 * FeatureItems, and each feature element becomes one FeatureItemModel in FeatureList, kept in
 * document order. The attributes id, locked, expired, disabled and usable fill the matching
 * properties. A missing attribute leaves the type default, 0 or false. LicenseChecker reads only
 * the ID of the last entry.
 */
#pragma warning disable 1591

namespace OWLLicenseChecker
{
    /// <summary>
    /// The root must be named info, or CanDeserialize in GetFeatureData rejects the XML.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("info")]
    public class FeatureItems
    {
        private System.Collections.Generic.List<FeatureItemModel> _featureList;
        
        /// <summary>
        /// Repeated feature elements sitting directly under info fill this list, with no wrapper
        /// element around them.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("feature")]
        public System.Collections.Generic.List<FeatureItemModel> FeatureList
        {
            get
            {
                return this._featureList;
            }
            set
            {
                this._featureList = value;
            }
        }
    }
    
    public class FeatureItemModel
    {
        private int _iD;
        private bool _locked;
        private bool _expired;
        private bool _disabled;
        private bool _usable;
        
        /// <summary>
        /// The attribute is parsed as an int, so a non-numeric id makes Deserialize throw.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute("id")]
        public int ID
        {
            get
            {
                return this._iD;
            }
            set
            {
                this._iD = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute("locked")]
        public bool Locked
        {
            get
            {
                return this._locked;
            }
            set
            {
                this._locked = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute("expired")]
        public bool Expired
        {
            get
            {
                return this._expired;
            }
            set
            {
                this._expired = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute("disabled")]
        public bool Disabled
        {
            get
            {
                return this._disabled;
            }
            set
            {
                this._disabled = value;
            }
        }
        
        /// <summary>
        /// Usable is taken as given in the XML and is not derived from Locked, Expired or Disabled.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute("usable")]
        public bool Usable
        {
            get
            {
                return this._usable;
            }
            set
            {
                this._usable = value;
            }
        }
    }
}

#pragma warning restore 1591
