using System;
using System.Collections;

namespace ManageProject.Editors
{
    /// <summary>
    /// Names the list and the item in it that must be changed.
    /// </summary>
    public class ChangeListValueEventArgs : EventArgs
    {
        /// <summary>
        /// Список в котором нужно изменить значение.
        /// </summary>
        public ArrayList _List { get; set; }

        /// <summary>
        /// Значение в списке, который необходимо изменить.
        /// </summary>
        public object _Object { get; set; }
    }
}
