namespace Belnotix.Chrono.FileSender.ServiceTransfert {
    using System.ServiceModel;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ComponentModel;
    
    
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough()]
    [MessageContract(IsWrapped=false)]
    public class AnnulerTransfertResponse {
        
        [MessageBodyMember(Namespace="http://www.belnotix.com/services/chrono/references/2009/10", Order=0, Name="AnnulerTransfertResponse")]
        public AnnulerTransfertResponseBody Body;
        
        public AnnulerTransfertResponse() {
        }
        
        public AnnulerTransfertResponse(AnnulerTransfertResponseBody Body) {
            this.Body = Body;
        }
    }
}
