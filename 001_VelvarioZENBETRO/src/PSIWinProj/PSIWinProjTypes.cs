// Types of the Project Server 2007 PSI WinProj web service that its proxy (WinProj*.cs) names:
// the enums of its parameters and the DataSets that only pass through the proxy.
namespace Velvario.ZENBETRO.PSIWinProj {
    using System;
    using System.Data;

    [Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/")]
    public enum DataStoreEnum {
        WorkingStore,
        PublishedStore,
        VersionsStore,
        ReportingStore,
    }

    [Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/")]
    public enum QueueID {
    }

    [Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/")]
    public enum QueueMsgType {
    }

    [Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/")]
    public enum ReportingDBSynchronizationPhase {
    }

    [Serializable]
    public partial class ResourceDataSet : DataSet { }

    [Serializable]
    public partial class ProjectRelationsDataSet : DataSet { }

    [Serializable]
    public partial class LookupTableDataSet : DataSet { }

    [Serializable]
    public partial class QueueStatusDataSet : DataSet { }

    [Serializable]
    public partial class WinProjProjectLookupTableValuesDataSet : DataSet { }

    [Serializable]
    public partial class ResourceRevCountersDataSet : DataSet { }

    [Serializable]
    public partial class WinprojURLsDataSet : DataSet { }

    [Serializable]
    public partial class CustomFieldDataSet : DataSet { }

    [Serializable]
    public partial class ProjectDataSet : DataSet { }
}
