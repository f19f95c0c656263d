// Proxy of the Project Server 2003 PDS (Project Data Service) SOAP interface at URL/PDS.wsdl:
// SoapXMLRequest hands the logon cookie and one <Request> document to the server and returns its
// <Reply> document as text.
namespace Velvario.ZENBETRO.PDSProxy {
    using System.Web.Services;
    using System.Web.Services.Protocols;

    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBindingAttribute(Name="PDSSoapPort", Namespace="http://microsoft.com/ProjectServer/PDS/")]
    public partial class PDS : SoapHttpClientProtocol {

        [SoapDocumentMethodAttribute("http://microsoft.com/ProjectServer/PDS/SoapXMLRequest", RequestNamespace="http://microsoft.com/ProjectServer/PDS/", ResponseNamespace="http://microsoft.com/ProjectServer/PDS/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string SoapXMLRequest(string sCookie, string sXml) {
            object[] results = this.Invoke("SoapXMLRequest", new object[] { sCookie, sXml });
            return ((string)(results[0]));
        }
    }
}
