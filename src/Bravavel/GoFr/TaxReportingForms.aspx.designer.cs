namespace Bravavel.GoFr
{
    public partial class TaxReportingForms
    {
        protected global::Bravavel.GoFr.Controls.CenterBlockControl CenterBlockControl1;
    }
}
