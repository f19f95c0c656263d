// Proxy of the Project Server 2007 PSI LoginForms web service (forms logon); MPPCentral sets Url and
// CookieContainer and calls Login, which answers true and sets the logon cookie when the name and
// password are taken.
namespace Velvario.ZENBETRO.PSILoginForms {
    using System.Web.Services;
    using System.Web.Services.Protocols;

    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBindingAttribute(Name="LoginFormsSoap", Namespace="http://schemas.microsoft.com/office/project/server/webservices/LoginForms/")]
    public partial class LoginForms : SoapHttpClientProtocol {

        [SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/LoginForms/Login", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/LoginForms/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/LoginForms/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool Login(string username, string password) {
            object[] results = this.Invoke("Login", new object[] { username, password });
            return ((bool)(results[0]));
        }
    }
}
