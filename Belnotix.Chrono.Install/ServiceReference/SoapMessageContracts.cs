namespace Belnotix.Chrono.Install.ServiceReference {
    using System.ServiceModel;
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="InstallKit", WrapperNamespace="http://www.company.example/services/chrono/references/2009/10", IsWrapped=true)]
    public class InstallKitRequest {
        
        public InstallKitRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="InstallKitResponse", WrapperNamespace="http://www.company.example/services/chrono/references/2009/10", IsWrapped=true)]
    public class InstallKitResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.company.example/services/chrono/references/2009/10", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] InstallKitResult;
        
        public InstallKitResponse() {
        }
        
        public InstallKitResponse(byte[] InstallKitResult) {
            this.InstallKitResult = InstallKitResult;
        }
    }
}
