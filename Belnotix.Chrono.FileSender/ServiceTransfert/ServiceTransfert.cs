using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.ServiceModel;
namespace Belnotix.Chrono.FileSender.ServiceTransfert {
    [DebuggerStepThrough()]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace="http://www.belnotix.com/services/chrono/references/2009/10")]
    public class AnnulerTransfertRequestBody {
        
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string numChrono;
        
        public AnnulerTransfertRequestBody() {
        }
        
        public AnnulerTransfertRequestBody(string numChrono) {
            this.numChrono = numChrono;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace="http://www.belnotix.com/services/chrono/references/2009/10")]
    public class AnnulerTransfertResponseBody {
        
        [DataMember(Order=0)]
        public bool AnnulerTransfertResult;
        
        public AnnulerTransfertResponseBody() {
        }
        
        public AnnulerTransfertResponseBody(bool AnnulerTransfertResult) {
            this.AnnulerTransfertResult = AnnulerTransfertResult;
        }
    }
    
    [ServiceContractAttribute(Namespace="http://www.belnotix.com/services/chrono/references/2009/10", ConfigurationName="ServiceTransfert.TransfertSoap")]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public interface TransfertSoap {
        
        [OperationContract(Action="http://www.belnotix.com/services/chrono/references/2009/10/HelloWorld", ReplyAction="*")]
        Belnotix.Chrono.FileSender.ServiceTransfert.HelloWorldResponse HelloWorld(Belnotix.Chrono.FileSender.ServiceTransfert.HelloWorldRequest request);
        
        [OperationContract(Action="http://www.belnotix.com/services/chrono/references/2009/10/Version", ReplyAction="*")]
        Belnotix.Chrono.FileSender.ServiceTransfert.VersionResponse Version(Belnotix.Chrono.FileSender.ServiceTransfert.VersionRequest request);
        
        [OperationContract(Action="http://www.belnotix.com/services/chrono/references/2009/10/LireEtatTransfert", ReplyAction="*")]
        Belnotix.Chrono.FileSender.ServiceTransfert.LireEtatTransfertResponse LireEtatTransfert(Belnotix.Chrono.FileSender.ServiceTransfert.LireEtatTransfertRequest request);
        
        [OperationContract(Action="http://www.belnotix.com/services/chrono/references/2009/10/DeleteTransfert", ReplyAction="*")]
        Belnotix.Chrono.FileSender.ServiceTransfert.DeleteTransfertResponse DeleteTransfert(Belnotix.Chrono.FileSender.ServiceTransfert.DeleteTransfertRequest request);
        
        [OperationContract(Action="http://www.belnotix.com/services/chrono/references/2009/10/InitialiserTransfert", ReplyAction="*")]
        Belnotix.Chrono.FileSender.ServiceTransfert.InitialiserTransfertResponse InitialiserTransfert(Belnotix.Chrono.FileSender.ServiceTransfert.InitialiserTransfertRequest request);
        
        [OperationContract(Action="http://www.belnotix.com/services/chrono/references/2009/10/EnvoyerFichier", ReplyAction="*")]
        Belnotix.Chrono.FileSender.ServiceTransfert.EnvoyerFichierResponse EnvoyerFichier(Belnotix.Chrono.FileSender.ServiceTransfert.EnvoyerFichierRequest request);
        
        [OperationContract(Action="http://www.belnotix.com/services/chrono/references/2009/10/FinTransfert", ReplyAction="*")]
        Belnotix.Chrono.FileSender.ServiceTransfert.FinTransfertResponse FinTransfert(Belnotix.Chrono.FileSender.ServiceTransfert.FinTransfertRequest request);
        
        [OperationContract(IsOneWay=true, Action="http://www.belnotix.com/services/chrono/references/2009/10/StopTransfert")]
        void StopTransfert(Belnotix.Chrono.FileSender.ServiceTransfert.StopTransfert request);
        
        [OperationContract(Action="http://www.belnotix.com/services/chrono/references/2009/10/AnnulerTransfert", ReplyAction="*")]
        Belnotix.Chrono.FileSender.ServiceTransfert.AnnulerTransfertResponse AnnulerTransfert(Belnotix.Chrono.FileSender.ServiceTransfert.AnnulerTransfertRequest request);
    }
}
