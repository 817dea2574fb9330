namespace Bravavel.GoFr
{
    public partial class ConfPassword
    {
        protected global::Bravavel.GoFr.Controls.CenterBlockControl CenterBlockControl1;
    }
}
