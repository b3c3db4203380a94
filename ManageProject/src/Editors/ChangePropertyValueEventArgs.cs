/*
 * Carries the target object, property name and new value for a property change.
 */
using System;

namespace ManageProject.Editors
{
    public class ChangePropertyValueEventArgs : EventArgs
    {
        public object EditingObject { get; set; }
        public string PropertyName { get; set; }
        public object NewValue { get; set; }
    }
}
