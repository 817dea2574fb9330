namespace Bravavel.GoFr
{
    public partial class QuickFix
    {
        protected global::Bravavel.GoFr.Controls.CenterBlockControl CenterBlockControl1;
    }
}
