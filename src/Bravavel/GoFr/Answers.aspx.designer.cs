namespace Bravavel.GoFr
{
    public partial class Answers
    {
        protected global::Bravavel.GoFr.Controls.CenterBlockControl CenterBlockControl1;
    }
}
