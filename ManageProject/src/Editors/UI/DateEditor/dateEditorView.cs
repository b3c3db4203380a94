using System.Drawing;
using System.Windows.Forms;

namespace ManageProject.Editors.UI.DateEditor
{
    /// <summary>
    /// Date and time picker; a date before the picker's range shows as its first day.
    /// </summary>
    public class dateEditorView : baseEditorView, IDateEditorView
    {
        private DateTimePicker dateValue;

        public dateEditorView()
        {
            dateValue = new DateTimePicker { Name = "dateValue", Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Location = new Point(126, 4), Size = new Size(150, 20) };
            dateValue.ValueChanged += delegate { OnPropertyChanged(Value); };
            Controls.Add(dateValue);
        }

        public System.DateTime Value
        {
            get { return dateValue.Value; }
            set { dateValue.Value = value < dateValue.MinDate ? dateValue.MinDate : value; }
        }
    }
}
