using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace ValroRo.SiteModel
{
    /// <summary>
    /// базовый класс для описаня основных моделей проекта
    /// включает методы реализации 
    /// создания папки галереи и
    /// изменения свойств класса
    /// </summary>
    public class BaseXMLClass : INotifyPropertyChanged,ICloneable,IListChangable
    {
        /// <summary>
        /// это событие генерируется при условии необходимости 
        /// создания папки галереи для вложенных классов
        /// </summary>
        public event EventHandler<ArgumentEventArgs<string>> createGalleryFolder;
        /// <summary>
        /// обработчик события пользовательского интерфейса о необходимости
        /// создания папки галереи
        /// </summary>
        protected void OnCreateGalleryFolder(out string _folderName)
        {
            // With no subscriber the folder name comes back as an empty string, so callers must
            // handle an empty result.
            if (createGalleryFolder != null)
            {
                ArgumentEventArgs<string> _args = new ArgumentEventArgs<string>();
                // The handler is expected to fill Arg1; whatever it leaves there is returned as
                // the folder name.
                createGalleryFolder(this, _args);
                _folderName = _args.Arg1;
            }
            else
              _folderName = string.Empty;
        }

        protected void _object_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
             // Forwards a nested object's change upward, prefixing the property name with the
             // sender's ToString() text, as "<sender>.<property>".
             OnPropertyChanged(String.Format("{0}.{1}",sender.ToString(), e.PropertyName));
        }


        /// <summary>
        /// реализует INotifyPropertyChanged
        /// событий пользовательского интерфейса
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string PropertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
        }
        

        #region ICloneable Members

        public object Clone()
        {
                // Shallow copy: nested objects, lists and event subscribers stay shared with the
                // original.
                return  this.MemberwiseClone();
        }

        #endregion

        #region IListChangable Members

        public void ListChanged()
        {
           // A null property name tells listeners that all properties may have changed.
           this.OnPropertyChanged(null);
        }

        #endregion
    }
}
