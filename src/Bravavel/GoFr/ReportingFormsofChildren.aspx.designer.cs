namespace Bravavel.GoFr
{
    public partial class ReportingFormsofChildren
    {
        protected global::Bravavel.GoFr.Controls.CenterBlockControl CenterBlockControl1;
    }
}
