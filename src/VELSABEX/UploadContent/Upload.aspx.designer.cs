namespace VELSABEX.UploadContent
{
    public partial class Upload
    {
        protected global::System.Web.UI.WebControls.FileUpload FileUploadXML;

        protected global::System.Web.UI.WebControls.Button ButtonUploadContent;

        protected global::System.Web.UI.WebControls.Label LabelMsg;

        protected global::System.Web.UI.WebControls.Literal lit;
    }
}
