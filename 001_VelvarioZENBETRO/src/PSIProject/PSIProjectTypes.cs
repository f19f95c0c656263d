// Types of the Project Server 2007 PSI Project web service that its proxy (Project.cs) names:
// the data store choice and the DataSets that only pass through the proxy.
namespace Velvario.ZENBETRO.PSIProject {
    using System;
    using System.Data;

    [Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/office/project/server/webservices/Project/")]
    public enum DataStoreEnum {
        WorkingStore,
        PublishedStore,
        VersionsStore,
        ReportingStore,
    }

    [Serializable]
    public partial class ProjectTeamDataSet : DataSet { }

    [Serializable]
    public partial class ProjectRelationsDataSet : DataSet { }

    [Serializable]
    public partial class ProjectContextDataSet : DataSet { }
}
