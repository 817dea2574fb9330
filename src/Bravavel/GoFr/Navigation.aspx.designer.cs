namespace Bravavel.GoFr
{
    public partial class Navigation
    {
        protected global::Bravavel.GoFr.Controls.TreeContentsControl TreeControl;
    }
}
