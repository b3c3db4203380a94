/*
 * Event data holding a source file name and a result file name, plus an assets flag.
 */
using System;

namespace ManageProject.Editors.UI
{
    public class ChangeFilePathValueEventArgs: EventArgs
    {
        public string SourceFileName { get; set; }
        public string ResultFileName { get; set; }
        public bool GetFromAssets { get; set; }
    }
}
