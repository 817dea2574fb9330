namespace Bravavel.GoFr
{
    public partial class Registrations
    {
        protected global::Bravavel.GoFr.Controls.CenterBlockControl CenterBlockControl1;
    }
}
