namespace Belnotix.Chrono.FileSender.ServiceTransfert {
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ComponentModel;
    
    
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough()]
    public class TransfertSoapClient : System.ServiceModel.ClientBase<TransfertSoap>, TransfertSoap {
   
        public TransfertSoapClient() {
        }
        
        public TransfertSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public TransfertSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public TransfertSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public TransfertSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        HelloWorldResponse TransfertSoap.HelloWorld(HelloWorldRequest request) {
            return base.Channel.HelloWorld(request);
        }
        
        public string HelloWorld() {
            HelloWorldRequest inValue = new HelloWorldRequest();
            inValue.Body = new HelloWorldRequestBody();
            HelloWorldResponse retVal = ((TransfertSoap)(this)).HelloWorld(inValue);
            return retVal.Body.HelloWorldResult;
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        VersionResponse TransfertSoap.Version(VersionRequest request) {
            return base.Channel.Version(request);
        }
        
        public string Version() {
            VersionRequest inValue = new VersionRequest();
            inValue.Body = new VersionRequestBody();
            VersionResponse retVal = ((TransfertSoap)(this)).Version(inValue);
            return retVal.Body.VersionResult;
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        LireEtatTransfertResponse TransfertSoap.LireEtatTransfert(LireEtatTransfertRequest request) {
            return base.Channel.LireEtatTransfert(request);
        }
        
        public TransfertInfo[] LireEtatTransfert(string numChrono) {
            LireEtatTransfertRequest inValue = new LireEtatTransfertRequest();
            inValue.Body = new LireEtatTransfertRequestBody();
            inValue.Body.numChrono = numChrono;
            LireEtatTransfertResponse retVal = ((TransfertSoap)(this)).LireEtatTransfert(inValue);
            return retVal.Body.LireEtatTransfertResult;
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        DeleteTransfertResponse TransfertSoap.DeleteTransfert(DeleteTransfertRequest request) {
            return base.Channel.DeleteTransfert(request);
        }
        
        public bool DeleteTransfert(string numChrono) {
            DeleteTransfertRequest inValue = new DeleteTransfertRequest();
            inValue.Body = new DeleteTransfertRequestBody();
            inValue.Body.numChrono = numChrono;
            DeleteTransfertResponse retVal = ((TransfertSoap)(this)).DeleteTransfert(inValue);
            return retVal.Body.DeleteTransfertResult;
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        InitialiserTransfertResponse TransfertSoap.InitialiserTransfert(InitialiserTransfertRequest request) {
            return base.Channel.InitialiserTransfert(request);
        }
        
        public TransfertInfo[] InitialiserTransfert(TransfertInfo[] transfertInfos) {
            InitialiserTransfertRequest inValue = new InitialiserTransfertRequest();
            inValue.Body = new InitialiserTransfertRequestBody();
            inValue.Body.transfertInfos = transfertInfos;
            InitialiserTransfertResponse retVal = ((TransfertSoap)(this)).InitialiserTransfert(inValue);
            return retVal.Body.InitialiserTransfertResult;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        EnvoyerFichierResponse TransfertSoap.EnvoyerFichier(EnvoyerFichierRequest request) {
            return base.Channel.EnvoyerFichier(request);
        }
        
        public byte EnvoyerFichier(string numChrono, short numeroFichier, string nomFichier, byte[] contenu) {
            EnvoyerFichierRequest inValue = new EnvoyerFichierRequest();
            inValue.Body = new EnvoyerFichierRequestBody();
            inValue.Body.numChrono = numChrono;
            inValue.Body.numeroFichier = numeroFichier;
            inValue.Body.nomFichier = nomFichier;
            inValue.Body.contenu = contenu;
            EnvoyerFichierResponse retVal = ((TransfertSoap)(this)).EnvoyerFichier(inValue);
            return retVal.Body.EnvoyerFichierResult;
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        FinTransfertResponse TransfertSoap.FinTransfert(FinTransfertRequest request) {
            return base.Channel.FinTransfert(request);
        }
        
        public byte FinTransfert(string numChrono) {
            FinTransfertRequest inValue = new FinTransfertRequest();
            inValue.Body = new FinTransfertRequestBody();
            inValue.Body.numChrono = numChrono;
            FinTransfertResponse retVal = ((TransfertSoap)(this)).FinTransfert(inValue);
            return retVal.Body.FinTransfertResult;
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        void TransfertSoap.StopTransfert(StopTransfert request) {
            base.Channel.StopTransfert(request);
        }
        
        public void StopTransfert(string numChrono) {
            StopTransfert inValue = new StopTransfert();
            inValue.Body = new StopTransfertBody();
            inValue.Body.numChrono = numChrono;
            ((TransfertSoap)(this)).StopTransfert(inValue);
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        AnnulerTransfertResponse TransfertSoap.AnnulerTransfert(AnnulerTransfertRequest request) {
            return base.Channel.AnnulerTransfert(request);
        }
        
        public bool AnnulerTransfert(string numChrono) {
            AnnulerTransfertRequest inValue = new AnnulerTransfertRequest();
            inValue.Body = new AnnulerTransfertRequestBody();
            inValue.Body.numChrono = numChrono;
            AnnulerTransfertResponse retVal = ((TransfertSoap)(this)).AnnulerTransfert(inValue);
            return retVal.Body.AnnulerTransfertResult;
        }
    }
}
