namespace Belnotix.Chrono.FileSender.ServiceTransfert {
    using System.ServiceModel;
    using System.Runtime.Serialization;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ComponentModel;
    
    
    [DebuggerStepThrough()]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="TransfertInfo", Namespace="http://www.belnotix.com/services/chrono/references/2009/10")]
    public class TransfertInfo {
        
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string NumChrono;
        
        [DataMember(IsRequired=true, Order=1)]
        public System.Guid IdPackage;
        
        [DataMember(IsRequired=true, Order=2)]
        public short NombreFichiers;
        
        [DataMember(IsRequired=true, Order=3)]
        public short NumeroFichier;
        
        [DataMember(EmitDefaultValue=false, Order=4)]
        public string Nom;
        
        [DataMember(IsRequired=true, Order=5)]
        public System.Guid CleFichier;
        
        [DataMember(IsRequired=true, Order=6)]
        public byte Etat;
        
        [DataMember(EmitDefaultValue=false, Order=7)]
        public string Utilisateur;
        
        [DataMember(EmitDefaultValue=false, Order=8)]
        public string Machine;
    }
    
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough()]
    [MessageContract(IsWrapped=false)]
    public class HelloWorldRequest {
        
        [MessageBodyMember(Namespace="http://www.belnotix.com/services/chrono/references/2009/10", Order=0, Name="HelloWorld")]
        public HelloWorldRequestBody Body;
        
        public HelloWorldRequest() {
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace="http://www.belnotix.com/services/chrono/references/2009/10")]
    public class HelloWorldRequestBody {
        
        public HelloWorldRequestBody() {
        }
    }
    
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough()]
    [MessageContract(IsWrapped=false)]
    public class HelloWorldResponse {
        
        [MessageBodyMember(Namespace="http://www.belnotix.com/services/chrono/references/2009/10", Order=0, Name="HelloWorldResponse")]
        public HelloWorldResponseBody Body;
        
        public HelloWorldResponse() {
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace="http://www.belnotix.com/services/chrono/references/2009/10")]
    public class HelloWorldResponseBody {
        
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string HelloWorldResult;
        
        public HelloWorldResponseBody() {
        }
    }
    
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough()]
    [MessageContract(IsWrapped=false)]
    public class VersionRequest {
        
        [MessageBodyMember(Namespace="http://www.belnotix.com/services/chrono/references/2009/10", Order=0, Name="Version")]
        public VersionRequestBody Body;
        
        public VersionRequest() {
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace="http://www.belnotix.com/services/chrono/references/2009/10")]
    public class VersionRequestBody {
        
        public VersionRequestBody() {
        }
    }
    
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough()]
    [MessageContract(IsWrapped=false)]
    public class VersionResponse {
        
        [MessageBodyMember(Namespace="http://www.belnotix.com/services/chrono/references/2009/10", Order=0, Name="VersionResponse")]
        public VersionResponseBody Body;
        
        public VersionResponse() {
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace="http://www.belnotix.com/services/chrono/references/2009/10")]
    public class VersionResponseBody {
        
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string VersionResult;
        
        public VersionResponseBody() {
        }
    }
    
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough()]
    [MessageContract(IsWrapped=false)]
    public class LireEtatTransfertRequest {
        
        [MessageBodyMember(Namespace="http://www.belnotix.com/services/chrono/references/2009/10", Order=0, Name="LireEtatTransfert")]
        public LireEtatTransfertRequestBody Body;
        
        public LireEtatTransfertRequest() {
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace="http://www.belnotix.com/services/chrono/references/2009/10")]
    public class LireEtatTransfertRequestBody {
        
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string numChrono;
        
        public LireEtatTransfertRequestBody() {
        }
    }
    
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough()]
    [MessageContract(IsWrapped=false)]
    public class LireEtatTransfertResponse {
        
        [MessageBodyMember(Namespace="http://www.belnotix.com/services/chrono/references/2009/10", Order=0, Name="LireEtatTransfertResponse")]
        public LireEtatTransfertResponseBody Body;
        
        public LireEtatTransfertResponse() {
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace="http://www.belnotix.com/services/chrono/references/2009/10")]
    public class LireEtatTransfertResponseBody {
        
        [DataMember(EmitDefaultValue=false, Order=0)]
        public TransfertInfo[] LireEtatTransfertResult;
        
        public LireEtatTransfertResponseBody() {
        }
    }
    
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough()]
    [MessageContract(IsWrapped=false)]
    public class DeleteTransfertRequest {
        
        [MessageBodyMember(Namespace="http://www.belnotix.com/services/chrono/references/2009/10", Order=0, Name="DeleteTransfert")]
        public DeleteTransfertRequestBody Body;
        
        public DeleteTransfertRequest() {
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace="http://www.belnotix.com/services/chrono/references/2009/10")]
    public class DeleteTransfertRequestBody {
        
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string numChrono;
        
        public DeleteTransfertRequestBody() {
        }
    }
    
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough()]
    [MessageContract(IsWrapped=false)]
    public class DeleteTransfertResponse {
        
        [MessageBodyMember(Namespace="http://www.belnotix.com/services/chrono/references/2009/10", Order=0, Name="DeleteTransfertResponse")]
        public DeleteTransfertResponseBody Body;
        
        public DeleteTransfertResponse() {
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace="http://www.belnotix.com/services/chrono/references/2009/10")]
    public class DeleteTransfertResponseBody {
        
        [DataMember(Order=0)]
        public bool DeleteTransfertResult;
        
        public DeleteTransfertResponseBody() {
        }
    }
    
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough()]
    [MessageContract(IsWrapped=false)]
    public class InitialiserTransfertRequest {
        
        [MessageBodyMember(Namespace="http://www.belnotix.com/services/chrono/references/2009/10", Order=0, Name="InitialiserTransfert")]
        public InitialiserTransfertRequestBody Body;
        
        public InitialiserTransfertRequest() {
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace="http://www.belnotix.com/services/chrono/references/2009/10")]
    public class InitialiserTransfertRequestBody {
        
        [DataMember(EmitDefaultValue=false, Order=0)]
        public TransfertInfo[] transfertInfos;
        
        public InitialiserTransfertRequestBody() {
        }
    }
    
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough()]
    [MessageContract(IsWrapped=false)]
    public class InitialiserTransfertResponse {
        
        [MessageBodyMember(Namespace="http://www.belnotix.com/services/chrono/references/2009/10", Order=0, Name="InitialiserTransfertResponse")]
        public InitialiserTransfertResponseBody Body;
        
        public InitialiserTransfertResponse() {
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace="http://www.belnotix.com/services/chrono/references/2009/10")]
    public class InitialiserTransfertResponseBody {
        
        [DataMember(EmitDefaultValue=false, Order=0)]
        public TransfertInfo[] InitialiserTransfertResult;
        
        public InitialiserTransfertResponseBody() {
        }
    }
    
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough()]
    [MessageContract(IsWrapped=false)]
    public class EnvoyerFichierRequest {
        
        [MessageBodyMember(Namespace="http://www.belnotix.com/services/chrono/references/2009/10", Order=0, Name="EnvoyerFichier")]
        public EnvoyerFichierRequestBody Body;
        
        public EnvoyerFichierRequest() {
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace="http://www.belnotix.com/services/chrono/references/2009/10")]
    public class EnvoyerFichierRequestBody {
        
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string numChrono;
        
        [DataMember(Order=1)]
        public short numeroFichier;
        
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string nomFichier;
        
        [DataMember(EmitDefaultValue=false, Order=3)]
        public byte[] contenu;
        
        public EnvoyerFichierRequestBody() {
        }
    }
    
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough()]
    [MessageContract(IsWrapped=false)]
    public class EnvoyerFichierResponse {
        
        [MessageBodyMember(Namespace="http://www.belnotix.com/services/chrono/references/2009/10", Order=0, Name="EnvoyerFichierResponse")]
        public EnvoyerFichierResponseBody Body;
        
        public EnvoyerFichierResponse() {
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace="http://www.belnotix.com/services/chrono/references/2009/10")]
    public class EnvoyerFichierResponseBody {
        
        [DataMember(Order=0)]
        public byte EnvoyerFichierResult;
        
        public EnvoyerFichierResponseBody() {
        }
    }
    
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough()]
    [MessageContract(IsWrapped=false)]
    public class FinTransfertRequest {
        
        [MessageBodyMember(Namespace="http://www.belnotix.com/services/chrono/references/2009/10", Order=0, Name="FinTransfert")]
        public FinTransfertRequestBody Body;
        
        public FinTransfertRequest() {
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace="http://www.belnotix.com/services/chrono/references/2009/10")]
    public class FinTransfertRequestBody {
        
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string numChrono;
        
        public FinTransfertRequestBody() {
        }
    }
    
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough()]
    [MessageContract(IsWrapped=false)]
    public class FinTransfertResponse {
        
        [MessageBodyMember(Namespace="http://www.belnotix.com/services/chrono/references/2009/10", Order=0, Name="FinTransfertResponse")]
        public FinTransfertResponseBody Body;
        
        public FinTransfertResponse() {
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace="http://www.belnotix.com/services/chrono/references/2009/10")]
    public class FinTransfertResponseBody {
        
        [DataMember(Order=0)]
        public byte FinTransfertResult;
        
        public FinTransfertResponseBody() {
        }
    }
    
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough()]
    [MessageContract(IsWrapped=false)]
    public class StopTransfert {
        
        [MessageBodyMember(Namespace="http://www.belnotix.com/services/chrono/references/2009/10", Order=0, Name="StopTransfert")]
        public StopTransfertBody Body;
        
        public StopTransfert() {
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace="http://www.belnotix.com/services/chrono/references/2009/10")]
    public class StopTransfertBody {
        
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string numChrono;
        
        public StopTransfertBody() {
        }
    }
    
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough()]
    [MessageContract(IsWrapped=false)]
    public class AnnulerTransfertRequest {
        
        [MessageBodyMember(Namespace="http://www.belnotix.com/services/chrono/references/2009/10", Order=0, Name="AnnulerTransfert")]
        public AnnulerTransfertRequestBody Body;
        
        public AnnulerTransfertRequest() {
        }
    }
}
