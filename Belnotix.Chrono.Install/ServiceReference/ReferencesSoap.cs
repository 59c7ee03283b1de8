namespace Belnotix.Chrono.Install.ServiceReference {
    using System.Data;
    using System.ServiceModel;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.company.example/services/chrono/references/2009/10", ConfigurationName="ServiceReference.ReferencesSoap")]
    public interface ReferencesSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.company.example/services/chrono/references/2009/10/HelloWorld", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string HelloWorld();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.company.example/services/chrono/references/2009/10/Version", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string Version();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.company.example/services/chrono/references/2009/10/ListeParametres", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataSet ListeParametres();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.company.example/services/chrono/references/2009/10/LireParametre", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string LireParametre(string nomParametre);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.company.example/services/chrono/references/2009/10/ListeMotsCle", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataSet ListeMotsCle(string listeAgences, System.DateTime derniereMaj);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.company.example/services/chrono/references/2009/10/ListePartenaires", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataSet ListePartenaires(string listeAgences, System.DateTime derniereMaj);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.company.example/services/chrono/references/2009/10/ListeTypeDoc", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataSet ListeTypeDoc();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.company.example/services/chrono/references/2009/10/ListeVersionChaineAvantage", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataSet ListeVersionChaineAvantage();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.company.example/services/chrono/references/2009/10/ListeUnitesProduction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataSet ListeUnitesProduction(string userDomain, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.company.example/services/chrono/references/2009/10/ListeActeurs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataSet ListeActeurs();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.company.example/services/chrono/references/2009/10/ListeDossiers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataSet ListeDossiers(string orgSa, string numDossier, string numObjet, string toutAzimut);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.company.example/services/chrono/references/2009/10/ListeDossiersAvantage", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataSet ListeDossiersAvantage(string orgSa, string numDossier, string numObjet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.company.example/services/chrono/references/2009/10/LireDossier", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataSet LireDossier(string orgSa, string numDossier, string numObjet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.company.example/services/chrono/references/2009/10/InstallKit", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Belnotix.Chrono.Install.ServiceReference.InstallKitResponse InstallKit(Belnotix.Chrono.Install.ServiceReference.InstallKitRequest request);
    }
}
