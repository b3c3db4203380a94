/*
 * Carries proposed left, center and right panel sizes for a resize, together with a settable
 * Cancel flag.
 */
using System;

namespace ManageProject.Editors.SpecialEditors.PagesEditor.MangePageItems
{
    public class PanelSizeChangingEventArgs : EventArgs
    {
        public int LeftPanelSize { get; set; }

        public int CenterPanelSize { get; set; }

        public int RightPanelSize { get; set; }

        public bool Cancel { get; set; }
    }
}
