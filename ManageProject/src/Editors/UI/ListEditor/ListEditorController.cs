using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using ManageProject.Editors.ModalEditor;
using ManageProject.Helpers;
using ValroRo.BusinessObjects;
using ValroRo.SiteModel;

namespace ManageProject.Editors.UI.ListEditor
{
    /// <summary>
    /// Edits a list property in place. Items are of the types the property's XmlArrayItem
    /// attributes name; each change of the list is announced by the owning object.
    /// </summary>
    public class ListEditorController : BaseEditorController
    {
        public ListEditorController(BaseXMLClass _obj, string _propertyName)
        {
            view = new listEditorView();
            ArrayList list = ReflectionHelper.GetValueOfProperty(_obj, _propertyName) as ArrayList;
            List<Type> itemTypes = ReflectionHelper.GetXMLArrayItemTypeOfProperty(_obj, list);
            IListEditorView listView = view as IListEditorView;
            listView.Value = list;
            listView.AllowMultiCreation = ReflectionHelper.GetPropertyAllowMultiCreation(_obj, _propertyName);
            view.Caption = ReflectionHelper.GetPropertyCaption(_obj, _propertyName);

            listView.addItem += (sender, e) =>
                {
                    Type itemType = ChooseItemType(itemTypes);
                    if (itemType == null) return;
                    BaseXMLClass item = (BaseXMLClass)Activator.CreateInstance(itemType);
                    if (new ModalEditorController().Edit(item))
                    {
                        e._List.Add(item);
                        _obj.ListChanged();
                    }
                };
            listView.editItem += (sender, e) =>
                {
                    if (new ModalEditorController().Edit(e._Object as BaseXMLClass))
                    {
                        _obj.ListChanged();
                    }
                };
            listView.deleteItem += (sender, e) =>
                {
                    e._List.Remove(e._Object);
                    _obj.ListChanged();
                };
            listView.moveUpItem += (sender, e) => Move(_obj, e, -1);
            listView.moveDownItem += (sender, e) => Move(_obj, e, 1);
            // Only clipboard items of a type the list takes are pasted, each as a deep copy.
            listView.paste += (sender, e) =>
                {
                    bool pasted = false;
                    foreach (object item in ProjectManager.ItemsClipboard)
                    {
                        if (itemTypes.Contains(item.GetType()))
                        {
                            e._List.Add(Copy(item));
                            pasted = true;
                        }
                    }
                    if (pasted) _obj.ListChanged();
                };
            // One new item per chosen file: the file is copied into the assets and its name goes
            // to the item's multi-creation field (and a made thumbnail to its thumb field).
            listView.multiUpload += (sender, e) =>
                {
                    Type itemType = ChooseItemType(itemTypes);
                    if (itemType == null) return;
                    string baseField = ReflectionHelper.GetPropertyMultiCreationBaseField(_obj, _propertyName);
                    using (MuliuploadView dialog = new MuliuploadView())
                    {
                        IMuliuploadView uploadView = dialog;
                        uploadView.FileMask = FileMaskHelper.WidenCase(ReflectionHelper.GetPropertyMultiCreationFileMask(_obj, _propertyName));
                        uploadView.EnableThumb = itemType.GetProperty("thumb") != null;
                        if (uploadView.ShowDialog() != DialogResult.OK || uploadView.SelectedFiles.Count == 0) return;
                        foreach (string file in uploadView.SelectedFiles)
                        {
                            BaseXMLClass item = (BaseXMLClass)Activator.CreateInstance(itemType);
                            string assetPath;
                            SingletonManager.Project.CopyAndRenameMedia(file, out assetPath);
                            ReflectionHelper.ChangeObjectProperty(item, baseField, Path.GetFileName(assetPath));
                            if (uploadView.AutogenerateThumb)
                            {
                                ReflectionHelper.ChangeObjectProperty(item, "thumb", MakeThumb(file, uploadView.ThumbWidth, uploadView.ThumbHeight));
                            }
                            e._List.Add(item);
                        }
                        _obj.ListChanged();
                    }
                };
        }

        /// <summary>
        /// The only type, or the one the user picks when the list takes several; null on cancel.
        /// </summary>
        private static Type ChooseItemType(List<Type> _types)
        {
            if (_types.Count == 1) return _types[0];
            List<DisplayValue<object>> choices = new List<DisplayValue<object>>();
            foreach (Type type in _types)
            {
                string name = ReflectionHelper.GetClassName((BaseXMLClass)Activator.CreateInstance(type));
                choices.Add(new DisplayValue<object> { Display = name != "" ? name : type.Name, Value = type });
            }
            using (ChooseItemView dialog = new ChooseItemView { Text = "Choose item type" })
            {
                dialog.Datasource = choices;
                return dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedValue as Type : null;
            }
        }

        private static void Move(BaseXMLClass _obj, ChangeListValueEventArgs e, int _step)
        {
            int index = e._List.IndexOf(e._Object);
            if (index + _step < 0 || index + _step >= e._List.Count) return;
            e._List.RemoveAt(index);
            e._List.Insert(index + _step, e._Object);
            _obj.ListChanged();
        }

        private static object Copy(object _item)
        {
            XmlSerializer serializer = new XmlSerializer(_item.GetType());
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.Serialize(stream, _item);
                stream.Position = 0;
                return serializer.Deserialize(stream);
            }
        }

        /// <summary>
        /// Scales the image to the given size and adds it to the assets as "name_thumb.ext";
        /// returns the asset file name, or "" when the file is no image.
        /// </summary>
        private static string MakeThumb(string _file, int _width, int _height)
        {
            string thumbFile = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(_file) + "_thumb" + Path.GetExtension(_file));
            try
            {
                using (Image image = Image.FromFile(Path.GetFullPath(_file)))
                using (Bitmap thumb = new Bitmap(image, _width, _height))
                {
                    thumb.Save(thumbFile, image.RawFormat);
                }
            }
            catch (Exception)
            {
                return "";
            }
            string assetPath;
            SingletonManager.Project.CopyAndRenameMedia(thumbFile, out assetPath);
            File.Delete(thumbFile);
            return Path.GetFileName(assetPath);
        }
    }
}
