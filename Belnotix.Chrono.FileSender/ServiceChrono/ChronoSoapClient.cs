namespace Belnotix.Chrono.FileSender.ServiceChrono {
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    
    
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough()]
    public class ChronoSoapClient : System.ServiceModel.ClientBase<ChronoSoap> {
        
        public ChronoSoapClient() {
        }
        
        public System.Data.DataSet LireChrono(string numChrono) {
            return base.Channel.LireChrono(numChrono);
        }
    }
}
