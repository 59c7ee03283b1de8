using System.CodeDom.Compiler;
using System.Data;
using System.ServiceModel;
namespace Belnotix.Chrono.FileSender.ServiceChrono {
    [ServiceContractAttribute(Namespace="http://www.belnotix.com/services/chrono/chrono/2009/10", ConfigurationName="ServiceChrono.ChronoSoap")]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public interface ChronoSoap {
        
        [OperationContract(Action="http://www.belnotix.com/services/chrono/chrono/2009/10/HelloWorld", ReplyAction="*")]
        [XmlSerializerFormat()]
        string HelloWorld();
        
        [OperationContract(Action="http://www.belnotix.com/services/chrono/chrono/2009/10/Version", ReplyAction="*")]
        [XmlSerializerFormat()]
        string Version();
        
        [OperationContract(Action="http://www.belnotix.com/services/chrono/chrono/2009/10/LireChrono", ReplyAction="*")]
        [XmlSerializerFormat()]
        System.Data.DataSet LireChrono(string numChrono);
        
        [OperationContract(Action="http://www.belnotix.com/services/chrono/chrono/2009/10/UpdateChronoByXml", ReplyAction="*")]
        [XmlSerializerFormat()]
        string UpdateChronoByXml(string chronoXml);
        
        [OperationContract(Action="http://www.belnotix.com/services/chrono/chrono/2009/10/ListeChrono", ReplyAction="*")]
        [XmlSerializerFormat()]
        ListeChronoResponse ListeChrono(ListeChronoRequest request);
        
        [OperationContract(Action="http://www.belnotix.com/services/chrono/chrono/2009/10/GetListeBonPourPublication", ReplyAction="*")]
        [XmlSerializerFormat()]
        System.Data.DataSet GetListeBonPourPublication(string listeAgences, string listeRacines);
        
        [OperationContract(Action="http://www.belnotix.com/services/chrono/chrono/2009/10/GetListeBonPourPublication2", ReplyAction="*")]
        [XmlSerializerFormat()]
        System.Data.DataSet GetListeBonPourPublication2(string serveurCollecte);
        
        [OperationContract(Action="http://www.belnotix.com/services/chrono/chrono/2009/10/GetListeNonPublies", ReplyAction="*")]
        [XmlSerializerFormat()]
        System.Data.DataSet GetListeNonPublies(string listeAgences, string listeRacines);
        
        [OperationContract(Action="http://www.belnotix.com/services/chrono/chrono/2009/10/GetListeNonPublies2", ReplyAction="*")]
        [XmlSerializerFormat()]
        System.Data.DataSet GetListeNonPublies2(string serveurCollecte);
        
        [OperationContract(Action="http://www.belnotix.com/services/chrono/chrono/2009/10/GetListeBonPourUpr", ReplyAction="*")]
        [XmlSerializerFormat()]
        System.Data.DataSet GetListeBonPourUpr(string listeAgences, string listeRacines);
        
        [OperationContract(Action="http://www.belnotix.com/services/chrono/chrono/2009/10/GetListeBonPourUpr2", ReplyAction="*")]
        [XmlSerializerFormat()]
        System.Data.DataSet GetListeBonPourUpr2(string serveurCollecte);
        
        [OperationContract(Action="http://www.belnotix.com/services/chrono/chrono/2009/10/GetListeReexpedier", ReplyAction="*")]
        [XmlSerializerFormat()]
        System.Data.DataSet GetListeReexpedier(string listeAgences, string listeRacines);
        
        [OperationContract(Action="http://www.belnotix.com/services/chrono/chrono/2009/10/GetListeReexpedier2", ReplyAction="*")]
        [XmlSerializerFormat()]
        System.Data.DataSet GetListeReexpedier2(string serveurCollecte);
        
        [OperationContract(Action="http://www.belnotix.com/services/chrono/chrono/2009/10/GetListeSupprimer", ReplyAction="*")]
        [XmlSerializerFormat()]
        System.Data.DataSet GetListeSupprimer(string listeAgences, string listeRacines);
        
        [OperationContract(Action="http://www.belnotix.com/services/chrono/chrono/2009/10/GetListeSupprimer2", ReplyAction="*")]
        [XmlSerializerFormat()]
        System.Data.DataSet GetListeSupprimer2(string serveurCollecte);
        
        [OperationContract(IsOneWay=true, Action="http://www.belnotix.com/services/chrono/chrono/2009/10/RequeteChronoOneWay")]
        [XmlSerializerFormat()]
        void RequeteChronoOneWay(string requete);
        
        [OperationContract(Action="http://www.belnotix.com/services/chrono/chrono/2009/10/RequeteChrono", ReplyAction="*")]
        [XmlSerializerFormat()]
        System.Data.DataSet RequeteChrono(string requete, string alias);
        
        [OperationContract(Action="http://www.belnotix.com/services/chrono/chrono/2009/10/SetEtatChrono", ReplyAction="*")]
        [XmlSerializerFormat()]
        bool SetEtatChrono(string numChrono, int etat);
        
        [OperationContract(Action="http://www.belnotix.com/services/chrono/chrono/2009/10/SetEtatUpr", ReplyAction="*")]
        [XmlSerializerFormat()]
        bool SetEtatUpr(string numChrono, int etat, string commentaire);

        [OperationContract(Action="http://www.belnotix.com/services/chrono/chrono/2009/10/SetEtatDiffSPRD", ReplyAction="*")]
        [XmlSerializerFormat()]
        bool SetEtatDiffSPRD(string numChrono, int etat);
        
        [OperationContract(Action="http://www.belnotix.com/services/chrono/chrono/2009/10/SetReexpedition", ReplyAction="*")]
        [XmlSerializerFormat()]
        bool SetReexpedition(string numChrono, int etat);
        
        [OperationContract(Action="http://www.belnotix.com/services/chrono/chrono/2009/10/SetRetourAvantage", ReplyAction="*")]
        [XmlSerializerFormat()]
        bool SetRetourAvantage(string numChrono, decimal agPdfTaille, int agStatutTransfert, int agStatutDiffRct, int agStatutDiffExtranet);
    }
}
