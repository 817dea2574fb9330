namespace Bravavel.GoFr
{
    public partial class Profile
    {
        protected global::Bravavel.GoFr.Controls.CenterBlockControl CenterBlockControl1;
    }
}
