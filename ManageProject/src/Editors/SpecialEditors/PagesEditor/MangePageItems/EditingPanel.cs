namespace ManageProject.Editors.SpecialEditors.PagesEditor.MangePageItems
{
    /// <summary>
    /// A page's panels by position: index 0 is left, 1 is center, 2 is right.
    /// </summary>
    public enum EditingPanel
    {
        Left,
        Center,
        Right
    }
}
