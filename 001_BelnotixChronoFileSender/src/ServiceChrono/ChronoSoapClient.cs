namespace Belnotix.Chrono.FileSender.ServiceChrono {
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    
    
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough()]
    public class ChronoSoapClient : System.ServiceModel.ClientBase<ChronoSoap> {
        
        public ChronoSoapClient() {
        }
        
        public ChronoSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ChronoSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Data.DataSet LireChrono(string numChrono) {
            return base.Channel.LireChrono(numChrono);
        }
    }
}
