/*
 * Builds a WinForms editing panel for one model object by reflecting over its public properties.
 * Each readable property marked with an FCTypeAttributes attribute gets an editor control chosen
 * by the attribute's type. The controls are placed in sort-index order inside a titled group box
 * whose height grows with every control added. A property holding another model object gets a
 * nested ClassEditor of its own, so the panel mirrors the object tree. The constructor does all of
 * this in one pass and also gives the edited object a handler that answers its gallery-folder
 * requests through the shared project.
 */
using System;
using ValroRo.SiteModel;
using ValroRo.SiteModel.Attributes;
using ValroRo.UICore.MessageWindows;
using System.Windows.Forms;
using ManageProject.Helpers;
using System.Reflection;
using DevExpress.XtraEditors;
using ManageProject.Editors.UI;
using ManageProject.Editors.UI.IntegerEditor;
using ManageProject.Editors.UI.BoolEditor;
using ManageProject.Editors.UI.PasswordEditor;
using ManageProject.Editors.UI.HTMLContentEditor;
using ManageProject.Editors.UI.PriceEditor;
using ManageProject.Editors.UI.ListEditor;
using ManageProject.Editors.UI.LinkToXMLEditor;
using ManageProject.Editors.UI.ColorEditor;
using ManageProject.Editors.UI.DateEditor;
using ManageProject.Editors.UI.ReferenceEditor;

namespace ManageProject.Editors
{
	/// <summary>
	/// Class, which constructing ui controls
	/// </summary>
	public class ClassEditor : IClassEditor
	{
		#region Private fields
		/// <summary>
		/// Inner spacing, in pixels, applied on every side of the scrollable container that holds
		/// the property editors.
		/// </summary>
		protected				const					int									padding						=	5;
		/// <summary>
		/// Outer group box titled with the class name. Its height is 35 plus the height of each
		/// added editor, and it stays null when no class name is found.
		/// </summary>
		private					GroupControl											view;
		/// <summary>
		/// Scrollable host inside the group box; every property editor and nested class editor is
		/// parented here.
		/// </summary>
		private					XtraScrollableControl									rootContainer;
		/// <summary>
		/// The object whose properties are reflected over. Each editor controller is given this
		/// object and a property name, not the property's value.
		/// </summary>
		private					BaseXMLClass											objectToEdit;
		#endregion

		#region Public properties
		/// <summary>
		/// Returns base control
		/// </summary>
		public Control View
		{
			// Null when the constructor stopped early for lack of a class name; PrepareControl
			// checks for this before adding a nested editor.
			get
			{
				return this.view;
			}
		}

		public DockStyle Dock
		{
			// Lets a parent editor stack this whole panel with DockStyle.Top, the same way it
			// stacks any single property editor.
			set
			{
				this.view.Dock = value;
			}
		}
        #endregion

        #region Construction and initialization
        /// <summary>
        /// Main class constructor
        /// </summary>
		public ClassEditor(BaseXMLClass _objectToEdit)
		{
			this.objectToEdit				=		_objectToEdit;

			// Heading text for the group box, read from the object through ReflectionHelper.
			string						title		=		ReflectionHelper.GetClassName(objectToEdit);

            // Without a class name the editor is left half-built: the view and root container stay
            // null, so View returns null (a parent editor then skips it) and setting Dock throws.
            if (title == null) return;

            // Each gallery-folder request from the edited object is answered by registering a new
            // folder on the shared project and handing its result back through e.Arg1. The handler
            // is removed first, so an object edited again keeps a single one.
            this.objectToEdit.createGalleryFolder -= CreateGalleryFolder;
            this.objectToEdit.createGalleryFolder += CreateGalleryFolder;

            // Height starts at 35 and SetupEditor adds each editor's height to it, so a parent
            // that stacks this panel gets its full height. The width of 10 is replaced once the
            // panel is docked.
            this.view				=		new DevExpress.XtraEditors.GroupControl()
			                            	{
												Dock = System.Windows.Forms.DockStyle.Fill,
                                                Text = title,
				                           		Size = new System.Drawing.Size(10, 35)
			                            	};

			// Fills the group box, so editors are laid out inside it with padding pixels on every
			// side.
			this.rootContainer		=		new DevExpress.XtraEditors.XtraScrollableControl()
			                            	{
												Parent = this.view,
												Padding = new Padding(padding),
				                           		Dock = System.Windows.Forms.DockStyle.Fill
			                            	};
			
			// Must run after the container exists, because every SetupEditor call parents a
			// control to it.
			PrepareControl();

            // With exactly one editor, that editor takes all the space instead of its own height.
            // With zero or several editors, the Top docking set by SetupEditor stays.
            if (this.rootContainer.Controls.Count == 1)
            {
                this.rootContainer.Controls[0].Dock = DockStyle.Fill;
            }
		}


		/// <summary>
		/// Answers an edited object's gallery-folder request
		/// </summary>
		private static void CreateGalleryFolder(object sender, ArgumentEventArgs<string> e)
		{
			// Whatever RegisterGalleryFolder returns goes back to the sender through the event
			// argument.
			e.Arg1 = SingletonManager.Project.RegisterGalleryFolder();
		}

		/// <summary>
		/// Creates control representation of base object
		/// </summary>
		protected void PrepareControl()
		{
			// All public properties are fetched; reflection's order is not relied on, because the
			// sort below sets the order.
			PropertyInfo[] _properties = objectToEdit.GetType().GetProperties();

            // Orders editors by the SortIndex of each property's first FCTypeAttributes. A
            // property without one counts as 0, and when either of the two compared properties is
            // not readable, both count as 0. Example: indexes 3, none and 1 sort to none, 1, 3.
            // Array.Sort is not stable, so properties with equal indexes may come out in any
            // order.
            Array.Sort
            (
                _properties,
                /// Lambda expression for comparison property info
                ///-section starts
                new Comparison<PropertyInfo>
                (
                    (p1, p2) =>
                    {
                        int _sortIndex1 = 0, _sortIndex2 = 0;

                        if (p1.CanRead && p2.CanRead)
                        {
                            foreach (object _item in p1.GetCustomAttributes(true))
                            {
                                FCTypeAttributes _attr = _item as FCTypeAttributes;
                                if (_attr != null)
                                {
                                    _sortIndex1 = _attr.SortIndex;
                                    break;
                                }
                            }

                            foreach (object _item in p2.GetCustomAttributes(true))
                            {
                                FCTypeAttributes _attr = _item as FCTypeAttributes;
                                if (_attr != null)
                                {
                                    _sortIndex2 = _attr.SortIndex;
                                    break;
                                }
                            }
                        }
                        return _sortIndex1.CompareTo(_sortIndex2);
                    }
                )
                ///Lambda expression for comparison property info
                ///-section ends
            );

            // Each property is handled in its own try block, so a failure while building one
            // property's editors reaches the user prompt below instead of ending the whole panel.
            for (int i = 0; i < _properties.Length; i++)
            {
                try
                {
                    if (_properties[i].CanRead)
                    {
                        // Every FCTypeAttributes on the property is acted on, so a property
                        // carrying two of them gets two editors; other attributes are ignored.
                        foreach (object _item in _properties[i].GetCustomAttributes(true))
                        {
                            if (_item is FCTypeAttributes)
                            {
                                FCTypeAttributes _attrType = _item as FCTypeAttributes;
                                object _objectValue = null;

                                try
                                {
                                    // A getter that throws leaves the value null. Only the
                                    // subclass case uses the value, and for it null means no
                                    // editor.
                                    _objectValue = _properties[i].GetValue(objectToEdit, null);
                                }
                                catch (Exception)
                                {
                                }

                                // Controllers receive the property name and work on the edited
                                // object through it, not on the value read above.
                                string _categoryName = _properties[i].Name;
                                string _attrName = _attrType.AttributeName;
                                
                                // Attribute types not listed here produce no control.
                                switch (_attrType.attrType)
                                {
                                    case AttributeType.FC_Subclass:
                                        BaseXMLClass _classObject = _objectValue as BaseXMLClass;
                                        if (_classObject == null)
                                        {
                                            // Moves on to the next attribute of the same property;
                                            // no nested editor is made for a null reference or a
                                            // value that is not a BaseXMLClass.
                                            continue;
                                        }

                                        // Builds the nested panel recursively; SetupEditor adds
                                        // its full accumulated height to this panel's height.
                                        IClassEditor _subClassEditor = new ClassEditor(_classObject);
                                        if (_subClassEditor.View != null) SetupEditor(_subClassEditor);
                                        break;   
                                    case AttributeType.FC_String:
                                        IEditorController _textEditorController = new TextEditorController(objectToEdit, _categoryName);
                                        SetupEditor(_textEditorController);
                                        break;
                                    case AttributeType.FC_Password:
                                        IEditorController _passwordEditorController = new UI.PasswordEditor.PasswordEditorController(objectToEdit, _categoryName);
                                        SetupEditor(_passwordEditorController);
                                        break;
                                    case AttributeType.FC_MediaPath:
                                        IEditorController _fileEditorController = new FilePathEditorController(objectToEdit, _categoryName);
                                        SetupEditor(_fileEditorController);
                                        break;
                                    case AttributeType.FC_Enum:
                                        IEditorController _comboEditorController = new UI.ComboEditor.ComboEditorController(objectToEdit, _categoryName);
                                        SetupEditor(_comboEditorController);
                                        break;

                                    case AttributeType.FC_HTMLContent:
                                        IEditorController _htmlEditor = new htmlEditorController(objectToEdit, _categoryName);
                                        SetupEditor(_htmlEditor);
                                        break;
                                    case AttributeType.FC_ClassCollection:
                                        IEditorController _listEditor = new UI.ListEditor.ListEditorController(objectToEdit, _categoryName);
                                        SetupEditor(_listEditor);
                                        break;
                                    case AttributeType.FC_Int:
                                        // Only the integer editor receives the attribute's
                                        // MinValue and MaxValue as limits.
                                        IEditorController _intEditor = new IntEditorController(objectToEdit, _categoryName, _attrType.MinValue, _attrType.MaxValue);
                                        SetupEditor(_intEditor);
                                        break;
                                    case AttributeType.FC_Bool:
                                        IEditorController _boolEditor = new UI.BoolEditor.BoolEditorController(objectToEdit, _categoryName);
                                        SetupEditor(_boolEditor);
                                        break;
                                    case AttributeType.FC_Price:
                                        IEditorController _priceEditorController = new UI.PriceEditor.PriceEditorController(objectToEdit, _categoryName);
                                        SetupEditor(_priceEditorController);
                                        break;
                                    case AttributeType.FC_LinkToXMLFile:
                                        IEditorController _xmlEditorController = new UI.LinkToXMLEditor.LinkToXMLEditorController(objectToEdit, _categoryName);
                                        SetupEditor(_xmlEditorController);
                                        break;
                                    // FC_Color is mapped to the color editor.
                                    case AttributeType.FC_Color:
                                        IEditorController _colorEditorController = new UI.ColorEditor.ColorEditorController(objectToEdit, _categoryName);
                                        SetupEditor(_colorEditorController);
                                        break;
                                    case AttributeType.FC_Datetime:
                                        IEditorController _dateEditorController = new UI.DateEditor.DateEditorController(objectToEdit, _categoryName);
                                        SetupEditor(_dateEditorController);
                                        break;
                                    case AttributeType.FC_BrowserReference:
                                        IEditorController _refObjEditorController = new UI.ReferenceEditor.ReferenceEditorController(objectToEdit, _categoryName);
                                        SetupEditor(_refObjEditorController);
                                        break;
                                }
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    // An exception skips the rest of that property's attributes and asks the user
                    // what to do. Yes moves on to the next property; No stops adding editors and
                    // keeps those already added.
                    IErrorView _errorView = new ErrorView();
                    _errorView.Caption = "Manage project error";
                    _errorView.ShortMessage = "Error creating editor control. Continue?";
                    _errorView.FullMessage = exception.ToString();
                    _errorView.YesNoView = true;
                    if (_errorView.Run() == DialogResult.No)
                    {
                        break;
                    }
                }
            }
		}

		/// <summary>
		/// Setups XtraEditController
		/// </summary>
		private void SetupEditor(IEditorController _editor)
		{
			// WinForms lays out docked controls starting from the back of the z-order. Bringing
			// each new control to the front before Top docking therefore places it below the ones
			// added earlier, so the sorted order reads top to bottom. Example: a group box 35 high
			// that receives editors 20 and 24 high ends up 79 high.
			_editor.View.Parent		=		this.rootContainer;
			_editor.View.BringToFront();
			_editor.Dock			=		DockStyle.Top;
			this.view.Size			=		new System.Drawing.Size(10, this.view.Size.Height + _editor.View.Height);
		}

		/// <summary>
		/// Setups ClassEditor
		/// </summary>
		private void SetupEditor(IClassEditor _editor)
		{
			// Stacks and grows the panel the same way as the controller overload. Here the nested
			// panel's accumulated height is added, so heights add up through every level of
			// nesting.
			_editor.View.Parent		=		this.rootContainer;
			_editor.Dock			=		DockStyle.Top;
			_editor.View.BringToFront();
			this.view.Size			=		new System.Drawing.Size(10, this.view.Size.Height + _editor.View.Height);
		}
        #endregion
    }
}
