/*
 * Holds PayPal checkout settings as string properties written as XML attributes and labelled for
 * an editor by FCTypeAttributes, ordered by sort indexes 60 to 110. Every setter stores a value
 * only when it differs from the current one and then raises OnPropertyChanged with the property's
 * own name, so repeating a value raises no notice.
 */
using System;
using System.Xml.Serialization;
using ValroRo.SiteModel.Attributes;

namespace ValroRo.SiteModel.@global.xml
{
    /// <summary>
    /// Checkout settings used for PayPal payments; whether it is on comes from the Enable base.
    /// </summary>
    [Serializable]
    [FCTypeAttributes(AttributeType.FC_Subclass, "E-commerce settings")]
    public class shop : Enable
    {
        /// <summary>
        /// The fields start as null, and XmlSerializer writes no attribute for a null string, so
        /// settings that were never set are absent from the XML.
        /// </summary>
        private string _business;
        private string _site_url;
        private string _notify_url;
        private string _return_url;
        private string _currencysign;
        private string _currencycode;

        [XmlAttribute]
        [FCTypeAttributes(AttributeType.FC_String, "PayPal e-mail", SortIndex = 60)]
        public string business
        {
            get {
                return _business;}
            // The != test compares string contents, so an equal string held in a different
            // instance is ignored, while going from null to an empty string counts as a change and
            // raises a notice.
            set { if (_business != value)
            {
                _business = value;
                OnPropertyChanged("business");
            }}
        }

        /// <summary>
        /// Labelled as the site URL; its change notice uses the name site_url.
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_String, "Your site URL", SortIndex = 70)]
        [XmlAttribute]
        public string site_url
        {
            get {
                return _site_url; }
            set {
                if (_site_url!= value)
                {
                    _site_url= value;
                    OnPropertyChanged("site_url");
                }
        }}

        /// <summary>
        /// Notify and return URLs are stored as entered, with no format check.
        /// </summary>
        [XmlAttribute]
        [FCTypeAttributes(AttributeType.FC_String, "PayPal Notify URL", SortIndex = 80)]
        public string notify_url
        {
            get {
                return _notify_url; }
            set {
                if (_notify_url != value)
                {
                    _notify_url        = value;
                    OnPropertyChanged("notify_url");
                }
        }}

        [XmlAttribute]
        [FCTypeAttributes(AttributeType.FC_String, "PayPal Return URL", SortIndex = 90)]
        public string return_url
        {
            get {
                return _return_url;}
            set
            {
                if (_return_url != value)
                {
                    _return_url       = value;
                    OnPropertyChanged("return_url");
                }
                }}

        /// <summary>
        /// Sign and code are separate fields, and nothing keeps them in agreement.
        /// </summary>
        [XmlAttribute]
        [FCTypeAttributes(AttributeType.FC_String, "Currency sign", SortIndex = 100)]
        public string currencysign
        {
            get {
                return _currencysign; }
            set
            {
                if (_currencysign != value)
                {
                    _currencysign     = value;
                OnPropertyChanged("currencysign");
                }}
        }

        /// <summary>
        /// With SortIndex 110 this is the last entry, right after the currency sign at 100.
        /// </summary>
        [XmlAttribute]
        [FCTypeAttributes(AttributeType.FC_String, "Currency code", SortIndex = 110)]
        public string currencycode
        {
            get {
                return _currencycode;
            }
            set
            {
                // For example, changing "USD" to "EUR" stores the new code and raises
                // "currencycode", while setting "USD" again when it already holds "USD" does
                // nothing.
                if (_currencycode != value)
                {
                    _currencycode  = value;
                    OnPropertyChanged("currencycode");
                }
}}

    }
}
