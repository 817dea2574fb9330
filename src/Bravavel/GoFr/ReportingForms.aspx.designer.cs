namespace Bravavel.GoFr
{
    public partial class ReportingForms
    {
        protected global::Bravavel.GoFr.Controls.CenterBlockControl CenterBlockControl1;
    }
}
