namespace Belnotix.Chrono.FileSender.ServiceChrono {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListeChrono", WrapperNamespace="http://www.belnotix.com/services/chrono/chrono/2009/10", IsWrapped=true)]
    public class ListeChronoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.belnotix.com/services/chrono/chrono/2009/10", Order=0)]
        public string filtre;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.belnotix.com/services/chrono/chrono/2009/10", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> nbReponseMax;
        
        public ListeChronoRequest() {
        }
        
        public ListeChronoRequest(string filtre, System.Nullable<int> nbReponseMax) {
            this.filtre = filtre;
            this.nbReponseMax = nbReponseMax;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListeChronoResponse", WrapperNamespace="http://www.belnotix.com/services/chrono/chrono/2009/10", IsWrapped=true)]
    public class ListeChronoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.belnotix.com/services/chrono/chrono/2009/10", Order=0)]
        public System.Data.DataSet ListeChronoResult;
        
        public ListeChronoResponse() {
        }
        
        public ListeChronoResponse(System.Data.DataSet ListeChronoResult) {
            this.ListeChronoResult = ListeChronoResult;
        }
    }
}
