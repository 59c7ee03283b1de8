namespace Belnotix.Chrono.Versioning.ServiceReference {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ReferencesSoapClient : System.ServiceModel.ClientBase<Belnotix.Chrono.Versioning.ServiceReference.ReferencesSoap> {
        
        public ReferencesSoapClient() {
        }
        
        public string LireParametre(string nomParametre) {
            return base.Channel.LireParametre(nomParametre);
        }
        
        public byte[] InstallKit() {
            Belnotix.Chrono.Versioning.ServiceReference.InstallKitRequest inValue = new Belnotix.Chrono.Versioning.ServiceReference.InstallKitRequest();
            Belnotix.Chrono.Versioning.ServiceReference.InstallKitResponse retVal = base.Channel.InstallKit(inValue);
            return retVal.InstallKitResult;
        }
    }
}
