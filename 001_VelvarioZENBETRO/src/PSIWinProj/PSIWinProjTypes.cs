// Types of the Project Server 2007 PSI WinProj web service that its proxy (WinProj*.cs) names:
// the enums of its parameters (no caller passes one; the SOAP serializer needs a member in each)
// and the DataSets that only pass through the proxy.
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
        ProjectQueue,
        TimesheetQueue,
    }

    [Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/")]
    public enum QueueMsgType {
        ProjectPublish,
    }

    [Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/office/project/server/webservices/WinProj/")]
    public enum ReportingDBSynchronizationPhase {
        Start,
        End,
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
