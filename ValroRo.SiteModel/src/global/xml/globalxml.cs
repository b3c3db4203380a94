/*
 * Aggregates the site-wide settings objects under a root element in the empty XML namespace. Each
 * child is a separate settings object. When a child is assigned, its PropertyChanged is hooked to
 * the inherited _object_PropertyChanged, so edits inside it reach this object. Nothing is created
 * up front: each child stays null until something assigns it, for example XmlSerializer while
 * loading. TemplateID is a string attribute marked as not editable, and it never notifies.
 */
namespace ValroRo.SiteModel.@global.xml
{
    using System;
    using System.Xml.Serialization;
    using ValroRo.SiteModel.Attributes;

    [XmlRoot("root", Namespace = "")]
    [Serializable]
    [FCTypeAttributes(AttributeType.FC_Subclass, Name = "Global settings")]
    public class globalxml : BaseXMLClass
    {
        /// <summary>
        /// All thirteen child fields stay null until assigned. A child whose element is missing
        /// from the loaded XML stays null, and its getter returns null.
        /// </summary>
        private sitename _sitename;
        private bg _bg;
        private bg_footer _bg_footer;
        private logo _logo;
        private title _title;
        private slogan _slogan;
        private topsubmenu _topsubmenu;
        private leftsubmenu _leftsubmenu;
        private breadcrumbs _breadcrumbs;
        private search _search;
        private shop _shop;
        private player _player;
        private sitemap _sitemap;

        /// <summary>
        /// Has no FCTypeAttributes, unlike most of its neighbours, so it lacks their Name and
        /// SortIndex metadata. It is still serialized as an element.
        /// </summary>
        public sitename sitename
        {
            get { return _sitename; }
            set
            {
                _sitename = value;
                // Subscribing dereferences the value, so assigning null throws a
                // NullReferenceException. Every setter below follows the same pattern: a replaced
                // child keeps its subscription, and assigning the same object twice subscribes it
                // twice.
                _sitename.PropertyChanged+=new System.ComponentModel.PropertyChangedEventHandler(_object_PropertyChanged);
            }
        }

        [FCTypeAttributes(AttributeType.FC_Subclass, Name = "Background", SortIndex = 200)]
        public bg bg
        {
            get { return _bg; }
            set
            {
                _bg = value;
                _bg.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_object_PropertyChanged);
            }
        }

        [FCTypeAttributes(AttributeType.FC_Subclass, Name = "Background footer", SortIndex = 300)]
        public bg_footer bg_footer
        {
            get { return _bg_footer; }
            set
            {
                _bg_footer = value;
                _bg_footer.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_object_PropertyChanged);
            }
        }

        [FCTypeAttributes(AttributeType.FC_Subclass, Name = "Logo", SortIndex = 400)]
        public logo logo
        {
            get { return _logo; }
            set
            {
                _logo = value;
                _logo.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_object_PropertyChanged);
            }
        }

        [FCTypeAttributes(AttributeType.FC_Subclass, Name = "Title", SortIndex = 500)]
        public title title
        {
            get { return _title; }
            set
            {
                _title = value;
                _title.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_object_PropertyChanged);
            }
        }

        [FCTypeAttributes(AttributeType.FC_Subclass, Name = "Slogan", SortIndex = 600)]
        public slogan slogan
        {
            get { return _slogan; }
            set
            {
                _slogan = value;
                _slogan.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_object_PropertyChanged);
            }
        }

        [FCTypeAttributes(AttributeType.FC_Subclass, Name = "Top submenu", SortIndex = 700)]
        public topsubmenu topsubmenu
        {
            get { return _topsubmenu; }
            set
            {
                _topsubmenu = value;
                _topsubmenu.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_object_PropertyChanged);
            }
        }

        [FCTypeAttributes(AttributeType.FC_Subclass, Name = "Left submenu", SortIndex = 800)]
        public leftsubmenu leftsubmenu
        {
            get { return _leftsubmenu; }
            set
            {
                _leftsubmenu = value;
                _leftsubmenu.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_object_PropertyChanged);
            }
        }

        /// <summary>
        /// Has no FCTypeAttributes either. The other tagged children carry SortIndex values from
        /// 200 to 1200, in their declared order.
        /// </summary>
        public breadcrumbs breadcrumbs
        {
            get { return _breadcrumbs; }
            set
            {
                _breadcrumbs = value;
                _breadcrumbs.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_object_PropertyChanged);
            }
        }

        [FCTypeAttributes(AttributeType.FC_Subclass, Name = "Search", SortIndex = 1000)]
        public search search
        {
            get { return _search; }
            set
            {
                _search = value;
                _search.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_object_PropertyChanged);
            }
        }

        [FCTypeAttributes(AttributeType.FC_Subclass, Name = "Shop", SortIndex = 1100)]
        public shop shop
        {
            get { return _shop; }
            set
            {
                _shop = value;
                _shop.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_object_PropertyChanged);
            }
        }

        [FCTypeAttributes(AttributeType.FC_Subclass, Name = "Player settings", SortIndex = 1200)]
        public player player
        {
            get { return _player; }
            set
            {
                _player = value;
                _player.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_object_PropertyChanged);
            }
        }

        /// <summary>
        /// Like sitename and breadcrumbs, this property has no FCTypeAttributes.
        /// </summary>
        public sitemap sitemap
        {
            get { return _sitemap; }
            set
            {
                _sitemap = value;
                _sitemap.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_object_PropertyChanged);
            }
        }

        /// <summary>
        /// Defaults to "N/A", so the attribute is written even before a template id is assigned.
        /// </summary>
        private string templateId = "N/A";

        /// <summary>
        /// AlowEdit = false is only metadata; the setter below accepts any value.
        /// </summary>
        [XmlAttribute]
        [FCTypeAttributes(AttributeType.FC_String, Name = "Template ID", SortIndex = 2000, AlowEdit = false)]
        public string TemplateID {
            get 
            {
                return templateId;
            }
            set 
            {
                // Unlike the other setters, this one neither compares nor calls OnPropertyChanged,
                // so a change of template id reaches no listener.
                templateId = value;
            }
        }
    }
}
