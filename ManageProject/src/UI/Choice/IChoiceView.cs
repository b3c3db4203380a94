/*
 * Choice dialog contract: ShowDialog returns the DialogResult, ChoiceState holds New, Open or
 * Cancel, and two write-only flags enable the open and new project buttons.
 */
using System.Windows.Forms;

namespace ManageProject.UI.Choice
{
    public interface IChoiceView
    {
        DialogResult ShowDialog();
        ChoiceState ChoiceState { get; set; }
        bool OpenProjectButtonEnable { set; }
        bool NewProjectButtonEnable {set;}
    }

    public enum ChoiceState
    {
        New,
        Open,
        Cancel
    }
}
