namespace Bravavel.GoFr
{
	public partial class ReportingExtrabudgetaryFunds
	{
		protected global::Bravavel.GoFr.Controls.CenterBlockControl CenterBlockControl1;
	}
}
