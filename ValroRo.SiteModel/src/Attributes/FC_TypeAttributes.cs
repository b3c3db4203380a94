/*
 * Defines attribute classes that tag model types and properties with editor metadata. This
 * metadata covers a field kind from AttributeType, a display name, a numeric range, a collection
 * size limit, sort order, edit permission, file dialog filters and a tooltip. Both constructors
 * route into the two-argument one, which sets the defaults, and named arguments in each usage then
 * overwrite them. FCBaseClass records only a Type.
 */
using System;

namespace ValroRo.SiteModel.Attributes
{
    public class FCTypeAttributes : Attribute
    {
        public AttributeType attrType { get; set; }
        public string  AttributeName { get; set; }
        /// <summary>
        /// Name is an alias over AttributeName, so setting either changes both.
        /// </summary>
        public string Name { get { return AttributeName; } set { AttributeName = value; } }
        public int MinValue { get; set; }
        public int MaxValue { get; set; }

        public int MaxSizeCollectionClass { get; set; }

       

        public int SortIndex { get; set; }

        public bool AlowEdit { get; set; }

        public string MediaOpenDialogMask { get; set; }

        public bool AlowMultiCreation { get; set; }
        public string MultiCreationBaseField { get; set; }

        public string MultiCreationFileMask { get; set; }

        public string ToolTip { get; set; }
       
        
           

        /// <summary>
        /// Defaults: range 0 to 1000, collections up to 1000 items, editing allowed, image filters
        /// for dialogs; named arguments override them.
        /// </summary>
        public FCTypeAttributes(AttributeType _attrType) : this(_attrType, null) { }

        public FCTypeAttributes(AttributeType _attrType, string _attributeName)
        {
            this.attrType = _attrType;
            // The name is null when the one-argument constructor is used.
            this.AttributeName = _attributeName;

            this.MaxSizeCollectionClass = 1000;
            this.MinValue = 0;
            this.MaxValue = 1000;
            this.AlowEdit = true;
            // Filter uses the file dialog format: a label, a bar, then semicolon-separated
            // patterns.
            this.MediaOpenDialogMask = "Images (*.PNG;*.JPG;*.GIF;*SWF)|*.PNG;*.JPG;*.GIF;*.SWF";
            // Multi-creation is off by default, so MultiCreationBaseField stays null unless a
            // usage sets it.
            this.AlowMultiCreation = false;

            // Starts with the same image filter text as MediaOpenDialogMask.
            this.MultiCreationFileMask = "Images (*.PNG;*.JPG;*.GIF;*SWF)|*.PNG;*.JPG;*.GIF;*.SWF";
            this.ToolTip = string.Empty;

        }
    }

    public class FCBaseClass : Attribute
    {
        public Type BaseClassType { get; set; }
    }
}
