namespace Bravavel.GoFr
{
    public partial class Subscriber
    {
        protected global::Bravavel.GoFr.Controls.CenterBlockControl CenterBlockControl1;
    }
}
