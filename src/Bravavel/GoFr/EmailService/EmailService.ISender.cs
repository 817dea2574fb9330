namespace Bravavel.GoFr.EmailService {
    using Bravavel.CACIntegration.Commons.MailService;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="EmailService.ISender")]
    public interface ISender {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISender/Send", ReplyAction="http://tempuri.org/ISender/SendRespon" +
            "se")]
        void Send(Bravavel.CACIntegration.Commons.MailService.Email[] emails);
    }
}
