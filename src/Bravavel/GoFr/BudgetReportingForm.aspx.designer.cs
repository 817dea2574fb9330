namespace Bravavel.GoFr
{
    public partial class BudgetReportingForm
    {
        protected global::Bravavel.GoFr.Controls.CenterBlockControl CenterBlockControl1;
    }
}
