namespace Bravavel.GoFr.UploadContent
{
    public partial class UploadBook
    {
        protected global::System.Web.UI.WebControls.DropDownList DropDownListrazdel;

        protected global::System.Web.UI.WebControls.FileUpload FileUploadXML;

        protected global::System.Web.UI.WebControls.Button ButtonUploadContent;

        protected global::System.Web.UI.WebControls.Label LabelMsg;

        protected global::System.Web.UI.WebControls.Literal lit;
    }
}
