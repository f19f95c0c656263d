// Types of the Project Server 2007 PSI Resource web service that its proxy (Resource.cs) names:
// the DataSets that only pass through the proxy and the active-resource filter.
namespace Velvario.ZENBETRO.PSIResource {
    using System;
    using System.Data;

    [Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/office/project/server/webservices/Resource/")]
    public enum ResourceActiveFilter {
        All,
        Active,
        Inactive,
    }

    [Serializable]
    public partial class ResourceDataSet : DataSet { }

    [Serializable]
    public partial class ResourceAuthorizationDataSet : DataSet { }

    [Serializable]
    public partial class ResourceAssignmentDataSet : DataSet { }
}
